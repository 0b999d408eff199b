/*
 * Framing for an internal steel stud wall: the base framing values plus maximum wall height, stud
 * configuration, enhancement, spec and spacing, and head, base and nogging tracks. Each is matched
 * by a descriptor in the type info.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IInternalSteelStudWallFramingSystem : IFentedorFramingSystem
    {
        /// <summary>
        /// MaxWallHeight is nullable, so a framing entry may carry no height.
        /// </summary>
        int? MaxWallHeight { get; }

        string StudConfiguration { get; }

        string StudEnhancement { get; }

        IStudSpec StudType { get; }

        string StudSpacing { get; }

        string HeadTrack { get; }

        string BaseTrack { get; }

        string NoggingTrack { get; }
    }

    public interface IInternalSteelStudWallFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo MaxWallHeightField { get; }

        IFentedorSystemFieldInfo StudConfigurationField { get; }

        IFentedorSystemFieldInfo StudEnhancementField { get; }

        IFentedorSystemFieldInfo StudTypeField { get; }

        IFentedorSystemFieldInfo StudSpacingField { get; }

        IFentedorSystemFieldInfo HeadTrackField { get; }

        IFentedorSystemFieldInfo BaseTrackField { get; }

        IFentedorSystemFieldInfo NoggingTrackField { get; }
    }
}

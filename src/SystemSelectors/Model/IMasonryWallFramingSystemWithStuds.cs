/*
 * Framing for a masonry wall with studs only: the base framing values plus maximum wall height,
 * stud configuration, enhancement, spec, spacing, and head, base and nogging tracks. The type info
 * matches each with a descriptor. The same members recur in the internal steel stud wall framing.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IMasonryWallFramingSystemWithStuds : IFentedorFramingSystem
    {
        int? MaxWallHeight { get; }

        string StudConfiguration { get; }

        string StudEnhancement { get; }

        IStudSpec StudType { get; }

        string StudSpacing { get; }

        string HeadTrack { get; }

        string BaseTrack { get; }

        string NoggingTrack { get; }
    }

    public interface IMasonryWallFramingSystemWithStudsTypeInfo : IFentedorFramingSystemTypeInfo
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

/*
 * Framing for a shaft wall. It adds maximum wall height, stud spec and spacing, and head, base and
 * end tracks to the base framing values, with one descriptor per added value. It has a height
 * where the horizontal shaft framing has a span.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IShaftWallFramingSystem : IFentedorFramingSystem
    {
        int? MaxWallHeight { get; }

        IStudSpec StudType { get; }

        string StudSpacing { get; }

        string HeadTrack { get; }

        string BaseTrack { get; }

        string EndTrack { get; }
    }

    public interface IShaftWallFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo MaxWallHeightField { get; }

        IFentedorSystemFieldInfo StudTypeField { get; }

        IFentedorSystemFieldInfo StudSpacingField { get; }

        IFentedorSystemFieldInfo HeadTrackField { get; }

        IFentedorSystemFieldInfo BaseTrackField { get; }

        IFentedorSystemFieldInfo EndTrackField { get; }
    }
}

/*
 * Framing for a horizontal shaft wall. It adds to the base framing values a maximum ceiling span,
 * a stud spec and spacing, and perimeter and end track descriptions. The type info holds one
 * descriptor per added value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHorizontalShaftWallFramingSystem : IFentedorFramingSystem
    {
        int? MaxCeilingSpan { get; }

        IStudSpec StudType { get; }

        string StudSpacing { get; }

        string PerimiterTrack { get; }

        string CHStudEndTrack { get; }
    }

    public interface IHorizontalShaftWallFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo MaxCeilingSpanField { get; }

        IFentedorSystemFieldInfo StudTypeField { get; }

        IFentedorSystemFieldInfo StudSpacingField { get; }

        IFentedorSystemFieldInfo PerimiterTrackField { get; }

        IFentedorSystemFieldInfo CHStudEndTrackField { get; }
    }
}

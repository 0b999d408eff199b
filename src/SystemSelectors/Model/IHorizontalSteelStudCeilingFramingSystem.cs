/*
 * Framing for a horizontal steel stud ceiling. It extends the base framing values with a maximum
 * span, stud enhancement, stud spec and spacing, the perimeter connection, and the perimeter and
 * nogging tracks. A type info pairs each added value with a descriptor.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHorizontalSteelStudCeilingFramingSystem : IFentedorFramingSystem
    {       
        int? MaxCeilingSpan { get; }

        string StudEnhancement { get; }

        IStudSpec StudType { get; }

        string StudSpacing { get; }

        string StudPerimiterConnection { get; }

        string PerimiterTrack { get; }

        string NoggingTrack { get; }
    }

    public interface IHorizontalSteelStudCeilingFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {   
        IFentedorSystemFieldInfo MaxCeilingSpanField { get; }

        IFentedorSystemFieldInfo StudEnhancementField { get; }

        IFentedorSystemFieldInfo StudTypeField { get; }

        IFentedorSystemFieldInfo StudSpacingField { get; }

        IFentedorSystemFieldInfo StudPerimiterConnectionField { get; }

        IFentedorSystemFieldInfo PerimiterTrackField { get; }

        IFentedorSystemFieldInfo NoggingTrackField { get; }
    }
}

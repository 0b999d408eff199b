/*
 * Framing for a suspended ceiling with a top cross rail. It has the same furring channel and
 * anchor values as the plain suspended ceiling framing, declared again rather than inherited, plus
 * an optional rail span, its span type and a rail spec. The type info has one descriptor per added
 * value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISuspendedCeilingFramingSystemWithTopCrossRail : IFentedorFramingSystem
    {
        int? TopCrossRailSpan { get; }

        string TopCrossRailSpanType { get; }

        /// <summary>
        /// The top cross rail is described by the same stud spec used for studs elsewhere.
        /// </summary>
        IStudSpec TopCrossRailType { get; }

        string FurringChannelType { get; }

        string FurringChannelSpacing { get; }

        int? FurringChannelSpan { get; }

        string FurringChannelSpanType { get; }

        string AnchorAndClipDemand { get; }
    }

    public interface ISuspendedCeilingFramingSystemWithTopCrossRailTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo TopCrossRailSpanField { get; }

        IFentedorSystemFieldInfo TopCrossRailSpanTypeField { get; }

        IFentedorSystemFieldInfo TopCrossRailTypeField { get; }

        IFentedorSystemFieldInfo FurringChannelTypeField { get; }

        IFentedorSystemFieldInfo FurringChannelSpacingField { get; }

        IFentedorSystemFieldInfo FurringChannelSpanField { get; }

        IFentedorSystemFieldInfo FurringChannelSpanTypeField { get; }

        IFentedorSystemFieldInfo AnchorAndClipDemandField { get; }
    }
}

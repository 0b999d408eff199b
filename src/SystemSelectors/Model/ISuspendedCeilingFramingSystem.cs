/*
 * Framing for a suspended ceiling. It adds furring channel type, spacing, an optional span with
 * its span type, and anchor and clip demand to the base framing values. Each is paired with a
 * descriptor in the type info.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISuspendedCeilingFramingSystem : IFentedorFramingSystem
    {
        string FurringChannelType { get; }

        string FurringChannelSpacing { get; }

        int? FurringChannelSpan { get; }

        string FurringChannelSpanType { get; }

        string AnchorAndClipDemand { get; }
    }

    public interface ISuspendedCeilingFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo FurringChannelTypeField { get; }

        IFentedorSystemFieldInfo FurringChannelSpacingField { get; }

        IFentedorSystemFieldInfo FurringChannelSpanField { get; }

        IFentedorSystemFieldInfo FurringChannelSpanTypeField { get; }

        IFentedorSystemFieldInfo AnchorAndClipDemandField { get; }
    }
}

/*
 * Type info for masonry framing with furring channels, kept in its own file apart from the system
 * interface, with one descriptor per channel value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IMasonryWallFramingSystemWithFurringChannelsTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo FurringChannelTypeField { get; }

        IFentedorSystemFieldInfo FurringChannelSpacingField { get; }

        IFentedorSystemFieldInfo FurringChannelMaxSpanField { get; }

        IFentedorSystemFieldInfo FurringChannelAnchorAndClipDemandField { get; }
    }
}

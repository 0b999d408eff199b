/*
 * Adds furring channel type, spacing, an optional maximum span, and anchor and clip demand to
 * masonry wall framing.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IMasonryWallFramingSystemWithFurringChannels : IFentedorFramingSystem
    {        
        string FurringChannelType { get; }

        string FurringChannelSpacing { get; }

        int? FurringChannelMaxSpan { get; }

        string FurringChannelAnchorAndClipDemand { get; }
    }
}

/*
 * Framing for a masonry wall with both studs and furring channels. It carries the same stud values
 * as the stud-only masonry framing and the same channel values as the channel-only one. They are
 * declared again rather than inherited, so a change to either must also be made here.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IMasonryWallFramingSystemWithFurringChannelsAndStuds : IFentedorFramingSystem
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

        /// <summary>
        /// The furring channel group starts here; FurringChannelMaxSpan is its only nullable value.
        /// </summary>
        string FurringChannelType { get; }

        string FurringChannelSpacing { get; }

        int? FurringChannelMaxSpan { get; }

        string FurringChannelAnchorAndClipDemand { get; }
    }

    public interface IMasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo : IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo MaxWallHeightField { get; }

        IFentedorSystemFieldInfo StudConfigurationField { get; }

        IFentedorSystemFieldInfo StudEnhancementField { get; }

        IFentedorSystemFieldInfo StudTypeField { get; }

        IFentedorSystemFieldInfo StudSpacingField { get; }

        IFentedorSystemFieldInfo HeadTrackField { get; }

        IFentedorSystemFieldInfo BaseTrackField { get; }

        IFentedorSystemFieldInfo NoggingTrackField { get; }

        IFentedorSystemFieldInfo FurringChannelTypeField { get; }

        IFentedorSystemFieldInfo FurringChannelSpacingField { get; }

        IFentedorSystemFieldInfo FurringChannelMaxSpanField { get; }

        IFentedorSystemFieldInfo FurringChannelAnchorAndClipDemandField { get; }
    }
}

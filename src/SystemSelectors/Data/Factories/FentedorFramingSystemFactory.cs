/*
 * Turns one framing-system record into the matching framing-system model. It does this by choosing
 * among nine injected transformers and handing the conversion to the one picked.
 * CreateFramingSystem asks GetTransformer for a transformer, then calls Transform on that same
 * record. GetTransformer keys first on the record's SystemType and, for masonry walls and
 * suspended ceilings, also on its Title. The transformers are readonly and set once at
 * construction, so one factory instance always routes a given type and title to the same
 * transformer. A type or title that is not listed ends in NotImplementedException rather than a
 * default model.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using System;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    public class FentedorFramingSystemFactory : IFentedorFramingSystemFactory
    {
        /// <summary>
        /// There is one transformer per concrete framing model, and all nine take
        /// IFramingSystemData as input, so the same record object can go to whichever one
        /// GetTransformer selects.
        /// </summary>
        private readonly IFentedorDataTransformer<IFramingSystemData, InternalSteelStudWallFramingSystem> internalSteelStudWallFramingSystemDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithStuds> masonryWallFramingSystemWithStudsDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannels> masonryWallFramingSystemWithFurringChannelsDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannelsAndStuds> masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, ShaftWallFramingSystem> shaftWallFramingSystemDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystem> suspendedCeilingFramingSystemDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystemWithTopCrossRail> suspendedCeilingFramingSystemWithTopCrossRailDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, HorizontalSteelStudCeilingFramingSystem> horizontalSteelStudCeilingFramingSystemDataTransformer;
        private readonly IFentedorDataTransformer<IFramingSystemData, HorizontalShaftWallFramingSystem> horizontalShaftWallFramingSystemDataTransformer;

        public FentedorFramingSystemFactory(
            IFentedorDataTransformer<IFramingSystemData, InternalSteelStudWallFramingSystem> internalSteelStudWallFramingSystemDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithStuds> masonryWallFramingSystemWithStudsDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannels> masonryWallFramingSystemWithFurringChannelsDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannelsAndStuds> masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, ShaftWallFramingSystem> shaftWallFramingSystemDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystem> suspendedCeilingFramingSystemDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystemWithTopCrossRail> suspendedCeilingFramingSystemWithTopCrossRailDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, HorizontalSteelStudCeilingFramingSystem> horizontalSteelStudCeilingFramingSystemDataTransformer,
            IFentedorDataTransformer<IFramingSystemData, HorizontalShaftWallFramingSystem> horizontalShaftWallFramingSystemDataTransformer)
        {
            // Each dependency is checked here, so a missing registration fails when the factory is
            // built rather than when a record of that type first arrives; the exception names the
            // parameter that was null.
            this.internalSteelStudWallFramingSystemDataTransformer = internalSteelStudWallFramingSystemDataTransformer ?? throw new ArgumentNullException(nameof(internalSteelStudWallFramingSystemDataTransformer));
            this.masonryWallFramingSystemWithStudsDataTransformer = masonryWallFramingSystemWithStudsDataTransformer ?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithStudsDataTransformer));
            this.masonryWallFramingSystemWithFurringChannelsDataTransformer = masonryWallFramingSystemWithFurringChannelsDataTransformer ?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithFurringChannelsDataTransformer));
            this.masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer = masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer));
            this.shaftWallFramingSystemDataTransformer = shaftWallFramingSystemDataTransformer ?? throw new ArgumentNullException(nameof(shaftWallFramingSystemDataTransformer));
            this.suspendedCeilingFramingSystemDataTransformer = suspendedCeilingFramingSystemDataTransformer ?? throw new ArgumentNullException(nameof(suspendedCeilingFramingSystemDataTransformer));
            this.suspendedCeilingFramingSystemWithTopCrossRailDataTransformer = suspendedCeilingFramingSystemWithTopCrossRailDataTransformer ?? throw new ArgumentNullException(nameof(suspendedCeilingFramingSystemWithTopCrossRailDataTransformer));
            this.horizontalSteelStudCeilingFramingSystemDataTransformer = horizontalSteelStudCeilingFramingSystemDataTransformer ?? throw new ArgumentNullException(nameof(horizontalSteelStudCeilingFramingSystemDataTransformer));
            this.horizontalShaftWallFramingSystemDataTransformer = horizontalShaftWallFramingSystemDataTransformer ?? throw new ArgumentNullException(nameof(horizontalShaftWallFramingSystemDataTransformer));
        }

        /// <summary>
        /// data must not be null, because its SystemType is read before any transformer runs. The
        /// result is typed as the FentedorFramingSystem base; the concrete model comes from the
        /// chosen transformer.
        /// </summary>
        public FentedorFramingSystem CreateFramingSystem(IFramingSystemData data)
        {
            IFentedorDataTransformer<IFramingSystemData, FentedorFramingSystem> transformer = GetTransformer(data);
            // The record used for routing is passed on unchanged, so the transformer sees the same
            // type and title that selected it.
            return transformer.Transform(data);
        }

        /// <summary>
        /// Returning the typed fields as a transformer of the FentedorFramingSystem base compiles
        /// only because the transformer interface is covariant in its output type, which lets
        /// callers treat all nine alike.
        /// </summary>
        private IFentedorDataTransformer<IFramingSystemData, FentedorFramingSystem> GetTransformer(IFramingSystemData data)
        {
            // Matching is exact and case-sensitive, so "shaft wall" or "Shaft Wall " with a
            // trailing space does not hit "Shaft Wall". A null SystemType falls to the default
            // case.
            switch (data.SystemType)
            {
                case "Internal Steel Stud Partition Walls":
                    return internalSteelStudWallFramingSystemDataTransformer;
                case "Plasterboard with Masonry Walls":
                    // For masonry walls the type alone is not enough, so Title picks one of three
                    // variants. For example, SystemType "Plasterboard with Masonry Walls" with
                    // Title "Studs Only" yields the studs transformer.
                    switch (data.Title)
                    {
                        case "Studs Only":
                            return masonryWallFramingSystemWithStudsDataTransformer;
                        case "Furring Channels Only":
                            return masonryWallFramingSystemWithFurringChannelsDataTransformer;
                        case "Furring Channels and Studs":
                            return masonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer;
                        // A recognised masonry type with an unlisted title is rejected here with
                        // no message, just as an unknown type is, so the two cases cannot be told
                        // apart by message text.
                        default:
                            throw new NotImplementedException();
                    }
                case "Shaft Wall":
                    return shaftWallFramingSystemDataTransformer;
                case "Suspended Ceiling":
                    // Suspended ceilings likewise branch on Title into two variants; the other
                    // types, such as "Shaft Wall", ignore Title entirely.
                    switch (data.Title)
                    {
                        case "Furring Channel on Clips":
                            return suspendedCeilingFramingSystemDataTransformer;
                        case "Top Cross Rail and Furring Channel":
                            return suspendedCeilingFramingSystemWithTopCrossRailDataTransformer;
                        default:
                            throw new NotImplementedException();
                    }
                case "Steel Stud Ceilings":
                    return horizontalSteelStudCeilingFramingSystemDataTransformer;
                case "Shaft Wall Ceilings":
                    return horizontalShaftWallFramingSystemDataTransformer;
                // Reached for any SystemType outside the six listed, including null.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}

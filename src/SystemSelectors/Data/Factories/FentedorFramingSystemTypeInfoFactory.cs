/*
 * Produces the field-description model for a framing system by picking one of nine injected
 * metadata transformers and applying it to the metadata. The metadata object is not consulted for
 * routing. Instead, the caller passes systemType and subType separately, and only those two
 * strings drive the choice. CreateFramingSystemTypeInfo asks GetTransformer for a transformer and
 * then runs it on the metadata. Every unmatched type or sub-type ends at one throw whose message
 * names the type that was asked for.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using System;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    /// <summary>
    /// Counterpart of FentedorFramingSystemFactory for field descriptions; its type and sub-type
    /// tables must list the same strings, or data and metadata for a system will not both resolve.
    /// </summary>
    public class FentedorFramingSystemTypeInfoFactory : IFentedorFramingSystemTypeInfoFactory
    {
        /// <summary>
        /// Each field is typed to one concrete type-info model, and all take
        /// IFramingSystemMetaData, so one metadata object can go to whichever transformer is
        /// chosen.
        /// </summary>
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, InternalSteelStudWallFramingSystemTypeInfo> internalSteelStudWallFramingSystemMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithStudsTypeInfo> masonryWallFramingSystemWithStudsMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsTypeInfo> masonryWallFramingSystemWithFurringChannelsMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo> masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, ShaftWallFramingSystemTypeInfo> shaftWallFramingSystemMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemTypeInfo> suspendedCeilingFramingSystemMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo> suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, HorizontalSteelStudCeilingFramingSystemTypeInfo> horizontalSteelStudCeilingFramingSystemMetaDataTransformer;
        private readonly IFentedorMetaDataTransformer<IFramingSystemMetaData, HorizontalShaftWallFramingSystemTypeInfo> horizontalShaftWallFramingSystemMetaDataTransformer;

        public FentedorFramingSystemTypeInfoFactory(
            IFentedorMetaDataTransformer<IFramingSystemMetaData, InternalSteelStudWallFramingSystemTypeInfo> internalSteelStudWallFramingSystemMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithStudsTypeInfo> masonryWallFramingSystemWithStudsMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsTypeInfo> masonryWallFramingSystemWithFurringChannelsMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo> masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, ShaftWallFramingSystemTypeInfo> shaftWallFramingSystemMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemTypeInfo> suspendedCeilingFramingSystemMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo> suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, HorizontalSteelStudCeilingFramingSystemTypeInfo> horizontalSteelStudCeilingFramingSystemMetaDataTransformer,
            IFentedorMetaDataTransformer<IFramingSystemMetaData, HorizontalShaftWallFramingSystemTypeInfo> horizontalShaftWallFramingSystemMetaDataTransformer)
        {
            // Null checks up front make a missing dependency fail at construction, with the
            // parameter name in the exception, rather than on the first lookup of that system
            // type.
            this.internalSteelStudWallFramingSystemMetaDataTransformer = internalSteelStudWallFramingSystemMetaDataTransformer ?? throw new ArgumentNullException(nameof(internalSteelStudWallFramingSystemMetaDataTransformer));
            this.masonryWallFramingSystemWithStudsMetaDataTransformer = masonryWallFramingSystemWithStudsMetaDataTransformer ?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithStudsMetaDataTransformer));
            this.masonryWallFramingSystemWithFurringChannelsMetaDataTransformer = masonryWallFramingSystemWithFurringChannelsMetaDataTransformer ?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithFurringChannelsMetaDataTransformer));
            this.masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer = masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer ?? throw new ArgumentNullException(nameof(masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer));
            this.shaftWallFramingSystemMetaDataTransformer = shaftWallFramingSystemMetaDataTransformer ?? throw new ArgumentNullException(nameof(shaftWallFramingSystemMetaDataTransformer));
            this.suspendedCeilingFramingSystemMetaDataTransformer = suspendedCeilingFramingSystemMetaDataTransformer ?? throw new ArgumentNullException(nameof(suspendedCeilingFramingSystemMetaDataTransformer));
            this.suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer = suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer ?? throw new ArgumentNullException(nameof(suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer));
            this.horizontalSteelStudCeilingFramingSystemMetaDataTransformer = horizontalSteelStudCeilingFramingSystemMetaDataTransformer ?? throw new ArgumentNullException(nameof(horizontalSteelStudCeilingFramingSystemMetaDataTransformer));
            this.horizontalShaftWallFramingSystemMetaDataTransformer = horizontalShaftWallFramingSystemMetaDataTransformer ?? throw new ArgumentNullException(nameof(horizontalShaftWallFramingSystemMetaDataTransformer));
        }

        /// <summary>
        /// systemType and subType must equal the data record's SystemType and Title exactly for the
        /// two factories to pick matching transformers. metaData is passed through untouched and
        /// plays no part in choosing the transformer.
        /// </summary>
        public FentedorFramingSystemTypeInfo CreateFramingSystemTypeInfo(IFramingSystemMetaData metaData, string systemType, string subType)
        {
            IFentedorMetaDataTransformer<IFramingSystemMetaData, FentedorFramingSystemTypeInfo> transformer = GetTransformer(systemType, subType);
            return transformer.Transform(metaData);
        }

        /// <summary>
        /// Relies on the metadata transformer interface being covariant in its output type, so each
        /// typed field can be returned as a transformer of the FentedorFramingSystemTypeInfo base.
        /// </summary>
        private IFentedorMetaDataTransformer<IFramingSystemMetaData,FentedorFramingSystemTypeInfo> GetTransformer(string systemType, string subType)
        {
            // String cases compare exactly and case-sensitively; a null systemType matches none of
            // them and drops to the throw below.
            switch (systemType)
            {
                case "Internal Steel Stud Partition Walls":
                    return internalSteelStudWallFramingSystemMetaDataTransformer;
                case "Plasterboard with Masonry Walls":
                    // Only masonry walls and suspended ceilings consult subType. Every other
                    // listed type ignores it, so "Shaft Wall" with a stray subType of "Studs Only"
                    // still resolves.
                    switch (subType)
                    {
                        case "Studs Only":
                            return masonryWallFramingSystemWithStudsMetaDataTransformer;
                        case "Furring Channels Only":
                            return masonryWallFramingSystemWithFurringChannelsMetaDataTransformer;
                        case "Furring Channels and Studs":
                            return masonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer;
                    }
                    // An unlisted masonry sub-type leaves the inner switch without returning. This
                    // break then exits the outer switch, and control reaches the shared throw,
                    // whose message can include the sub-type.
                    break;
                case "Shaft Wall":
                    return shaftWallFramingSystemMetaDataTransformer;
                case "Suspended Ceiling":
                    switch (subType)
                    {
                        case "Furring Channel on Clips":
                            return suspendedCeilingFramingSystemMetaDataTransformer;
                        case "Top Cross Rail and Furring Channel":
                            return suspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer;
                    }
                    // Same route for an unlisted suspended-ceiling sub-type: "Suspended Ceiling"
                    // with "Grid" ends at the throw.
                    break;
                case "Steel Stud Ceilings":
                    return horizontalSteelStudCeilingFramingSystemMetaDataTransformer;
                case "Shaft Wall Ceilings":
                    return horizontalShaftWallFramingSystemMetaDataTransformer;
            }
            // Reached from both inner breaks and from any system type that is not listed. The
            // sub-type clause goes to AppendWhen with a condition that is false when subType is
            // null, empty or whitespace. For the call ("Floor", ""), that condition is false.
            throw new NotImplementedException($"Framing System data transformation not implemented for system type \"{systemType}\"".AppendWhen(!string.IsNullOrWhiteSpace(subType), $" (sub-type \"{subType}\")"));
        }
    }
}

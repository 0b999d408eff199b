namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Extensions for <see cref="IFentedorFramingSystem"/>.
    /// </summary>
    public static class FentedorFramingSystemExtensions
    {
        /// <summary>
        /// Get the <see cref="IStudSpec"/> for the associated framing system.
        /// </summary>
        /// <param name="framingSystem">The framing system.</param>
        /// <returns>The studs spec for the framing system. Null if no studs for this system.</returns>
        public static IStudSpec? GetStudType(this IFentedorFramingSystem framingSystem)
        {
            // Checks run in order and the first matching interface wins. Each new framing type
            // with studs must be added here or it returns null like a studless system.
            if (framingSystem is IInternalSteelStudWallFramingSystem internalSteelWallSys)
                return internalSteelWallSys.StudType;
            // Masonry with studs also has a maximum wall height, read separately by
            // GetMaxWallHeight.
            if (framingSystem is IMasonryWallFramingSystemWithStuds masonryWithStuds)
                return masonryWithStuds.StudType;
            // This type also has furring channels; its studs are read here and its channel type by
            // GetFurringChannelType.
            if (framingSystem is IMasonryWallFramingSystemWithFurringChannelsAndStuds masonryFurringWithStuds)
                return masonryFurringWithStuds.StudType;
            if (framingSystem is IShaftWallFramingSystem shaftFraming)
                return shaftFraming.StudType;
            if (framingSystem is IHorizontalSteelStudCeilingFramingSystem horizSteelCeil)
                return horizSteelCeil.StudType;
            if (framingSystem is IHorizontalShaftWallFramingSystem horizShaftWall)
                return horizShaftWall.StudType;
            // Reached for framing types without studs, such as masonry with furring channels only.
            return null;
        }

        /// <summary>
        /// Get the furring channel type (if it exists) for the associated framing system.
        /// </summary>
        /// <param name="framingSystem">The framing system.</param>
        /// <returns>The furring channel for the framing system. Null if no studs for this system.</returns>
        public static string? GetFurringChannelType(this IFentedorFramingSystem framingSystem)
        {
            // Null is returned both for types without furring channels and for matching types
            // whose FurringChannelType is unset.
            if (framingSystem is IMasonryWallFramingSystemWithFurringChannels masonryWithFurringChannels)
                return masonryWithFurringChannels.FurringChannelType;
            if (framingSystem is IMasonryWallFramingSystemWithFurringChannelsAndStuds masonryWithFurringChannelsAndStuds)
                return masonryWithFurringChannelsAndStuds.FurringChannelType;
            if (framingSystem is ISuspendedCeilingFramingSystem suspendedCeilingWithChannels)
                return suspendedCeilingWithChannels.FurringChannelType;
            if (framingSystem is ISuspendedCeilingFramingSystemWithTopCrossRail suspendedCeilingWithChannelsAndTopRail)
                return suspendedCeilingWithChannelsAndTopRail.FurringChannelType;
            // Any framing type not listed above falls through to null, including all stud-only
            // types.
            return null;
        }

        /// <summary>
        /// Get the maximum wall height (if it exists) for the associated framing system.
        /// </summary>
        /// <param name="framingSystem">The framing system.</param>
        /// <returns>The maximum wall height for the framing system. Null if no maximum wall height for this system.</returns>
        public static int? GetMaxWallHeight(this IFentedorFramingSystem framingSystem)
        {
            // Only these four types are checked; any other type falls through to null here.
            if (framingSystem is IInternalSteelStudWallFramingSystem internalSteelWallFramingSystem)
                return internalSteelWallFramingSystem.MaxWallHeight;
            if (framingSystem is IMasonryWallFramingSystemWithStuds masonryFramingSystemWithStuds)
                return masonryFramingSystemWithStuds.MaxWallHeight;
            if (framingSystem is IMasonryWallFramingSystemWithFurringChannelsAndStuds masonryFramingSystemWithFurringChannelsAndStuds)
                return masonryFramingSystemWithFurringChannelsAndStuds.MaxWallHeight;
            if (framingSystem is IShaftWallFramingSystem shaftWallFramingSystem)
                return shaftWallFramingSystem.MaxWallHeight;
            // Null means either no height for this type or a matching type with no value set.
            return null;
        }
    }
}

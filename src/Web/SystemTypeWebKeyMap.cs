/*
 * Translates between SystemType values and their string keys in both directions, using one map
 * filled once in the static constructor and queried by either the enum value or the string. Eleven
 * system types have a key; any other value, or any string not listed below, finds no match.
 */
using Fentedor.Revit.Collections.Generic;

namespace Fentedor.Revit.Web
{
    public static class SystemTypeWebKeyMap
    {
        /// <summary>
        /// One table serves both lookup directions, so the strings callers pass must match the text
        /// stored here exactly.
        /// </summary>
        private static readonly Map<SystemType, string> Map;

        /// <summary>
        /// The static constructor runs before any member is used, so the map is complete before the
        /// first lookup.
        /// </summary>
        static SystemTypeWebKeyMap()
        {
            Map = new Map<SystemType, string>();
            Map[SystemType.InternalSteelStudPartitionWall] = "Internal Steel Stud Partition Walls";
            Map[SystemType.PlasterboardWithMasonryWall] = "Plasterboard with Masonry Walls";
            Map[SystemType.ExternalSteelStudWall] = "External Steel Stud Walls";
            Map[SystemType.ExternalSteelGirtWall] = "External Steel Girt Walls";
            Map[SystemType.ShaftWall] = "Shaft Wall";
            Map[SystemType.CeilingUnderSlab] = "Ceilings Under Slab";
            Map[SystemType.CeilingUnderJoist] = "Ceilings Under Joist";
            Map[SystemType.CeilingUnderRoof] = "Ceilings Under Roof";
            Map[SystemType.CeilingAttenuationClass] = "Ceiling Attenuation Class Systems";
            Map[SystemType.SteelStudCeiling] = "Steel Stud Ceilings";
            Map[SystemType.ShaftWallCeiling] = "Shaft Wall Ceilings";
        }

        public static bool IsDefined(string webKey)
        {
            return Map.ContainsKey(webKey);
        }

        /// <summary>
        /// Returns false when the string was not registered in the static constructor.
        /// </summary>
        public static bool TryGetSystemType(string webKey, out SystemType systemType)
        {
            return Map.TryGetValue(webKey, out systemType);
        }

        /// <summary>
        /// Returns false for any SystemType value that has no entry above.
        /// </summary>
        public static bool TryGetWebKey(SystemType systemType, out string webKey)
        {
            return Map.TryGetValue(systemType, out webKey);
        }
    }
}

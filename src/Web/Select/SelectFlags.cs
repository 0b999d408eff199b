/*
 * Holds the three flag values as uppercase string constants.
 */
namespace Fentedor.Revit.Web.Select {
    public static class SelectFlags {
        public const string Green = "GREEN";
        public const string Yellow = "YELLOW";
        public const string Red = "RED";
    }
}

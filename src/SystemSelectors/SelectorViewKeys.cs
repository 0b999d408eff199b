/*
 * String keys for the filter, results, system details and framing options views.
 * SystemDetailsViewKey has the same value as SelectViewKeys.SystemDetailsViewKey.
 */
namespace Fentedor.Revit.SystemSelectors
{
    public static class SelectorViewKeys
    {
        public const string FilterViewKey = "FilterViewKey";
        public const string ResultsViewKey = "ResultsViewKey";
        public const string SystemDetailsViewKey = "SystemDetailsViewKey";
        public const string FramingOptionsViewKey = "FramingOptionsViewKey";
    }
}

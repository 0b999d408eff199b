/*
 * String keys for the project details and system details views; each value equals its constant's
 * name.
 */
namespace Fentedor.Revit.SystemSelectors
{
    public static class SelectViewKeys
    {
        public const string ProjectDetailsViewKey = "ProjectDetailsViewKey";
        public const string SystemDetailsViewKey = "SystemDetailsViewKey";
    }
}

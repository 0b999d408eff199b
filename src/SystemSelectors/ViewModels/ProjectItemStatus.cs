/*
 * Lists project item statuses; Unknown is first, so it is the default value.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public enum ProjectItemStatus
    {
        Unknown,
        NotFound,
        Exists,
        Added,
        Updated
    }
}

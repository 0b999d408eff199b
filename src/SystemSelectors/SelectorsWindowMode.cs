/*
 * The two modes a selectors window can take.
 */
namespace Fentedor.Revit.SystemSelectors
{
    public enum SelectorsWindowMode
    {
        SystemSelectors,
        Select
    }
}

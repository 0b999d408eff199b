/*
 * Maps each ProjectItemStatus to the text shown for an item: NotFound and Exists become the
 * actions "Add to Project" and "Update", Added and Updated become their results, and Unknown shows
 * nothing.
 */
using System;
using Fentedor.Revit.SystemSelectors.ViewModels;

namespace Fentedor.Revit.SystemSelectors.Views
{
    static class ProjectItemStatusExtensions
    {
        public static string ToDisplayString(this ProjectItemStatus status)
        {
            var displayString = "";
            switch (status)
            {
                case ProjectItemStatus.Unknown:
                    displayString = "";
                    break;
                case ProjectItemStatus.NotFound:
                    displayString = "Add to Project";
                    break;
                case ProjectItemStatus.Exists:
                    displayString = "Update";
                    break;
                case ProjectItemStatus.Added:
                    displayString = "Added";
                    break;
                case ProjectItemStatus.Updated:
                    displayString = "Updated";
                    break;
                // Any value outside the five handled statuses throws instead of showing text.
                default:
                    throw new NotImplementedException();
            }
            return displayString;
        }
    }
}

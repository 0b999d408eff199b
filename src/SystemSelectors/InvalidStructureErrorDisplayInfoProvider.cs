/*
 * Supplies the user-facing text for an InvalidStructureException. It always succeeds with a fixed
 * message that points the user to the logs, and it hides the exception details whatever the
 * exception contains.
 */
using Fentedor.Revit.Windows;

namespace Fentedor.Revit.SystemSelectors
{
    class InvalidStructureErrorDisplayInfoProvider : ErrorDisplayInfoProvider<InvalidStructureException>
    {
        public override bool TryGetDisplayInfo(InvalidStructureException ex, out IErrorDisplayInfo info)
        {
            info = new ErrorDisplayInfo
            {
                Message = "The structure is invalid.",
                AdditionalInfo = "See application logs for more information.",
                ShowExceptionDetails = false
            };

            return true;
        }
    }
}

/*
 * Carries a dialog's nullable outcome together with the exception its operation ended with, if
 * any.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class OperationStatusDialogResult : IOperationStatusDialogResult
    {
        public Exception Exception { get; set; }

        public bool? Result { get; set; }
    }
}

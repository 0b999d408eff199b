/*
 * Declares an operation status dialog's outcome: a nullable result and an exception.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IOperationStatusDialogResult
    {
        Exception Exception { get; }
        bool? Result { get; }
    }
}

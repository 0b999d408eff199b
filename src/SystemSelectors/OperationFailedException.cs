using System;

namespace Fentedor.Revit.SystemSelectors
{
    /// <summary>
    /// Raised when Revit reports that an operation did not succeed.
    /// </summary>
    public class OperationFailedException : Exception
    {
        public OperationFailedException(string message)
            : base(message)
        {
        }
    }
}

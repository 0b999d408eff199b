using System;

namespace Fentedor.Revit.Updater
{
    /// <summary>
    /// Raised when the update manifest lacks what an update check needs.
    /// </summary>
    public class UpdateCheckException : Exception
    {
        public UpdateCheckException(string message)
            : base(message)
        {
        }
    }
}

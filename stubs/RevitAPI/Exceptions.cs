// Stand-in for the Revit API (RevitAPI.dll): the exceptions the stand-in throws. They derive from
// InvalidOperationException, as the add-in's callers catch only Exception.
using System;

namespace Autodesk.Revit.Exceptions
{
    /// <summary>
    /// A handle whose element, parameter or document no longer exists was used.
    /// </summary>
    public class InvalidObjectException : InvalidOperationException
    {
        public InvalidObjectException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The document was changed while no transaction was open.
    /// </summary>
    public class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException()
            : base("The document cannot be modified: no transaction is open.")
        {
        }
    }
}

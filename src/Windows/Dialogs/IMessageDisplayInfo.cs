/*
 * Getter-only bundle of the four values the dialog services accept as one argument.
 */
using System;

namespace Fentedor.Revit.Windows.Dialogs
{
    public interface IMessageDisplayInfo
    {
        string AdditionalInfo { get; }

        Exception Exception { get; }

        string Message { get; }

        string Summary { get; }
    }
}

/*
 * Try-pattern contract that may supply a text description for an exception.
 */
using System;

namespace Fentedor.Revit.Logging.Serilog
{
    public interface IErrorDescriptionProvider
    {
        bool TryGetDescription(Exception ex, out string description);
    }
}

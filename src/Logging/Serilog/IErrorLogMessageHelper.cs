/*
 * Joins both exception contracts: a sequence of details and an optional text description for one
 * exception.
 */
using System;
using System.Collections.Generic;

namespace Fentedor.Revit.Logging.Serilog
{
    public interface IErrorLogMessageHelper
    {
        IEnumerable<ILogMessageDetail> GetDetails(Exception ex);
        bool TryGetDescription(Exception ex, out string description);
    }
}

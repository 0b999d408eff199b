/*
 * Contract that yields a sequence of log message details for an exception.
 */
using System;
using System.Collections.Generic;

namespace Fentedor.Revit.Logging.Serilog
{
    public interface IErrorDetailProvider
    {
        IEnumerable<ILogMessageDetail> GetDetails(Exception ex);
    }
}

/*
 * A log message made of a template string plus its argument values.
 */
namespace Fentedor.Revit.Logging.Serilog
{
    public interface ILogMessage
    {
        string Template { get; }
        object[] Values { get; }
    }
}

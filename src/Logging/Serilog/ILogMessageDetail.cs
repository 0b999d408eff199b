/*
 * A named log value with a display name and a destructure flag, which can hold nested child
 * details as a tree.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Logging.Serilog
{
    public interface ILogMessageDetail
    {
        bool Destructure { get; }
        string DisplayName { get; }
        string Name { get; }
        object Value { get; }
        IList<ILogMessageDetail> Details { get; }
    }
}

/*
 * Wraps a Revit level, rejecting null when constructed and reading the name from the wrapped level
 * each time.
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.Elements;

namespace Fentedor.Revit.DB.Elements
{
    internal class LevelProxy : ILevel
    {
        public LevelProxy(Level level)
        {
            Level = level ?? throw new System.ArgumentNullException(nameof(level));
        }
        public Level Level { get; }

        public string Name => Level.Name;
    }
}

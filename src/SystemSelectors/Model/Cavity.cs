/*
 * Holds a cavity's type and optional size, both fixed by the constructor; subclasses fix the type
 * and add their own settable values.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICavity
    {
        CavityType Type { get; }
        double? Size { get; }
    }

    public class Cavity : ICavity
    {
        public Cavity(CavityType type, double? size)
        {
            Type = type;
            Size = size;
        }

        public double? Size { get; }

        public CavityType Type { get; }
    }
}

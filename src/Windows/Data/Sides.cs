/*
 * Flag values for rectangle sides, combined bitwise: Left|Right is 5, Top|Bottom 10.
 */
using System;

namespace Fentedor.Revit.Windows.Data
{
    [Flags]
    public enum Sides
    {
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
    }
}

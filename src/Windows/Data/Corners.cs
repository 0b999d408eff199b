/*
 * Flag values for rectangle corners, combined bitwise: TopLeft|BottomLeft is 9.
 */
using System;

namespace Fentedor.Revit.Windows.Data
{
    [Flags]
    public enum Corners
    {
        TopLeft = 1,
        TopRight = 2,
        BottomRight = 4,
        BottomLeft = 8,
    }
}

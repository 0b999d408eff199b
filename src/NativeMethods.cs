/*
 * Declares the Windows StrCmpLogicalW function, which compares strings treating digit runs as
 * numbers, e.g. file2 before file10.
 */
using System.Runtime.InteropServices;

namespace Fentedor.Revit
{
    public static class NativeMethods
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);
    }
}

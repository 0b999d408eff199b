/*
 * Declares a service that checks wall heights through an adapter, given an owner window handle.
 */
using System;

namespace Fentedor.Revit.Tools
{
    public interface IWallHeightCheckService
    {
        void CheckWallHeights(IWallHeightCheckServiceAdapter adapter, IntPtr ownerWindowHandle);
    }
}

/*
 * Tries to map an exception to display info, reporting success.
 */
using System;

namespace Fentedor.Revit.Windows {
    public interface IErrorDisplayInfoHelper {
        bool TryGetDisplayInfo(Exception ex, out IErrorDisplayInfo info);
    }
}

/*
 * Declares the same try-pattern as IErrorDisplayInfoHelper: exception in, display info out.
 */
using System;

namespace Fentedor.Revit.Windows {
    public interface IErrorDisplayInfoProvider {
        bool TryGetDisplayInfo(Exception ex, out IErrorDisplayInfo info);
    }
}

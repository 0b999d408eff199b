/*
 * Declares the updater's entry points: a conditional automatic check, and a dialog that returns a
 * nullable result.
 */
using System;

namespace Fentedor.Revit.Updater
{
    public interface IUpdaterService
    {
        void PerformAutomaticUpdateCheckIfRequired(IntPtr ownerWindowHandle);
        bool? ShowUpdaterDialog(IntPtr ownerWindowHandle);
    }
}

/*
 * Contract for view models that can be activated, deactivated, and report IsActive.
 */
using System;
namespace Fentedor.Revit.Windows.ViewModels
{
    public interface IActivatableViewModel : IViewModel
    {
        void Activate();

        void Deactivate();

        Boolean IsActive { get; }
    }
}

/*
 * Declares the services a system model view model uses: status lookup, model loading and a native
 * window handle. Unlike the project details context, GetStatusAsync here returns the interface
 * ISystemStatusViewModel.
 */
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface ISystemModelViewModelContext
    {
        Task<ISystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default);
        System.IntPtr GetWindowHandle();
        Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default);
    }
}

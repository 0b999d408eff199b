/*
 * Declares the services a project details view model uses: checking a system model's status,
 * loading a model, and getting a native window handle.
 */
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IProjectDetailsViewModelContext
    {
        /// <summary>
        /// Returns the concrete SystemStatusViewModel, whereas ISystemModelViewModelContext returns
        /// the interface.
        /// </summary>
        Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData model, CancellationToken cancellationToken = default);
        System.IntPtr GetWindowHandle();
        Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default);
    }
}

/*
 * Declares what a select-system view model needs: fetching a model for a system, getting its
 * status, and loading it. GetModelAsync yields the ISystemModelData that the status and load
 * methods take, so it comes first.
 */
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IFentedorSelectSystemViewModelContext
    {
        /// <summary>
        /// Unlike the other two methods, this one has no default for the cancellation token.
        /// </summary>
        Task<ISystemModelData> GetModelAsync(ISelectSystemDetailData system, CancellationToken cancellationToken);
        Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default);
        Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default);
    }
}

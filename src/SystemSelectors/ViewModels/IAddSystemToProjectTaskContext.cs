/*
 * Supplies a task's data. GetModelAsync returns the model for a selected system, and
 * GetStatusAsync needs that model to produce a status, so the two run in that order.
 */
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IAddSystemToProjectTaskContext
    {
        Task<ISystemModelData> GetModelAsync(ISelectSystemDetailData system, CancellationToken cancellationToken);

        Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData model, CancellationToken cancellationToken = default);
    }
}

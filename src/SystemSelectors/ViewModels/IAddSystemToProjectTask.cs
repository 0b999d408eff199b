/*
 * A cancellable task that adds one selected system to the project and reports it as added,
 * updated, failed or skipped. Result is nullable, so callers must handle no outcome.
 */
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IAddSystemToProjectTask
    {
        Task ExecuteAsync(CancellationToken cancellationToken);        

        AddSystemToProjectTaskResult? Result { get; }

        ISelectSystemDetailData System { get; }
    }

    public enum AddSystemToProjectTaskResult
    {
        Added,
        Updated,
        Failed,
        Skipped
    }
}

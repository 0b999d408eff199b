/*
 * An async operation given status and progress reporters and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IAsyncOperation
    {
        Task ExecuteAsync(IStatusReporter statusReporter, IProgressReporter progressReporter, CancellationToken cancellationToken);
    }
}

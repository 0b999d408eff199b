/*
 * Wraps a single add-to-project call as an asynchronous operation with status and progress
 * reporting. ExecuteAsync pushes a status message and switches progress to indeterminate. It then
 * runs the adapter's add on the Revit thread through the dispatcher. The status is popped in
 * finally, so the message is removed whether the add completes, fails or is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class AddToProjectOperation : IAsyncOperation
    {
        private readonly Dispatcher revitThreadDispatcher;
        private readonly ISystemSelectorProjectAdapter projectAdapter;
        private readonly ISystemModelData modelData;

        public AddToProjectOperation(
            Dispatcher revitThreadDispatcher,
            ISystemSelectorProjectAdapter projectAdapter,
            ISystemModelData modelData)
        {
            this.revitThreadDispatcher = revitThreadDispatcher ?? throw new ArgumentNullException(nameof(revitThreadDispatcher));
            this.projectAdapter = projectAdapter ?? throw new ArgumentNullException(nameof(projectAdapter));
            this.modelData = modelData ?? throw new ArgumentNullException(nameof(modelData));
        }

        public async Task ExecuteAsync(IStatusReporter statusReporter, IProgressReporter progressReporter, CancellationToken cancellationToken)
        {
            statusReporter.PushStatus("Adding system to project");
            try
            {
                progressReporter.ReportProgressIndeterminate();
                // The Task returned by Invoke is awaited, so the status stays pushed until the add
                // completes.
                await revitThreadDispatcher.Invoke(async () => await projectAdapter.AddToProjectAsync(modelData, cancellationToken));
            }
            catch (OperationCanceledException)
            {
                // Cancellation propagates unchanged; other exceptions also propagate, with only
                // the finally step run.
                throw;
            }
            finally
            {
                statusReporter.PopStatus();
            }
        }
    }
}

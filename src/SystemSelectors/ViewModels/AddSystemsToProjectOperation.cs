using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Fentedor.Revit.Logging.Serilog;
using Serilog;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Adds several systems to the project as one reported operation: the tasks run one after
    /// another in the order they were added, each recording its own outcome.
    /// </summary>
    public class AddSystemsToProjectOperation : IAsyncOperation
    {
        private readonly List<IAddSystemToProjectTask> tasks = new List<IAddSystemToProjectTask>();
        private readonly ILogger logger;

        public AddSystemsToProjectOperation(ILogger logger)
        {
            this.logger = logger?.ForContextEx<AddSystemsToProjectOperation>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public IReadOnlyList<IAddSystemToProjectTask> Tasks => tasks;

        public void AddTask(IAddSystemToProjectTask task)
        {
            tasks.Add(task ?? throw new ArgumentNullException(nameof(task)));
        }

        /// <summary>
        /// A task's own failure is recorded in its Result and the next task still runs;
        /// cancellation stops the operation and is rethrown.
        /// </summary>
        public async Task ExecuteAsync(IStatusReporter statusReporter, IProgressReporter progressReporter, CancellationToken cancellationToken)
        {
            logger.Information("Adding {SystemCount} systems to project", tasks.Count);
            try
            {
                for (var i = 0; i < tasks.Count; i++)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    statusReporter.PushStatus($"Adding system {i + 1} of {tasks.Count} to project ({tasks[i].System.SystemCode})");
                    progressReporter.ReportProgress(i, tasks.Count);
                    try
                    {
                        await tasks[i].ExecuteAsync(cancellationToken);
                    }
                    finally
                    {
                        statusReporter.PopStatus();
                    }
                }

                progressReporter.ReportProgress(tasks.Count, tasks.Count);
            }
            catch (OperationCanceledException)
            {
                logger.Information("Adding systems to project was canceled");
                throw;
            }
        }
    }
}

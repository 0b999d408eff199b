/*
 * Runs one selected system through the add-to-project steps and records the outcome in Result.
 * ExecuteAsync checks the system's flag, fetches its model data through the context, and rejects
 * null or invalid models. It then reads the item's status and calls the project adapter through
 * the Revit thread dispatcher to add or update the system. Outcomes are Skipped, Failed, Added or
 * Updated; a cancellation during the add is rethrown instead of recorded. After a successful add,
 * the status object returned by the context is set to Added or Updated, which are the states the
 * earlier status check skips.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Select;
using Serilog;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// One instance handles one system and holds the outcome of its single run in Result.
    /// </summary>
    public class AddSystemToProjectTask : IAddSystemToProjectTask
    {
        private readonly IAddSystemToProjectTaskContext context;
        /// <summary>
        /// Dispatcher for the Revit thread; the project adapter is only called through it.
        /// </summary>
        private readonly Dispatcher revitThreadDispatcher;
        private readonly ISystemSelectorProjectAdapter projectAdapter;
        private readonly ILogger logger;
        private readonly IErrorLogMessageHelper errorLogMessageHelper;

        public AddSystemToProjectTask(
            ISelectSystemDetailData system,
            IAddSystemToProjectTaskContext context,
            Dispatcher revitThreadDispatcher,
            ISystemSelectorProjectAdapter projectAdapter,
            ILogger logger,
            IErrorLogMessageHelper errorLogMessageHelper)
        {
            System = system ?? throw new ArgumentNullException(nameof(system));
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.revitThreadDispatcher = revitThreadDispatcher ?? throw new ArgumentNullException(nameof(revitThreadDispatcher));
            this.projectAdapter = projectAdapter ?? throw new ArgumentNullException(nameof(projectAdapter));
            // Because of the ?. operator, a null logger skips ForContextEx and reaches the throw.
            this.logger = logger?.ForContextEx<AddSystemToProjectTask>() ?? throw new ArgumentNullException(nameof(logger));
            this.errorLogMessageHelper = errorLogMessageHelper ?? throw new ArgumentNullException(nameof(errorLogMessageHelper));
        }

        /// <summary>
        /// Result is Failed when fetching the model throws.
        /// </summary>
        public async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            // skip the system if it's a red flag
            if (System.Flag == "RED")
            {
                logger.Information(b => b
                    .Append("Skipping System with {Flag} Flag", System.Flag)
                    .AppendDetails(System));
                // Returning here leaves the model unfetched and the adapter uncalled.
                Result = AddSystemToProjectTaskResult.Skipped;
                return;
            }
            logger.Information(b => b
                .Append("Retrieving model data")
                .AppendDetails(System));
            Fentedor.Revit.Web.Data.ISystemModelData model;
            try
            {
                // Any exception here, including a cancellation, is caught below and recorded as
                // Failed rather than rethrown.
                model = await context.GetModelAsync(System, cancellationToken);
            }
            catch (Exception e)
            {
                logger.Error(e, b => b
                    .Append("Error retrieving model data")
                    .AppendDetails(System));
                Result = AddSystemToProjectTaskResult.Failed;
                return;
            }
            // A null model is not an error: it is logged as a skip, not as a failure.
            if (model == null)
            {
                logger.Information(b => b
                    .Append("Skipping System - model data not available")
                    .AppendDetails(System));
                Result = AddSystemToProjectTaskResult.Skipped;
                return;
            }
            if (!model.ValidModel)
            {
                logger.Information(b => b
                    .Append("Skipping System - model is not valid")
                    .AppendDetails(System, model));
                Result = AddSystemToProjectTaskResult.Skipped;
                return;
            }
            var status = await context.GetStatusAsync(model, cancellationToken);
            // Added or Updated means this session already handled the model, so the system is not
            // sent to the adapter again.
            if (status.Status.In(ProjectItemStatus.Added, ProjectItemStatus.Updated))
            {
                logger.Information(b => b
                    .Append("Skipping System - already added / updated in this session")
                    .AppendDetails(System, model));
                Result = AddSystemToProjectTaskResult.Skipped;
                return;
            }
            // Only the log wording depends on Exists here; the adapter call below is the same for
            // adding and updating.
            if (status.Status == ProjectItemStatus.Exists)
            {
                logger.Information(b => b
                    .Append("Updating system in project")
                    .AppendDetails(System, model));
            }
            else
            {
                logger.Information(b => b
                    .Append("Adding system to project")
                    .AppendDetails(System, model));
            }
            try
            {
                // Invoke runs the lambda on the dispatcher's thread and returns the Task it
                // starts. Awaiting that Task means the status is updated only after the add
                // finishes.
                await revitThreadDispatcher.Invoke(async () => await projectAdapter.AddToProjectAsync(model, cancellationToken));
                // A status other than Exists, NotFound or Unknown reaches no branch, so Result
                // stays null even after a successful add.
                if (status.Status == ProjectItemStatus.Exists)
                {
                    logger.Information(b => b
                        .Append("Updated system in project")
                        .AppendDetails(System, model));
                    Result = AddSystemToProjectTaskResult.Updated;
                    // Writing back into the shared status object makes a later check for the same
                    // status see Updated.
                    status.Status = ProjectItemStatus.Updated;
                }
                else if (status.Status.In(ProjectItemStatus.NotFound, ProjectItemStatus.Unknown))
                {
                    logger.Information(b => b
                        .Append("Added system to project")
                        .AppendDetails(System, model));
                    Result = AddSystemToProjectTaskResult.Added;
                    status.Status = ProjectItemStatus.Added;
                }
            }
            catch (Exception ex)
            {
                // The exception is first passed through Trim; the cancellation test, the
                // description lookup and the log all use that result.
                var actualEx = ex.Trim();
                if (actualEx is OperationCanceledException)
                {
                    logger.Information(b => b
                        .Append("Added system to project canceled")
                        .AppendDetails(System, model));
                    // Rethrowing leaves Result null, so callers see a cancellation, not a Failed
                    // outcome.
                    throw;
                }
                else
                {
                    Result = AddSystemToProjectTaskResult.Failed;
                    string description;
                    // When no description is found, the log line omits the ": description" suffix.
                    var hasDescription = errorLogMessageHelper.TryGetDescription(actualEx, out description);
                    logger.Error(actualEx, b => b
                        .Append("Error adding system to project")
                        .AppendIf(hasDescription, ": " + description)
                        .AppendDetails(System, model)
                        .Append(errorLogMessageHelper.GetDetails(actualEx)));
                }
            }
        }

        /// <summary>
        /// Null until ExecuteAsync reaches an outcome, and still null after a rethrown
        /// cancellation.
        /// </summary>
        public AddSystemToProjectTaskResult? Result { get; private set; }

        public ISelectSystemDetailData System { get; }
    }

}

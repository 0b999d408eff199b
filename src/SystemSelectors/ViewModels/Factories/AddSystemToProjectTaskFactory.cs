/*
 * Builds one AddSystemToProjectTask per call. The system, context, Revit-thread dispatcher and
 * project adapter come from each call, while the logger and error-message helper are fixed at
 * construction and passed to every task.
 */
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Select;
using System;
using System.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class AddSystemToProjectTaskFactory : IAddSystemToProjectTaskFactory
    {
        private readonly Serilog.ILogger logger;
        private readonly IErrorLogMessageHelper errorLogMessageHelper;

        public AddSystemToProjectTaskFactory(Serilog.ILogger logger, IErrorLogMessageHelper errorLogMessageHelper)
        {
            // Throws ArgumentNullException when logger is null or when ForContextEx returns null,
            // so no task gets a null logger.
            this.logger = logger?.ForContextEx<AddSystemToProjectTaskFactory>() ?? throw new ArgumentNullException(nameof(logger));
            this.errorLogMessageHelper = errorLogMessageHelper ?? throw new ArgumentNullException(nameof(errorLogMessageHelper));
        }

        public AddSystemToProjectTask CreateTask(ISelectSystemDetailData system, IAddSystemToProjectTaskContext context, Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter)
        {
            return new AddSystemToProjectTask(system, context, revitThreadDispatcher, projectAdapter, logger, errorLogMessageHelper);
        }
    }
}

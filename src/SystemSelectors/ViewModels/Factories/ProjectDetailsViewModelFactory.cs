/*
 * Creates project detail view models by joining four values that change per call with eight
 * services held from construction. The per-call values are the project id, its context, a
 * dispatcher and a project adapter. The services are null-checked once in the constructor, and the
 * same instances go to every view model built. The per-call arguments are passed through without
 * checks. The dispatcher is taken per call instead of being stored, so each view model uses
 * whichever dispatcher its caller supplies.
 */
using Serilog;
using Fentedor.Revit.Web;
using Fentedor.Revit.Windows.Dialogs;
using System;
using System.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class ProjectDetailsViewModelFactory : IProjectDetailsViewModelFactory
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorSelectContext fentedorSelectContext;
        private readonly IFentedorSelectSystemViewModelFactory systemViewModelFactory;
        private readonly IAddSystemsToProjectOperationFactory addSystemsToProjectOpFactory;
        private readonly IAddSystemToProjectTaskFactory addSystemToProjectTaskFactory;
        private readonly IOperationStatusWindowService opStatusWindowService;
        private readonly ITaskDialogService taskDialogService;
        private readonly ILogger logger;

        public ProjectDetailsViewModelFactory(
            IFentedorApiClient client,
            IFentedorSelectContext fentedorSelectContext,
            IFentedorSelectSystemViewModelFactory systemViewModelFactory,
            IAddSystemsToProjectOperationFactory addSystemsToProjectOpFactory,
            IAddSystemToProjectTaskFactory addSystemToProjectTaskFactory,
            IOperationStatusWindowService opStatusWindowService,
            ITaskDialogService taskDialogService,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.fentedorSelectContext = fentedorSelectContext ?? throw new ArgumentNullException(nameof(fentedorSelectContext));
            this.systemViewModelFactory = systemViewModelFactory ?? throw new ArgumentNullException(nameof(systemViewModelFactory));
            this.addSystemsToProjectOpFactory = addSystemsToProjectOpFactory ?? throw new ArgumentNullException(nameof(addSystemsToProjectOpFactory));
            this.addSystemToProjectTaskFactory = addSystemToProjectTaskFactory ?? throw new ArgumentNullException(nameof(addSystemToProjectTaskFactory));
            this.opStatusWindowService = opStatusWindowService ?? throw new ArgumentNullException(nameof(opStatusWindowService));
            this.taskDialogService = taskDialogService ?? throw new ArgumentNullException(nameof(taskDialogService));
            // This factory calls Serilog's ForContext directly, where the other factories here
            // call ForContextEx. A null logger still reaches the throw because ?. makes the
            // expression null.
            this.logger = logger?.ForContext<ProjectDetailsViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public IProjectDetailsViewModel CreateViewModel(
            int projectId,
            IProjectDetailsViewModelContext context,
            Dispatcher revitThreadDispatcher,
            ISystemSelectorProjectAdapter projectAdapter)
        {
            // The constructor's parameter order differs from this class's field order, since the
            // dispatcher and adapter sit between the two add-to-project factories. Arguments must
            // follow the view model's signature, not the fields.
            return new ProjectDetailsViewModel(
                projectId, 
                context,
                client,
                fentedorSelectContext,
                systemViewModelFactory,
                addSystemsToProjectOpFactory,
                revitThreadDispatcher, 
                projectAdapter,
                addSystemToProjectTaskFactory,
                opStatusWindowService,
                taskDialogService,
                logger);
        }
    }
}

/*
 * Builds the system selectors window view model for a Revit window, given its handle, a project
 * adapter and the Revit thread dispatcher. Fifteen injected services are null-checked once and
 * stored. CreateViewModel passes some of them straight to the window view model and also hands it
 * two factory delegates, one for the selectors view model and one for the select view model, so
 * those are built only if and when the window view model invokes them. The select delegate closes
 * over the dispatcher and project adapter from the same CreateViewModel call, so it builds with
 * that window's own arguments.
 */
using System;
using System.Windows.Threading;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Updater;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Dialogs;

using ILogger = Serilog.ILogger;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class SystemSelectorsWindowViewModelFactory : ISystemSelectorsWindowViewModelFactory
    {
        private readonly ISystemDetailsViewModelFactory detailsViewModelFactory;
        private readonly IFramingSystemSelectorViewModelFactory framingSystemSelectorViewModelFactory;
        private readonly ISystemModelViewModelFactory systemModelViewModelFactory;

        private readonly IOperationStatusWindowService opStatusWindowService;
        private readonly IFentedorSelectContext fentedorSelectContext;
        private readonly IFentedorSelectLoginWindowService loginWindowService;
        private readonly IProjectDetailsViewModelFactory projectDetailsViewModelFactory;
        private readonly IUpdaterService updaterService;
        private readonly IErrorLogMessageHelper errorLogMessageHelper;
        private readonly IErrorDialogService errorDialogService;
        private readonly IErrorDisplayInfoHelper errorDisplayInfoHelper;
        /// <summary>
        /// This factory is called once for each selectors view model built, so each one gets the
        /// array from its own Create call.
        /// </summary>
        private readonly IFactory<ISystemSelectorViewModel[]> selectorViewModelsFactory;
        private readonly ISelectUriFactory uriFactory;
        private readonly IAboutWindowService aboutWindowService;
        private readonly ILogger logger;

        public SystemSelectorsWindowViewModelFactory(ISystemDetailsViewModelFactory detailsViewModelFactory,
            IFramingSystemSelectorViewModelFactory framingSystemSelectorViewModelFactory,
            ISystemModelViewModelFactory systemModelViewModelFactory,
            IOperationStatusWindowService opStatusWindowService, IFentedorSelectContext fentedorSelectContext,
            IFentedorSelectLoginWindowService loginWindowService,
            IProjectDetailsViewModelFactory projectDetailsViewModelFactory, IUpdaterService updaterService,
            IErrorLogMessageHelper errorLogMessageHelper,
            IErrorDialogService errorDialogService, IErrorDisplayInfoHelper errorDisplayInfoHelper,
            IFactory<ISystemSelectorViewModel[]> selectorViewModelsFactory, ISelectUriFactory uriFactory,
            IAboutWindowService aboutWindowService,
            ILogger logger)
        {
            // Every dependency is rejected with an ArgumentNullException naming its parameter, so
            // a missing dependency fails here at construction instead of later when a view model
            // is built.
            this.detailsViewModelFactory = detailsViewModelFactory ??
                                           throw new ArgumentNullException(nameof(detailsViewModelFactory));
            this.framingSystemSelectorViewModelFactory = framingSystemSelectorViewModelFactory ??
                                                         throw new ArgumentNullException(
                                                             nameof(framingSystemSelectorViewModelFactory));
            this.systemModelViewModelFactory = systemModelViewModelFactory ??
                                               throw new ArgumentNullException(nameof(systemModelViewModelFactory));

            this.opStatusWindowService = opStatusWindowService ??
                                         throw new ArgumentNullException(nameof(opStatusWindowService));
            this.fentedorSelectContext = fentedorSelectContext ??
                                       throw new ArgumentNullException(nameof(fentedorSelectContext));
            this.loginWindowService = loginWindowService ??
                                      throw new ArgumentNullException(nameof(loginWindowService));
            this.projectDetailsViewModelFactory = projectDetailsViewModelFactory ??
                                                  throw new ArgumentNullException(nameof(projectDetailsViewModelFactory));
            this.updaterService = updaterService ?? throw new ArgumentNullException(nameof(updaterService));
            this.errorLogMessageHelper = errorLogMessageHelper ??
                                         throw new ArgumentNullException(nameof(errorLogMessageHelper));

            this.errorDialogService =
                errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
            
            this.errorDisplayInfoHelper = errorDisplayInfoHelper ??
                throw new ArgumentNullException(nameof(errorDisplayInfoHelper));

            this.selectorViewModelsFactory = selectorViewModelsFactory ??
                                             throw new ArgumentNullException(nameof(selectorViewModelsFactory));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            this.aboutWindowService = aboutWindowService ?? throw new ArgumentNullException(nameof(aboutWindowService));
            
            // A null logger makes the null-conditional call yield null and so reaches the throw.
            // The logger that ForContextEx returns is the one passed to every view model built
            // here.
            this.logger = logger?.ForContextEx<SystemSelectorsWindowViewModelFactory>() ??
                          throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Combines the per-call context, dispatcher and project adapter with the stored services;
        /// this method is reached only through the lambda made in CreateViewModel.
        /// </summary>
        private FentedorSelectViewModel CreateFentedorSelectViewModel(IFentedorSelectViewModelContext context,
            Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter)
        {
            return new FentedorSelectViewModel(context, fentedorSelectContext, loginWindowService, revitThreadDispatcher,
                projectAdapter, projectDetailsViewModelFactory, errorDialogService, uriFactory, logger);
        }

        private SystemSelectorsViewModel CreateSelectorsViewModel(ISystemSelectorsViewModelContext context)
        {
            // selectorViewModelsFactory.Create() runs inside this method, so a fresh call happens
            // each time the window view model invokes the delegate, not once when the factory is
            // built.
            return new SystemSelectorsViewModel(context, detailsViewModelFactory, framingSystemSelectorViewModelFactory,
                systemModelViewModelFactory, selectorViewModelsFactory.Create());
        }

        /// <summary>
        /// windowHandle is an IntPtr passed through unchanged; nothing here checks it for zero or
        /// the other arguments for null.
        /// </summary>
        public SystemSelectorsWindowViewModel CreateViewModel(IntPtr windowHandle,
            ISystemSelectorProjectAdapter projectAdapter, Dispatcher revitThreadDispatcher)
        {
            // CreateSelectorsViewModel is passed as a method group whose only input is the context
            // the window supplies. The select view model needs a lambda to add the dispatcher and
            // adapter captured from this call's arguments.
            return new SystemSelectorsWindowViewModel(windowHandle, projectAdapter, revitThreadDispatcher,
                opStatusWindowService, errorLogMessageHelper,
                errorDialogService, errorDisplayInfoHelper, CreateSelectorsViewModel,
                x => CreateFentedorSelectViewModel(x, revitThreadDispatcher, projectAdapter), updaterService,
                aboutWindowService,
                logger);
        }
    }
}

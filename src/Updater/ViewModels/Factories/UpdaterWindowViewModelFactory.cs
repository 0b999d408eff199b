/*
 * Holds the shared services and hands them to each new UpdaterWindowViewModel, so callers supply
 * only the check mode. Every call returns a separate view model with its own cancellation source.
 * The logger stored here is already given this factory's context through ForContextEx, and the
 * view model calls ForContextEx on it again for its own type.
 */
using Fentedor.Revit.Context;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Updater.Context;
using Fentedor.Revit.Web.Configuration;
using Serilog;
using Fentedor.Revit.Windows.Dialogs;
using System;

namespace Fentedor.Revit.Updater.ViewModels.Factories;

public class UpdaterWindowViewModelFactory : IUpdaterWindowViewModelFactory
{
    private readonly IUpdaterContext updaterContext;
    private readonly IApplicationContext applicationContext;
    private readonly IFentedorWebConfiguration configuration;
    private readonly IErrorDialogService errorDialogService;
    private readonly ILogger logger;

    public UpdaterWindowViewModelFactory(
        IUpdaterContext updaterContext,
        IApplicationContext applicationContext,
        IFentedorWebConfiguration configuration,
        IErrorDialogService errorDialogService,
        ILogger logger)
    {
        this.updaterContext = updaterContext ?? throw new ArgumentNullException(nameof(updaterContext));
        this.applicationContext = applicationContext ?? throw new ArgumentNullException(nameof(applicationContext));
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
        this.logger = logger?.ForContextEx<UpdaterWindowViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
    }

    public UpdaterWindowViewModel CreateViewModel(UpdateCheckMode mode)
    {
        return new UpdaterWindowViewModel(mode, updaterContext, applicationContext, configuration, errorDialogService, logger);
    }
}

/*
 * Runs one update check and exposes its outcome to the updater window. Activation calls
 * CheckForUpdates, which moves State to InProgress. The check then ends in Idle when an update
 * exists, Completed when none does, Cancelled on cancellation, or Failed on any other error. The
 * State and IsUpdateAvailable setters raise change notices for the derived Show properties and
 * re-query DownloadCommand, so the window's buttons follow them. A single CancellationTokenSource
 * serves the whole lifetime, so once it is cancelled it stays cancelled for this instance.
 */
using Fentedor.Revit.Context;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Updater.Context;
using Fentedor.Revit.Updater.ViewModels.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Configuration;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.ViewModels;
using System;
using System.Net;
using System.Threading;
using Serilog;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Web.Context;

namespace Fentedor.Revit.Updater.ViewModels;

public class UpdaterWindowViewModel : ActivatableViewModel, IDisposable
{
    private readonly IUpdaterContext updaterContext;
    private readonly IApplicationContext applicationContext;
    private readonly IFentedorWebConfiguration configuration;
    private readonly IErrorDialogService errorDialogService;
    private readonly ILogger logger;
    private readonly CancellationTokenSource cancellationTokenSource;
    private string statusMessage;
    private bool isUpdateAvailable;
    private UpdaterWindowState state;
    /// <summary>
    /// Set by CheckForUpdates; CanExecuteDownload tolerates null here, and Download runs only after
    /// that check passes.
    /// </summary>
    private IUpdateInfo updateInfo;

    public UpdaterWindowViewModel(
        UpdateCheckMode mode,
        IUpdaterContext updaterContext,
        IApplicationContext applicationContext,
        IFentedorWebConfiguration configuration,
        IErrorDialogService errorDialogService,
        ILogger logger)
    {
        Mode = mode;
        this.updaterContext = updaterContext ?? throw new ArgumentNullException(nameof(updaterContext));
        this.applicationContext = applicationContext ?? throw new ArgumentNullException(nameof(applicationContext));
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
        this.logger = logger?.ForContextEx<UpdaterWindowViewModel>() ?? throw new ArgumentNullException(nameof(logger));
        cancellationTokenSource = new CancellationTokenSource();

        CancelCommand = new RelayCommand(Cancel, CanExecuteCancel);
        DownloadCommand = new RelayCommand(Download, CanExecuteDownload);

        State = UpdaterWindowState.Idle;
    }

    public void Dispose()
    {
        cancellationTokenSource.Dispose();
    }

    protected override void OnActivated()
    {
        base.OnActivated();
        CheckForUpdates();
    }

    /// <summary>
    /// Only a running check can be cancelled. The token is signalled and CancelCommand is
    /// re-queried, because CanExecuteCancel turns false once cancellation is requested.
    /// </summary>
    public void Cancel()
    {
        if (State == UpdaterWindowState.InProgress)
        {
            cancellationTokenSource.Cancel();
            CancelCommand.RaiseCanExecuteChanged();
        }
    }

    private bool CanExecuteCancel()
    {
        return !cancellationTokenSource.IsCancellationRequested;
    }

    public RelayCommand CancelCommand { get; }

    private async void CheckForUpdates()
    {
        try
        {
            State = UpdaterWindowState.InProgress;
            StatusMessage = "Checking for updates";
            logger.Information("Checking for updates");

            // Manual checks pass refresh as true to bypass both cached manifest and cached update
            // info; automatic checks may reuse what UpdaterContext already holds.
            updateInfo = await updaterContext.GetUpdateInfoAsync(Mode == UpdateCheckMode.Manual, cancellationTokenSource.Token);

            var applicationName = applicationContext.MainAssembly.GetName();
            // Compares the manifest version with the main assembly version. For example, 2.1.0
            // against 2.0.5 means an update is available; an equal or older version does not.
            IsUpdateAvailable = updateInfo.Version > applicationName.Version;

            if (IsUpdateAvailable)
            {
                // Counts as required only when the manifest names an API version above
                // FentedorWebApi.Version, for example 3 against 2; a null ApiVersion never matches
                // the pattern.
                if (updateInfo.ApiVersion is > FentedorWebApi.Version)
                {
                    StatusMessage = "An update is required";
                    logger.Information("Update required - Version: {Version}, API Version: {ApiVersion}",
                        updateInfo.Version,
                        updateInfo.ApiVersion);
                }
                else
                {
                    StatusMessage = "An update is available";
                    logger.Information("Update available - Version: {Version}", updateInfo.Version);
                }
                
                // Back to Idle rather than Completed, so the download and cancel buttons stay
                // available and the window stays open.
                State = UpdaterWindowState.Idle;
            }
            else
            {
                StatusMessage = "No updates are available";
                logger.Information("Update check completed");
                State = UpdaterWindowState.Completed;
            }
        }
        catch (OperationCanceledException)
        {
            logger.Information("Update check cancelled");
            State = UpdaterWindowState.Cancelled;
        }
        catch (Exception ex)
        {
            LogUpdateCheckFailure(ex);
            // Automatic checks fail without a dialog, leaving only the log entry and the Failed
            // state; manual checks also show the error.
            if (Mode != UpdateCheckMode.Automatic)
            {
                errorDialogService.ShowErrorDialog("Error", "An error occurred while checking for updates.", ex);
            }

            State = UpdaterWindowState.Failed;
        }
    }

    private void LogUpdateCheckFailure(Exception ex)
    {
        // For web errors that carry an HTTP response, the status is logged both as a number and a
        // name, for example 404 (NotFound).
        if (ex is WebException { Response: HttpWebResponse response })
        {
            logger.Error(ex, "Update check failed - Status: {StatusCode} ({Status})", (int)response.StatusCode, response.StatusCode);
        }
        else
        {
            logger.Error(ex, "Update check failed");
        }
    }

    private void Download()
    {
        // ResolveFrom receives the configured base URI through a delegate; afterwards, only an
        // absolute http or https URI is opened, and anything else is logged and ignored.
        var updateUri =  new Uri(updateInfo.UpdateUrl, UriKind.RelativeOrAbsolute)
            .ResolveFrom(() => configuration.GetBaseUri());

        if (!updateUri.IsAbsoluteUri
            || (updateUri.Scheme != Uri.UriSchemeHttps && updateUri.Scheme != Uri.UriSchemeHttp))
        {
            logger.Warning("Update URL scheme not supported - Url: {UpdateUrl}", updateInfo.UpdateUrl);
            return;
        }

        System.Diagnostics.Process.Start(updateUri.ToString());

    }

    /// <summary>
    /// Allowed only while Idle with an update available and a non-blank URL; the null-conditional
    /// keeps this false before updateInfo is set.
    /// </summary>
    private bool CanExecuteDownload()
    {
        return State == UpdaterWindowState.Idle
            && IsUpdateAvailable
            && updateInfo?.UpdateUrl.IsNullOrWhiteSpace() == false;
    }

    public RelayCommand DownloadCommand { get; }

    public bool IsUpdateAvailable
    {
        get => isUpdateAvailable;
        private set
        {
            // ShowDownloadCommand and DownloadCommand both depend on this value, so both are
            // refreshed together with it.
            if (value != isUpdateAvailable)
            {
                isUpdateAvailable = value;
                OnPropertyChanged(nameof(IsUpdateAvailable));
                OnPropertyChanged(nameof(ShowDownloadCommand));
                DownloadCommand.RaiseCanExecuteChanged();
            }
        }
    }

    public UpdateCheckMode Mode { get; }

    public bool ShowCancelCommand => State.In(UpdaterWindowState.Idle, UpdaterWindowState.InProgress);

    public bool ShowDownloadCommand => State == UpdaterWindowState.Idle && IsUpdateAvailable;

    public bool ShowProgress => State == UpdaterWindowState.InProgress;

    /// <summary>
    /// Every change re-raises the derived Show properties and DownloadCommand's CanExecute, since
    /// all of them read State; any new property derived from State needs a notice here too.
    /// </summary>
    public UpdaterWindowState State
    {
        get => state;
        private set
        {
            if (value != state)
            {
                state = value;
                OnPropertyChanged(nameof(State));
                OnPropertyChanged(nameof(ShowProgress));
                OnPropertyChanged(nameof(ShowDownloadCommand));
                OnPropertyChanged(nameof(ShowCancelCommand));
                DownloadCommand.RaiseCanExecuteChanged();
            }
        }
    }

    public string StatusMessage
    {
        get => statusMessage;
        private set
        {
            if (value != statusMessage)
            {
                statusMessage = value;
                OnPropertyChanged(nameof(StatusMessage));
            }
        }
    }
}

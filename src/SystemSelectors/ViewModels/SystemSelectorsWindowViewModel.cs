/*
 * Window-level view model that hosts two child view models and switches activation between them
 * according to Mode. It also acts as the context for both children, supplying the window handle,
 * project status lookups and the add-to-project flow. Status lookups read the project's system
 * type names once, on the Revit dispatcher under a semaphore, and cache one SystemStatusViewModel
 * per system name. Every caller for a name gets the same instance, so a status promoted after a
 * successful add is visible wherever that instance is bound. Adding a system runs an operation
 * inside a status dialog and reports invalid data or failures through log entries and error
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Updater;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class SystemSelectorsWindowViewModel : 
        ViewModel,
        ISystemSelectorsViewModelContext,
        ISystemModelViewModelContext,
        IFentedorSelectViewModelContext,
        IProjectDetailsViewModelContext,
        IDisposable
    {
        private readonly IntPtr windowHandle;
        private readonly ISystemSelectorProjectAdapter projectAdapter;
        private readonly Dispatcher revitThreadDispatcher;
        private readonly IOperationStatusWindowService opStatusWindowService;
        private readonly IErrorLogMessageHelper errorLogMessageHelper;
        private readonly IErrorDialogService errorDialogService;
        private readonly IErrorDisplayInfoHelper errorDisplayInfoHelper;
        private readonly IUpdaterService updaterService;
        private readonly IAboutWindowService aboutWindowService;
        private readonly ILogger logger;

        /// <summary>
        /// Keyed by the default case-sensitive comparer, while the type-name set matches
        /// case-insensitively. "Wall A" and "wall a" therefore get separate entries that both match
        /// the same project type.
        /// </summary>
        private readonly Dictionary<string, SystemStatusViewModel> statuses = new Dictionary<string, SystemStatusViewModel>(); 
        /// <summary>
        /// A count of one serializes GetStatusAsync, so the type names are loaded once and the
        /// cache is never changed by two callers at the same time.
        /// </summary>
        private readonly SemaphoreSlim statusSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Null until the first status request and not reloaded afterwards. Later project changes
        /// show up only through the status promotions made in LoadModelAsync.
        /// </summary>
        private HashSet<string> existingSystemTypeNames;

        /// <summary>
        /// Starts at the enum's default value. Children are activated or deactivated only when Mode
        /// is set to a different value.
        /// </summary>
        private SelectorsWindowMode mode;

        public SystemSelectorsWindowViewModel(
            IntPtr windowHandle,
            ISystemSelectorProjectAdapter projectAdapter,
            Dispatcher revitThreadDispatcher,
            IOperationStatusWindowService opStatusWindowService,
            IErrorLogMessageHelper errorLogMessageHelper,
            IErrorDialogService errorDialogService,
            IErrorDisplayInfoHelper errorDisplayInfoHelper,
            Func<ISystemSelectorsViewModelContext, SystemSelectorsViewModel> selectorsViewModelFactory,
            Func<IFentedorSelectViewModelContext, FentedorSelectViewModel> fentedorSelectViewModelFactory,
            IUpdaterService updaterService,
            IAboutWindowService aboutWindowService,
            ILogger logger)
        {
            this.windowHandle = windowHandle;
            this.projectAdapter = projectAdapter ?? throw new ArgumentNullException(nameof(projectAdapter));
            this.revitThreadDispatcher = revitThreadDispatcher ?? throw new ArgumentNullException(nameof(revitThreadDispatcher));
            this.opStatusWindowService = opStatusWindowService ?? throw new ArgumentNullException(nameof(opStatusWindowService));
            this.errorLogMessageHelper = errorLogMessageHelper ?? throw new ArgumentNullException(nameof(errorLogMessageHelper));
            this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
            this.errorDisplayInfoHelper = errorDisplayInfoHelper ?? throw new ArgumentNullException(nameof(errorDisplayInfoHelper));
            // Each factory receives this window as its context. A null factory makes ?.Invoke
            // return null, so the ?? throws.
            SystemSelectorsViewModel = selectorsViewModelFactory?.Invoke(this) ?? throw new ArgumentNullException(nameof(selectorsViewModelFactory));
            FentedorSelectViewModel = fentedorSelectViewModelFactory?.Invoke(this) ?? throw new ArgumentNullException(nameof(fentedorSelectViewModelFactory));
            this.updaterService = updaterService ?? throw new ArgumentNullException(nameof(updaterService));
            this.aboutWindowService = aboutWindowService ?? throw new ArgumentNullException(nameof(aboutWindowService));
            this.logger = logger?.ForContextEx<SystemSelectorsWindowViewModel>() ?? throw new ArgumentNullException(nameof(logger));

            SystemSelectorsModeCommand = new RelayCommand(OnSystemSelectorsModeCommandExecuted);
            FentedorSelectModeCommand = new RelayCommand(OnFentedorSelectModeCommandExecuted);
            CheckForUpdatesCommand = new RelayCommand(CheckForUpdates);
            AboutCommand = new RelayCommand(About);
        }

        public void Dispose()
        {
            SystemSelectorsViewModel.Dispose();
            FentedorSelectViewModel.Dispose();
            statusSemaphore.Dispose();
        }

        private void About() => aboutWindowService.ShowDialog(GetWindowHandle());

        public ICommand AboutCommand { get; }

        private void CheckForUpdates() => updaterService.ShowUpdaterDialog(windowHandle);

        public ICommand CheckForUpdatesCommand { get; }

        /// <summary>
        /// Validates the data, then returns the cached status for data.Name or creates one whose
        /// initial status depends on whether the name exists among the project's system types.
        /// </summary>
        public async Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            data.CheckValidModel();

            if (data.Name.IsNullOrWhiteSpaceOrNA())
                throw new ArgumentException($"{nameof(data)}.{nameof(data.Name)} cannot be null or whitespace", nameof(data));

            // The wait happens before the try block, so a cancelled wait throws without releasing
            // a semaphore slot it never acquired.
            await statusSemaphore.WaitAsync(cancellationToken);

            try
            {
                if (existingSystemTypeNames == null)
                {
                     // Runs on the Revit thread through the dispatcher. The set ignores case, so
                     // "Wall A" finds "WALL A".
                     existingSystemTypeNames = await revitThreadDispatcher.InvokeAsync(
                         () => projectAdapter.GetSystemTypeNames().ToHashSet(StringComparer.InvariantCultureIgnoreCase), 
                         DispatcherPriority.Normal, cancellationToken);
                }

                if (statuses.TryGetValue(data.Name, out var statusVm) == false)
                {
                    // The status is decided only when the entry is created. Later calls return the
                    // same instance even if the project has changed.
                    statusVm = new SystemStatusViewModel(data.Name)
                    {
                        Status = existingSystemTypeNames.Contains(data.Name) ? ProjectItemStatus.Exists : ProjectItemStatus.NotFound
                    };

                    statuses.Add(data.Name, statusVm);
                }

                return statusVm;
            }
            finally
            {
                statusSemaphore.Release();
            }
        }

        /// <summary>
        /// The explicit interface implementations adapt the shared method to each interface's
        /// return type.
        /// </summary>
        async Task<ISystemStatusViewModel> ISystemModelViewModelContext.GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken) =>
            await GetStatusAsync(data, cancellationToken);

        async Task<SystemStatusViewModel> IProjectDetailsViewModelContext.GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken) =>
            await GetStatusAsync(data, cancellationToken);

        public IntPtr GetWindowHandle() => windowHandle;

        public ICommand FentedorSelectModeCommand { get; }

        public FentedorSelectViewModel FentedorSelectViewModel { get; }

        /// <summary>
        /// Null or invalid data only produces an error dialog. Valid data is added inside the
        /// operation status dialog, and on success the shared status is promoted.
        /// </summary>
        public async Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default)
        {
            if (data == null)
            {
                errorDialogService.ShowErrorDialog(GetWindowHandle(), "Model not available", "Model data is not currently available for this system");
                return;
            }

            if (data.ValidModel == false)
            {
                // The message puts the Revit error first and the system error second, separated by
                // a blank line when both are present, for example "R" and "S" become "R", a blank
                // line, then "S".
                var errorBuilder = new StringBuilder();
                if (data.RevitError.IsNullOrWhiteSpaceOrNA() == false)
                    errorBuilder.Append(data.RevitError);

                if (data.SystemError.IsNullOrWhiteSpaceOrNA() == false)
                {
                    if (errorBuilder.Length > 0)
                        errorBuilder.AppendLine().AppendLine();
                    errorBuilder.Append(data.SystemError);
                }

                errorDialogService.ShowErrorDialog(GetWindowHandle(), "Invalid System", "The system is not valid for modeling", errorBuilder.ToString());

                return;
            }

            logger.Information("Adding System to Project - Name: {SystemName}", data.Name);

            try
            {
                // The status is fetched before the operation so the same shared instance can be
                // promoted afterwards.
                var statusVm = await GetStatusAsync(data, cancellationToken);

                var operation = new AddToProjectOperation(revitThreadDispatcher, projectAdapter, data);
                // The operation runs inside the status dialog, and its outcome is read from the
                // returned result.
                var statusResult = opStatusWindowService.ShowDialog(windowHandle, "Add System To Project | Fentedor", operation);

                if (statusResult.Result == true)
                {
                    logger.Information("System added to Project - Name: {SystemName}", data.Name);

                    // Exists becomes Updated, and NotFound or Unknown becomes Added. Any other
                    // value, such as Added or Updated, is left as it is.
                    if (statusVm.Status == ProjectItemStatus.Exists)
                        statusVm.Status = ProjectItemStatus.Updated;
                    else if (statusVm.Status.In(ProjectItemStatus.NotFound, ProjectItemStatus.Unknown))
                        statusVm.Status = ProjectItemStatus.Added;
                }
                else if (statusResult.Exception != null)
                    OnLoadModelFailed(data, statusResult.Exception.Trim());
            }
            catch (OperationCanceledException)
            {
                logger.Information("Add System to Project was canceled");
            }
            catch (Exception ex)
            {
                OnLoadModelFailed(data, ex.Trim());
            }
        }

        /// <summary>
        /// Both commands pass through to the select view model's own commands.
        /// </summary>
        public ICommand LoginCommand => FentedorSelectViewModel.LoginCommand;

        public ICommand LogoutCommand => FentedorSelectViewModel.LogoutCommand;

        public SelectorsWindowMode Mode
        {
            get => mode;
            set
            {
                if (value != mode)
                {
                    mode = value;
                    OnModeChanged();
                }
            }
        }

        /// <summary>
        /// Logs the failure with the helper's description if one is found, plus the system and
        /// framing ids only when they are usable. It then shows the helper's display info, or a
        /// generic message when there is none.
        /// </summary>
        private void OnLoadModelFailed(ISystemModelData data, Exception ex)
        {
            var hasDescription = errorLogMessageHelper.TryGetDescription(ex, out var description);

            logger.Error(ex, b => b
                .Append("Error adding system to project")
                .AppendIf(hasDescription, ": " + description)
                .AppendDetail("SystemName", data.Name, "Name")
                .AppendDetailIf(!data.SystemId.IsNullOrWhiteSpaceOrNA(), "SystemId", data.SystemId, "Id")
                .AppendDetailIf(!data.FramingSystemId.IsNullOrWhiteSpaceOrNA(), "FramingSystemId", data.FramingSystemId, "Framing System Id")
                .Append(errorLogMessageHelper.GetDetails(ex)));

            // With display info, the exception is passed to the dialog only when
            // ShowExceptionDetails is set.
            if (errorDisplayInfoHelper.TryGetDisplayInfo(ex, out var errorDisplayInfo))
                errorDialogService.ShowErrorDialog(windowHandle, "Failed to add system to project", errorDisplayInfo.Message, errorDisplayInfo.AdditionalInfo, errorDisplayInfo.ShowExceptionDetails ? ex : null);
            else
                errorDialogService.ShowErrorDialog(windowHandle, "Failed to add system to project", "An error occurred while adding the system to the project.", ex);
        }

        private void OnFentedorSelectModeCommandExecuted() => Mode = SelectorsWindowMode.Select;

        /// <summary>
        /// All deactivations run before any activation, so the outgoing child is deactivated before
        /// the incoming one starts. A mode matching neither child leaves both inactive.
        /// </summary>
        private void OnModeChanged()
        {
            OnPropertyChanged(nameof(Mode));

            if (SystemSelectorsViewModel.IsActive && Mode != SelectorsWindowMode.SystemSelectors)
                SystemSelectorsViewModel.Deactivate();

            if (FentedorSelectViewModel.IsActive && Mode != SelectorsWindowMode.Select)
                FentedorSelectViewModel.Deactivate();

            if ((SystemSelectorsViewModel.IsActive == false) && (Mode == SelectorsWindowMode.SystemSelectors))
                SystemSelectorsViewModel.Activate();

            if ((FentedorSelectViewModel.IsActive == false) && (Mode == SelectorsWindowMode.Select))
                FentedorSelectViewModel.Activate();
        }

        private void OnSystemSelectorsModeCommandExecuted() => Mode = SelectorsWindowMode.SystemSelectors;

        public ICommand SystemSelectorsModeCommand { get; }

        public SystemSelectorsViewModel SystemSelectorsViewModel { get; }
    }
}

/*
 * Drives a sign-in-gated project browser: it mirrors the login state, user name and email of an
 * IFentedorSelectContext, loads that context's projects into an observable list, and builds a
 * details view model for whichever project is selected. The context's PropertyChanged events flow
 * through OnFentedorSelectContextPropertyChanged, so logging in or out resets the load status and
 * reloads projects when the view is active. Activation either starts the first load or opens the
 * login dialog. Project loads share one cancellation token source, and a version counter lets only
 * the newest load fill the list. Dispose detaches from the context's event.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Threading;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Windows.ViewModels;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using Serilog;
using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Serves as the IProjectDetailsViewModelContext for every details view model it creates (see
    /// OnSelectedProjectChanged), forwarding GetStatusAsync, LoadModelAsync and GetWindowHandle to
    /// the injected view-model context.
    /// </summary>
    public class FentedorSelectViewModel : ActivatableViewModel, IProjectDetailsViewModelContext, IDisposable
    {
        private readonly IFentedorSelectViewModelContext context;
        private readonly IFentedorSelectContext fentedorSelectContext;
        private readonly IFentedorSelectLoginWindowService loginWindowService;
        private readonly Dispatcher revitThreadDispatcher;
        private readonly ISystemSelectorProjectAdapter projectAdapter;
        private readonly IProjectDetailsViewModelFactory projectDetailsViewModelFactory;
        private readonly IErrorDialogService errorDialogService;
        private readonly ISelectUriFactory uriFactory;
        private readonly ILogger logger;
        private IProjectDetailsViewModel projectDetails;
        /// <summary>
        /// Shared by every project load and by the cancel command; it is replaced only when it is
        /// null or already cancelled, so a reload started while a load is running reuses the same
        /// token.
        /// </summary>
        private CancellationTokenSource projectsCancellationTokenSource;
        /// <summary>
        /// Starts at Initial; OnActivated starts a load only while it is still Initial, and
        /// OnIsLoggedInChanged puts it back to Initial.
        /// </summary>
        private AsyncStatus projectsLoadStatus = AsyncStatus.Initial;
        /// <summary>
        /// Incremented at the start of each load; a load whose captured number no longer matches
        /// does not fill Projects.
        /// </summary>
        private int projectsLoadVersion;
        private IProjectData selectedProject;
        private bool showProjectDetails;

        public FentedorSelectViewModel(
            IFentedorSelectViewModelContext context,
            IFentedorSelectContext fentedorSelectContext,
            IFentedorSelectLoginWindowService loginWindowService,
            Dispatcher revitThreadDispatcher,
            ISystemSelectorProjectAdapter projectAdapter,
            IProjectDetailsViewModelFactory projectDetailsViewModelFactory,
            IErrorDialogService errorDialogService,
            ISelectUriFactory uriFactory,
            ILogger logger)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.fentedorSelectContext = fentedorSelectContext ?? throw new ArgumentNullException(nameof(fentedorSelectContext));
            this.loginWindowService = loginWindowService ?? throw new ArgumentNullException(nameof(loginWindowService));
            this.revitThreadDispatcher = revitThreadDispatcher ?? throw new ArgumentNullException(nameof(revitThreadDispatcher));
            this.projectAdapter = projectAdapter ?? throw new ArgumentNullException(nameof(projectAdapter));
            this.projectDetailsViewModelFactory = projectDetailsViewModelFactory ?? throw new ArgumentNullException(nameof(projectDetailsViewModelFactory));
            this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            // The contextual logger is what gets stored; a null logger makes the ?. chain null, so
            // the throw fires.
            this.logger = logger?.ForContextEx<FentedorSelectViewModel>() ?? throw new ArgumentNullException(nameof(logger));

            LoginCommand = new RelayCommand(Login, CanExecuteLoginCommand);
            LogoutCommand = new RelayCommand(Logout, CanExecuteLogoutCommand);
            SignUpCommand = new RelayCommand(SignUp);
            // Reload has no CanExecute, so it can run while a previous load is still in flight;
            // projectsLoadVersion decides which result fills the list.
            ReloadProjectsCommand = new RelayCommand(LoadProjectsAsync);
            CancelLoadingProjectsCommand = new RelayCommand(CancelLoadingProjects, CanExecuteCancelLoadingProjectsCommand);

            // Undone in Dispose; while subscribed, the context holds a reference to this instance
            // through the handler.
            fentedorSelectContext.PropertyChanged += OnFentedorSelectContextPropertyChanged;

            Projects = new ObservableCollection<IProjectData>();
        }

        public void Dispose()
        {
            fentedorSelectContext.PropertyChanged -= OnFentedorSelectContextPropertyChanged;

            projectsCancellationTokenSource?.Dispose();
        }

        private void CancelLoadingProjects()
        {
            // Comparing the nullable result with false makes a null source a no-op, and an already
            // cancelled source is left alone.
            if (projectsCancellationTokenSource?.IsCancellationRequested == false)
            {
                projectsCancellationTokenSource.Cancel();
                // CanExecuteCancelLoadingProjectsCommand reads IsCancellationRequested, so bound
                // controls must re-query it now that it has become true.
                OnCanExecuteCancelLoadingProjectsCommandChanged();
            }
        }

        public ICommand CancelLoadingProjectsCommand { get; }

        private bool CanExecuteCancelLoadingProjectsCommand()
        {
            return projectsCancellationTokenSource?.IsCancellationRequested == false;
        }

        private bool CanExecuteLoginCommand()
        {
            return !IsLoggedIn;
        }

        private bool CanExecuteLogoutCommand()
        {
            return IsLoggedIn;
        }

        public async Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default)
        {
            // The cast selects the IProjectDetailsViewModelContext members of context; details
            // view models built with this instance reach the context through this forwarding.
            return await ((IProjectDetailsViewModelContext) context).GetStatusAsync(data, cancellationToken);
        }

        public IntPtr GetWindowHandle()
        {
            return context.GetWindowHandle();
        }

        private void InitProjectsCancellationTokenSource()
        {
            // A new source is needed only when none exists or the last one was cancelled; an
            // uncancelled one is kept, so the cancel command still reaches any in-flight load.
            if (projectsCancellationTokenSource is null || projectsCancellationTokenSource.IsCancellationRequested)
            {
                projectsCancellationTokenSource?.Dispose();

                projectsCancellationTokenSource = new CancellationTokenSource();

                // The fresh source is uncancelled, so the cancel command becomes executable again.
                OnCanExecuteCancelLoadingProjectsCommandChanged();
            }
        }

        public bool IsLoggedIn => fentedorSelectContext.IsLoggedIn;

        public async Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default)
        {
            await ((IProjectDetailsViewModelContext) context).LoadModelAsync(data, cancellationToken);
        }

        /// <summary>
        /// async void because it is a command callback; exceptions from the fetch and the padding
        /// delay are caught below and turned into ProjectsLoadStatus values instead of reaching the
        /// caller.
        /// </summary>
        private async void LoadProjectsAsync()
        {
            logger.Information("Loading Projects");

            // Status flow: Busy here, then Default on success, Cancelled on
            // OperationCanceledException, Error on any other exception.
            ProjectsLoadStatus = AsyncStatus.Busy;

            InitProjectsCancellationTokenSource();

            try
            {
                var stopwatch = Stopwatch.StartNew();

                try
                {
                    // Emptied before the request, so the previous list is not shown while the new
                    // one loads.
                    Projects.Clear();

                    // Example: two quick reloads capture 1 and 2; when load 1 returns,
                    // projectsLoadVersion is already 2, so load 1 adds nothing and only load 2
                    // fills the list.
                    var loadVersion = ++projectsLoadVersion;

                    var projects = await fentedorSelectContext.GetProjectsAsync(projectsCancellationTokenSource.Token);

                    // A newer load has started since this one began; only the latest one fills the list.
                    if (loadVersion != projectsLoadVersion)
                    {
                        // Leaving here skips setting ProjectsLoadStatus, which stays Busy for the
                        // newer load to settle.
                        return;
                    }

                    foreach (var project in projects)
                    {
                        Projects.Add(project);
                    }

                    logger.Information("Projects Loaded - Count: {ProjectCount}", Projects.Count);
                }
                finally
                {
                    // Stopping in finally freezes Elapsed at the fetch time, so the padding below
                    // measures only the request.
                    stopwatch.Stop();
                }

                // NOTE: Creates the illusion that loading is occurring by using a very minimal delay if the
                //  operation completed faster than expected.

                var expectedDuration = TimeSpan.FromMilliseconds(500);

                // Example: a fetch taking 120 ms waits another 380 ms before the status becomes
                // Default; one taking 500 ms or more waits nothing.
                if (stopwatch.Elapsed < expectedDuration)
                {
                    // The delay uses the same token, so cancelling during the padding still ends
                    // in the Cancelled status.
                    await Task.Delay(expectedDuration.Subtract(stopwatch.Elapsed), projectsCancellationTokenSource.Token);
                }

                ProjectsLoadStatus = AsyncStatus.Default;
            }
            catch (OperationCanceledException)
            {
                logger.Information("Loading Projects was canceled");

                ProjectsLoadStatus = AsyncStatus.Cancelled;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Loading Projects failed");

                // The error dialog is owned by the host window handle supplied by the context.
                errorDialogService.ShowErrorDialog(context.GetWindowHandle(),
                    "Failed to load Projects",
                    "An error occurred while attempting to load Projects.",
                    ex);

                ProjectsLoadStatus = AsyncStatus.Error;
            }
        }

        private void Login()
        {
            // Changes no state here; IsLoggedIn is read from fentedorSelectContext, and
            // OnIsLoggedInChanged reacts when that context raises PropertyChanged for IsLoggedIn.
            loginWindowService.ShowDialog(context.GetWindowHandle());
        }

        public ICommand LoginCommand { get; }

        private void Logout()
        {
            // The resulting state change comes back through OnFentedorSelectContextPropertyChanged
            // rather than being applied here.
            fentedorSelectContext.Logout();
        }

        public ICommand LogoutCommand { get; }

        protected override void OnActivated()
        {
            base.OnActivated();

            // A logged-in user gets an automatic load only while the status is still Initial, so
            // reactivating after a load does not fetch again; a logged-out user is sent to the
            // login dialog instead.
            if (IsLoggedIn)
            {
                if (ProjectsLoadStatus == AsyncStatus.Initial)
                {
                    LoadProjectsAsync();
                }
            }
            else
            {
                Login();
            }
        }

        private void OnCanExecuteCancelLoadingProjectsCommandChanged()
        {
            CancelLoadingProjectsCommand.RaiseCanExecuteChanged();
        }

        private void OnCanExecuteLoginCommandChanged()
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        private void OnCanExecuteLogoutCommandChanged()
        {
            LogoutCommand.RaiseCanExecuteChanged();
        }

        private void OnIsLoggedInChanged()
        {
            // The status is reset to Initial first, so a later activation will load; a load starts
            // at once only if the view is already active and the user is now logged in.
            OnPropertyChanged(nameof(IsLoggedIn));

            ProjectsLoadStatus = AsyncStatus.Initial;

            if (IsActive && IsLoggedIn)
            {
                LoadProjectsAsync();
            }

            // Both commands' CanExecute reads IsLoggedIn, so they are re-queried after each
            // change.
            OnCanExecuteLoginCommandChanged();
            OnCanExecuteLogoutCommandChanged();
        }

        private void OnFentedorSelectContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each change notification of the context is matched by property name to the handler
            // that re-raises or reacts to it.
            e.For(nameof(IFentedorSelectContext.IsLoggedIn), OnIsLoggedInChanged);
            e.For(nameof(IFentedorSelectContext.UserName), OnUserNameChanged);
            e.For(nameof(IFentedorSelectContext.UserEmail), OnUserEmailChanged);
        }

        private void OnSelectedProjectChanged()
        {
            OnPropertyChanged(nameof(SelectedProject));

            // A new details view model is built for each selection, with this instance as its
            // context; a null selection gives null, and the ProjectDetails setter deactivates and
            // disposes the previous one either way.
            ProjectDetails = SelectedProject?.Transform(x => projectDetailsViewModelFactory.CreateViewModel(x.Id, this, revitThreadDispatcher, projectAdapter));
            // Set after ProjectDetails: when this turns true its setter activates the new details,
            // and when it was already true the ProjectDetails setter did so.
            ShowProjectDetails = SelectedProject != null;
        }

        private void OnUserEmailChanged()
        {
            OnPropertyChanged(nameof(UserEmail));
        }

        private void OnUserNameChanged()
        {
            OnPropertyChanged(nameof(UserName));
        }

        public IProjectDetailsViewModel ProjectDetails
        {
            get => projectDetails;
            private set
            {
                // Reference comparison; the outgoing details view model is deactivated and, if
                // disposable, disposed, so this class owns each one it assigns.
                if (value != projectDetails)
                {
                    projectDetails?.Deactivate();
                    (projectDetails as IDisposable)?.Dispose();

                    projectDetails = value;

                    // New details are activated only while they are shown; otherwise the
                    // ShowProjectDetails setter activates them later.
                    if (ShowProjectDetails)
                    {
                        projectDetails?.Activate();
                    }

                    OnPropertyChanged(nameof(ProjectDetails));
                }
            }
        }

        public ObservableCollection<IProjectData> Projects { get; }

        public AsyncStatus ProjectsLoadStatus
        {
            get => projectsLoadStatus;
            private set
            {
                if (value != projectsLoadStatus)
                {
                    projectsLoadStatus = value;
                    OnPropertyChanged(nameof(ProjectsLoadStatus));
                }
            }
        }

        public ICommand ReloadProjectsCommand { get; }

        public IProjectData SelectedProject
        {
            get => selectedProject;
            set
            {
                // Reselecting the same project does nothing, so its details view model is kept
                // rather than rebuilt.
                if (value != selectedProject)
                {
                    selectedProject = value;
                    OnSelectedProjectChanged();
                }
            }
        }

        public bool ShowProjectDetails
        {
            get => showProjectDetails;
            set
            {
                // Hiding leaves the details active; only turning this on activates them, and only
                // if they are inactive.
                if (value != showProjectDetails)
                {
                    showProjectDetails = value;
                    OnPropertyChanged(nameof(ShowProjectDetails));

                    if (ShowProjectDetails)
                    {
                        // Comparing with false skips a null ProjectDetails as well as one that is
                        // already active.
                        if (ProjectDetails?.IsActive == false)
                        {
                            ProjectDetails.Activate();
                        }
                    }
                }
            }
        }

        private void SignUp()
        {
            // Passes the absolute sign-up URI string to Process.Start and disposes the returned
            // Process at once; the using block also accepts a null result.
            using (Process.Start(uriFactory.GetSignUpUri(UriKind.Absolute).ToString())) { }
        }

        public ICommand SignUpCommand { get; }

        public string UserEmail => fentedorSelectContext.UserEmail;

        public string UserName => fentedorSelectContext.UserName;
    }
}

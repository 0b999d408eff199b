using System;
using System.Diagnostics;
using System.Windows;
using System.Threading;
using System.Windows.Input;
using System.Threading.Tasks;

using Serilog;

using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.Windows.ViewModels
{
    /// <summary>
    /// Represents the base class for a view model that can be loaded.
    /// </summary>
    public abstract class LoadableViewModel : ActivatableViewModel, ILoadableViewModel, IDisposable
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AsyncStatus loadStatus = AsyncStatus.Initial;
        private CancellationTokenSource cancellationTokenSource;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadableViewModel"/> class.
        /// </summary>
        /// <param name="logger">
        /// The logger that can be used for tracing and diagnostics.
        /// </param>
        protected LoadableViewModel(ILogger logger)
        {
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));

            ReloadCommand = new RelayCommand(Reload, CanExecuteReloadCommand);
        }
        #endregion

        #region Disposable

        /// <summary>
        /// Disposes the current view model.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the current view model.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether the method call comes from a <see cref="Dispose()"/> method
        /// (its value is <c>true</c>) or from a finalizer (its value is <c>false</c>).
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This runs only on an explicit Dispose. The finalizer path leaves the managed
                // token source alone.
                cancellationTokenSource?.Dispose();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the logger that can be used for tracing and diagnostics.
        /// </summary>
        /// <value>
        /// An <see cref="ILogger"/> that can be used for tracing and diagnostics.
        /// </value>
        protected ILogger Logger
        {
            get;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override void OnActivated()
        {
            base.OnActivated();

            // The setter is private and nothing here assigns Initial again, so only the first
            // activation starts a load. Later activations keep the current state, even after an
            // error or cancellation.
            if (LoadStatus == AsyncStatus.Initial)
            {
                Load();
            }
        }

        private void InitCancellationTokenSource()
        {
            cancellationTokenSource?.Dispose();
            cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Loads the data asynchronously.
        /// New instances in the collections will be created.
        /// </summary>
        public void Load()
        {
            // Passing false creates new instances in the collections. Reload passes true to
            // refresh the existing ones.
            Load(false);
        }

        /// <summary>
        /// Loads the data asynchronously.
        /// </summary>
        /// <param name="refresh">Whether existing instances in collections should be refreshed instead of re-recreating new ones.</param>
        protected async void Load(bool refresh)
        {
            // Each load gets its own token source and the previous one is disposed, so a token is
            // never shared between two loads.
            InitCancellationTokenSource();
            OnLoading();

            try
            {
                var sw = Stopwatch.StartNew();

                try
                {
                    await LoadAsync(refresh, cancellationTokenSource.Token);
                }
                finally
                {
                    // The stopwatch stops whether or not LoadAsync throws, but the elapsed time is
                    // reported only when the load succeeds.
                    sw.Stop();
                }

                // OnLoaded runs inside the outer try, so an exception thrown by an override is
                // also routed to OnLoadCancelled or OnLoadFailed.
                OnLoaded(sw.Elapsed);
            }
            catch (Exception e)
            {
                // The trimmed exception, not the caught one, decides between cancelled and failed,
                // and it is the one passed on for logging.
                var trimmed = e.Trim();
                if (trimmed is OperationCanceledException)
                {
                    OnLoadCancelled();
                }
                else
                {
                    OnLoadFailed(trimmed);
                }
            }
        }

        /// <summary>
        /// Loads the data asynchronously.
        /// </summary>
        /// <param name="refresh">Whether existing instances in collections should be refreshed instead of re-recreating new ones.</param>
        /// <param name="cancellationToken">Cancels the asynchronous load.</param>
        protected abstract Task LoadAsync(bool refresh, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the current load status of the current view model.
        /// </summary>
        /// <value>
        /// One of the <see cref="AsyncStatus"/> enumeration values that specifies the
        /// current load status of the current view model.
        /// </value>
        public AsyncStatus LoadStatus
        {
            get { return loadStatus; }
            private set
            {
                // Notification fires only on an actual change, so setting Busy twice raises no
                // second event.
                if (value != loadStatus)
                {
                    loadStatus = value;
                    OnLoadStatusChanged();
                }
            }
        }

        /// <summary>
        /// Called when loading.
        /// </summary>
        protected virtual void OnLoading()
        {
            Logger.Information("Loading");
            // Busy is set before LoadAsync starts, so the reload command is disabled for the whole
            // load.
            LoadStatus = AsyncStatus.Busy;
        }

        /// <summary>
        /// Called when loaded.
        /// </summary>
        /// <param name="duration">The amount of time spent loading.</param>
        protected virtual void OnLoaded(TimeSpan? duration = null)
        {
            if (duration is null)
            {
                Logger.Information("Loaded");
            }
            else
            {
                // The duration is logged as the structured property LoadDuration.
                Logger.Information("Loaded - Duration: {LoadDuration}", duration);
            }

            // Default marks a load that completed without error or cancellation.
            LoadStatus = AsyncStatus.Default;
        }

        /// <summary>
        /// Called when loading is cancelled.
        /// </summary>
        protected virtual void OnLoadCancelled()
        {
            Logger.Information("Loading was cancelled");
            LoadStatus = AsyncStatus.Cancelled;
        }

        /// <summary>
        /// Called when loading fails.
        /// </summary>
        /// <param name="ex">The exception that caused the failure.</param>
        protected virtual void OnLoadFailed(Exception ex)
        {
            Logger.Error(ex, "Loading failed");
            LoadStatus = AsyncStatus.Error;
        }

        /// <summary>
        /// Called when <see cref="LoadStatus"/> has been changed.
        /// </summary>
        protected virtual void OnLoadStatusChanged()
        {
            OnPropertyChanged(nameof(LoadStatus));

            ReloadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reloads the data asynchronously.
        /// </summary>
        public void Reload()
        {
            Load(true);
        }

        /// <summary>
        /// Gets the command used to refresh the data.
        /// </summary>
        public ICommand ReloadCommand
        {
            get;
        }

        private bool CanExecuteReloadCommand()
        {
            // Only the command checks this. Calling Load or Reload directly while Busy still
            // starts another load.
            return LoadStatus != AsyncStatus.Busy;
        }

        #endregion

    }
}

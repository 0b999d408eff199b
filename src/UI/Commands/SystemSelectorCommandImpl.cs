using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Serilog;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Composition;
using Fentedor.Revit.SystemSelectors.Factories;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Updater;
using Fentedor.Revit.Logging.Serilog;
using System.Windows;
using System.Windows.Controls;

namespace Fentedor.Revit.UI.Commands
{
    /// <summary>
    /// Shows the System Selector dialog on a dedicated STA thread while Revit's main thread sits in
    /// the modal loop of an invisible waiting window, so Revit stays blocked yet can still run work
    /// sent to it.
    /// </summary>
    internal class SystemSelectorCommandImpl : IExternalCommandImpl
    {
        private readonly IUpdaterService updaterService;
        private readonly IFactory<SystemSelectors.SystemSelectorsWindow> windowFactory;
        private readonly ISystemSelectorsWindowViewModelFactory viewModelFactory;
        private readonly ISystemSelectorProjectAdapterFactory projectAdapterFactory;
        private readonly ILogger logger;

        public SystemSelectorCommandImpl(IUpdaterService updaterService, IFactory<SystemSelectors.SystemSelectorsWindow> windowFactory, ISystemSelectorsWindowViewModelFactory viewModelFactory, ISystemSelectorProjectAdapterFactory projectAdapterFactory, ILogger logger)
        {
            this.updaterService = updaterService ?? throw new ArgumentNullException(nameof(updaterService));
            this.windowFactory = windowFactory ?? throw new ArgumentNullException(nameof(windowFactory));
            this.viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
            this.projectAdapterFactory = projectAdapterFactory ?? throw new ArgumentNullException(nameof(projectAdapterFactory));
            this.logger = logger?.ForContextEx<SystemSelectorCommandImpl>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiApplication = commandData.Application;
            var ownerWindowhandle = this.GetMainWindowHandle(uiApplication);

            this.updaterService.PerformAutomaticUpdateCheckIfRequired(ownerWindowhandle);

            var document = uiApplication.ActiveUIDocument.Document;

            // We need to block Revit's main thread while ShowSystemSelectorDialog is executed.
            // This is because Revit does not expect the Ribbon, Document, etc. being modified outside the 
            // main thread and can become unstable if changes are made.
            // However, we want to show the dialog on top of the Revit application which means we
            // need to set the Owner on the window.
            // This sets up a small transparent waiting window that is visible on Revit's main thread which
            // allows it to display modal dialogs (like our System Selector window)
            // and block at the same time.
            // We would prefer to show a Window on Revit's main thread that covers the entire Revit window
            // and possibly greys it but that is not currently possible.

            this.ShowSystemSelectorDialogAsync(ownerWindowhandle, document);

            // Reached only after the waiting window closes, which happens once the dialog thread
            // has finished; the dialog result is not reported to Revit.
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        private IntPtr GetMainWindowHandle(UIApplication uiApplication)
        {
            return uiApplication.MainWindowHandle;
        }

        /// <summary>
        /// Runs func on a new STA thread with its own WPF dispatcher; the task completes with
        /// func's result or its exception.
        /// </summary>
        private Task<T> InvokeAsync<T>(Func<T> func)
        {
            TaskCompletionSource<T> threadCompletionSource = new TaskCompletionSource<T>();

            Thread thread = new Thread(() => {

                this.logger.Debug($"Thread started");

                // First access creates a dispatcher bound to this new thread, and windows created
                // inside func belong to it.
                var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

                try
                {
                    //authorize dispatcher
                    SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext(dispatcher));

                    threadCompletionSource.SetResult(func());

                }
                catch (Exception ex)
                {
                    threadCompletionSource.SetException(ex);
                }
                finally
                {
                    // The dispatcher is shut down after func returns so the thread can end;
                    // skipped if func already started the shutdown.
                    if (!dispatcher.HasShutdownStarted)
                    {
                        this.logger.Debug($"Cleaning up Dispatcher");
                        dispatcher.InvokeShutdown();
                    }
                }
            })
            {
                Name = "Fentedor UI"
            };

            //Set the apartment state
            thread.SetApartmentState(ApartmentState.STA);

            this.logger.Debug($"Starting Thread");

            thread.Start();
            return threadCompletionSource.Task;
        }

        /// <summary>
        /// Despite its name this call blocks: it returns only when the waiting window's ShowDialog
        /// returns.
        /// </summary>
        private void ShowSystemSelectorDialogAsync(IntPtr ownerWindowHandle, Document document)
        {
            // Zero opacity, no hit testing and no taskbar entry keep this window invisible; it
            // exists only to run a modal loop on Revit's thread.
            Window window = new Window
            {
                Title = "System Selector | Fentedor",
                WindowStartupLocation = WindowStartupLocation.CenterOwner, //this is required for waiting window to position System Selector Window fully on top of Revit.
                ShowInTaskbar = false,
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Opacity = 0d,
                IsHitTestVisible = false, //so we don't steal the click from the user
                SizeToContent = SizeToContent.WidthAndHeight,
                Content = new TextBlock { Text = "Waiting", Margin = new Thickness(24), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center },
            };

            //this is important!
            window.SetOwnerWindow(ownerWindowHandle);

            //ContentRendered is the earliest we can be sure the display manager has initialized properly
            window.ContentRendered += async (sender, args) =>
            {
                //we need to block the revit main thread until the dialog closes

                var dialogResult = await this.InvokeAsync(() => this.ShowSystemSelectorDialog(ownerWindowHandle, document, window.Dispatcher));

                // The handler runs on Revit's thread, so the await resumes there and Close is
                // allowed; closing ends ShowDialog and lets Execute return.
                window.Close();
            };

            logger.Debug($"Showing Revit thread dialog");

            //Use our custom waiting window to block Revit's main thread
            //To not give the perception that Revit has locked up
            window.ShowDialog();

            logger.Debug($"Revit thread dialog closed");
        }

        /// <summary>
        /// Runs on the dialog thread. The project adapter lives only until the dialog closes;
        /// revitThreadDispatcher is the way back to Revit's main thread.
        /// </summary>
        private bool? ShowSystemSelectorDialog(IntPtr ownerWindowHandle, Document document, System.Windows.Threading.Dispatcher revitThreadDispatcher)
        {
            using (var projectAdapter = this.projectAdapterFactory.CreateProjectAdapter(document))
            {
                // Created here because WPF objects belong to the thread that creates them.
                var window = this.windowFactory.Create();

                //Using Dispatcher to run command ensures we are on the right thread, it also helps
                //prevent time out issues with the Revit api.
                using var viewModel = this.viewModelFactory.CreateViewModel(window.GetHandle(), projectAdapter, revitThreadDispatcher);

                window.DataContext = viewModel;
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                //this is important!
                window.SetOwnerWindow(ownerWindowHandle);

                this.logger.Information($"Showing System Selector dialog");

                // Blocks this thread until the dialog closes, while Revit's thread keeps pumping
                // the waiting window's loop.
                var result = window.ShowDialog();

                this.logger.Information("System Selector dialog closed - Result: {DialogResult}", result);

                return result;
            }
        }
    }
}

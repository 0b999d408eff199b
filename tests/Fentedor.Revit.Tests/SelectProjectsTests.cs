/*
 * Drives the Select tab's view model through its first activation and a cancelled reload.
 * Activating while signed out calls the sign-in service once, whose ShowDialog signs in
 * synchronously on the real context. The projects then load in the background, and Wait spins
 * until the load status leaves Busy. The window, project and project-details dependencies are
 * small local classes that report no types or throw NotSupportedException, so any path that
 * reaches them fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Autofac;
using Fentedor.Revit.SystemSelectors;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Threading;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The Select tab's view model as the window joins it, over the real Select context and
    /// client; the window, the sign-in dialog and the Revit project stand outside it here.
    /// </summary>
    public class SelectProjectsTests
    {
        [Fact]
        public async Task SignedOutTabAsksToSignInThenListsTheUsersProjectsAndAReloadCanBeCancelled()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var selectContext = new FentedorSelectContext(container.Resolve<ISelectApiClient>(), TestEnvironment.Logger);
                var signIn = new SignInService(selectContext);
                // Dispatcher.CurrentDispatcher is the test thread's own dispatcher.
                var viewModel = new FentedorSelectViewModel(new WindowContext(), selectContext, signIn, Dispatcher.CurrentDispatcher,
                    new NoProject(), new NoProjectDetails(), container.Resolve<IErrorDialogService>(), container.Resolve<ISelectUriFactory>(), TestEnvironment.Logger);

                viewModel.Activate();
                Assert.Equal(1, signIn.Shown);
                Wait(viewModel);
                Assert.Equal(AsyncStatus.Default, viewModel.ProjectsLoadStatus);
                // Only the ids are compared, after sorting, so the order the server returns the
                // projects in does not matter.
                Assert.Equal(new[] { 17, 18 }, viewModel.Projects.Select(x => x.Id).OrderBy(x => x));

                viewModel.ReloadProjectsCommand.Execute(null);
                // Cancel is available while the reload is still running, and cancelling leaves the
                // status Cancelled rather than Default.
                Assert.True(viewModel.CancelLoadingProjectsCommand.CanExecute(null));
                viewModel.CancelLoadingProjectsCommand.Execute(null);
                Wait(viewModel);
                Assert.Equal(AsyncStatus.Cancelled, viewModel.ProjectsLoadStatus);
            }
        }

        private static void Wait(FentedorSelectViewModel viewModel)
        {
            // SpinUntil returns false after 30 seconds without throwing, so a load still Busy then
            // fails the next status assertion instead of hanging the test.
            SpinWait.SpinUntil(() => viewModel.ProjectsLoadStatus != AsyncStatus.Busy, TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// Signs in as the login window would, when the tab asks for it.
        /// </summary>
        private class SignInService : IFentedorSelectLoginWindowService
        {
            private readonly FentedorSelectContext context;

            public SignInService(FentedorSelectContext context) => this.context = context;

            public int Shown { get; private set; }

            public bool? ShowDialog(IntPtr ownerWindowHandle)
            {
                // Counts each showing, then signs in by blocking on LoginAsync, so the context is
                // already signed in when the dialog returns true.
                Shown++;
                context.LoginAsync("test.user@example.com", TestEnvironment.Secure("Fentedor-Test-1")).GetAwaiter().GetResult();
                return true;
            }
        }

        private class WindowContext : IFentedorSelectViewModelContext, IProjectDetailsViewModelContext
        {
            /// <summary>
            /// A zero handle, so the dialog is given no owner window.
            /// </summary>
            public IntPtr GetWindowHandle() => IntPtr.Zero;

            public Task<SystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default) => throw new NotSupportedException();

            public Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        }

        private class NoProject : ISystemSelectorProjectAdapter
        {
            /// <summary>
            /// Adding throws, and no system type names are reported.
            /// </summary>
            public Task AddToProjectAsync(ISystemModelData data, CancellationToken cancellationToken) => throw new NotSupportedException();

            public IEnumerable<string> GetSystemTypeNames() => Enumerable.Empty<string>();
        }

        private class NoProjectDetails : IProjectDetailsViewModelFactory
        {
            public IProjectDetailsViewModel CreateViewModel(int projectId, IProjectDetailsViewModelContext context, Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter) => throw new NotSupportedException();
        }
    }
}

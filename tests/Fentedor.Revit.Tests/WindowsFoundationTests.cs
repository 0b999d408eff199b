/*
 * Tests the window foundation classes. ErrorDisplayInfoHelper must use a provider only for that
 * provider's exception type. LoadableViewModel must move through its load statuses on success,
 * failure, cancellation and reload. A small subclass counts LoadAsync calls and records the
 * refresh flag it is given.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Fentedor.Revit.SystemSelectors;
using System.Threading;
using System.Threading.Tasks;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class WindowsFoundationTests
    {
        [Fact]
        public void ErrorDisplayInfoHelperUsesTheProviderForItsExceptionTypeOnly()
        {
            var helper = new ErrorDisplayInfoHelper(new IErrorDisplayInfoProvider[] { new InvalidStructureErrorDisplayInfoProvider() });
            // One compound structure error at layer index 0 is enough for the provider to build
            // its display info.
            var invalid = new InvalidStructureException(new Dictionary<int, CompoundStructureError> { { 0, CompoundStructureError.ShellLayerOutOfRange } }, new Dictionary<int, int>());

            Assert.True(helper.TryGetDisplayInfo(invalid, out IErrorDisplayInfo info));
            Assert.Equal("The structure is invalid.", info.Message);
            Assert.False(info.ShowExceptionDetails);

            // No provider handles InvalidOperationException, so the helper returns false and sets
            // info to null.
            Assert.False(helper.TryGetDisplayInfo(new InvalidOperationException(), out info));
            Assert.Null(info);
        }

        [Fact]
        public void ActivationLoadsOnceAndEndsInDefault()
        {
            var viewModel = new TestLoadableViewModel(_ => Task.CompletedTask);

            viewModel.Activate();
            viewModel.Deactivate();
            // Activating again after Deactivate does not start a second load; LoadCount stays at
            // 1.
            viewModel.Activate();

            Assert.Equal(AsyncStatus.Default, viewModel.LoadStatus);
            Assert.Equal(1, viewModel.LoadCount);
        }

        [Fact]
        public void FailedLoadEndsInErrorAndReloadCommandLoadsAgain()
        {
            bool fail = true;
            // The lambda throws synchronously instead of returning a faulted task, and Load still
            // ends in Error rather than letting the exception escape.
            var viewModel = new TestLoadableViewModel(_ => fail ? throw new InvalidOperationException("Load failed") : Task.CompletedTask);

            viewModel.Load();
            Assert.Equal(AsyncStatus.Error, viewModel.LoadStatus);

            fail = false;
            // In the Error state the reload command can run; it calls LoadAsync again with refresh
            // set to true.
            Assert.True(viewModel.ReloadCommand.CanExecute(null));
            viewModel.ReloadCommand.Execute(null);

            Assert.Equal(AsyncStatus.Default, viewModel.LoadStatus);
            Assert.Equal(2, viewModel.LoadCount);
            Assert.True(viewModel.LastRefresh);
        }

        [Fact]
        public void CancelledLoadEndsInCancelled()
        {
            // The task is already cancelled, so the load ends in Cancelled rather than Error.
            var viewModel = new TestLoadableViewModel(_ => Task.FromCanceled(new CancellationToken(true)));

            viewModel.Load();

            Assert.Equal(AsyncStatus.Cancelled, viewModel.LoadStatus);
        }

        private class TestLoadableViewModel : LoadableViewModel
        {
            private readonly Func<CancellationToken, Task> load;

            public TestLoadableViewModel(Func<CancellationToken, Task> load)
                : base(Serilog.Core.Logger.None)
            {
                this.load = load;
            }

            public int LoadCount { get; private set; }

            public bool LastRefresh { get; private set; }

            /// <summary>
            /// Each call counts itself and records the refresh flag before running the delegate, so
            /// the tests can check both how often and how loading was started.
            /// </summary>
            protected override Task LoadAsync(bool refresh, CancellationToken cancellationToken)
            {
                LoadCount++;
                LastRefresh = refresh;
                return load(cancellationToken);
            }
        }
    }
}

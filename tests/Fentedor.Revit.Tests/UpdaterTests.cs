/*
 * Runs the updater's check three times against one manifest file on disk. Between runs it rewrites
 * the file so the manifest moves from an optional update, to a required one, to none. The original
 * text is put back at the end. Each run resolves a fresh view model from a new container and waits
 * for it to leave the in-progress state.
 */
using System;
using System.IO;
using System.Threading;
using Autofac;
using Fentedor.Revit.Updater.ViewModels;
using Fentedor.Revit.Updater.ViewModels.Factories;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The update check as the updater window runs it (its view model, made by its factory), against
    /// the manifest the web services replacement serves; the add-in is built as version 1.0.0.0.
    /// </summary>
    public class UpdaterTests
    {
        [Fact]
        public void ManifestOffersANewerVersionRequiresAHigherApiVersionAndNothingForTheSameVersion()
        {
            var manifest = Path.Combine(TestEnvironment.DataFolder, "calculate", "RevitAddIn.manifest");
            // The original text is kept so the finally block can restore the manifest even when an
            // assertion fails; later checks reading the same data folder would otherwise see the
            // altered file.
            var original = File.ReadAllText(manifest);
            try
            {
                var available = Check(UpdateCheckMode.Manual);
                Assert.Equal(UpdaterWindowState.Idle, available.State);
                Assert.Equal("An update is available", available.StatusMessage);
                Assert.True(available.DownloadCommand.CanExecute(null));

                // Each rewrite starts from the original text, not from the previous rewrite, so
                // only one attribute differs from the served manifest at a time: here the API
                // version goes from 2 to 3 while the offered version stays 1.1.0.0.
                File.WriteAllText(manifest, original.Replace("ApiVersion=\"2\"", "ApiVersion=\"3\""));
                Assert.Equal("An update is required", Check(UpdateCheckMode.Manual).StatusMessage);

                File.WriteAllText(manifest, original.Replace("Version=\"1.1.0.0\"", "Version=\"1.0.0.0\""));
                var none = Check(UpdateCheckMode.Automatic);
                Assert.Equal(UpdaterWindowState.Completed, none.State);
                Assert.Equal("No updates are available", none.StatusMessage);
                Assert.False(none.DownloadCommand.CanExecute(null));
            }
            finally
            {
                File.WriteAllText(manifest, original);
            }
        }

        private static UpdaterWindowViewModel Check(UpdateCheckMode mode)
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var viewModel = container.Resolve<IUpdaterWindowViewModelFactory>().CreateViewModel(mode);
                viewModel.Activate();
                // SpinUntil polls until the state leaves InProgress or 30 seconds pass, and does
                // not throw on timeout, so a check that never finishes shows up as a failed
                // assertion on State.
                SpinWait.SpinUntil(() => viewModel.State != UpdaterWindowState.InProgress, TimeSpan.FromSeconds(30));
                return viewModel;
            }
        }
    }
}

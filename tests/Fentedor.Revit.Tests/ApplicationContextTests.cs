/*
 * Checks the paths an application context gets from its factory and the product details the about
 * window reads from the add-in assembly. The test works out the expected data folders the same way
 * the context is described to choose them. That way the assertions hold whether or not the build
 * output sits under Program Files.
 */
using System;
using System.IO;
using Fentedor.Revit.Context;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.UI;
using Fentedor.Revit.Windows;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class ApplicationContextTests
    {
        /// <summary>
        /// The context App makes: its config file beside the assembly, its data folders under the
        /// user's and the machine's application data when installed under Program Files (Mono
        /// reports no Program Files folder, so there every folder counts as installed), else
        /// beside the assembly.
        /// </summary>
        [Fact]
        public void ContextTakesTheConfigFileBesideTheAssemblyAndTheDataFoldersItsLocationCalls()
        {
            var factory = new ApplicationContextFactory();
            var assembly = typeof(App).Assembly;
            var directory = Path.GetDirectoryName(assembly.Location);
            var appDataPath = Path.Combine("Fentedor", "System Selectors for Revit");

            var context = factory.CreateApplicationContext("Fentedor System Selectors", "Add-In", assembly, appDataPath, o => o
                .WithConfigFileName("Fentedor.Revit.dll.config")
                .WithPrivateAppDataPath("AppData"));

            Assert.Equal(Path.Combine(directory, "Fentedor.Revit.dll.config"), context.ConfigFileName);
            // The prefix comparison ignores case. For example, with the assembly in a build folder
            // outside Program Files, the local folder is that folder plus AppData/Local and the
            // common one is that folder plus AppData/Common.
            var installed = directory.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), StringComparison.OrdinalIgnoreCase);
            Assert.Equal(installed ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appDataPath) : Path.Combine(directory, "AppData", "Local"), context.LocalAppDataDirectory);
            Assert.Equal(installed ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), appDataPath) : Path.Combine(directory, "AppData", "Common"), context.CommonAppDataDirectory);

            // Without WithConfigFileName, the config file defaults to the assembly's full path
            // with ".config" appended.
            Assert.Equal(assembly.Location + ".config", factory.CreateApplicationContext("Fentedor System Selectors", "Add-In", assembly, appDataPath, o => o.WithPrivateAppDataPath("AppData")).ConfigFileName);
            // A blank first name is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => factory.CreateApplicationContext(" ", "Add-In", assembly, appDataPath, o => o.WithPrivateAppDataPath("AppData")));
        }

        [Fact]
        public void AboutWindowShowsTheProductCompanyAndVersionOfTheAddIn()
        {
            var about = new AboutWindowViewModel(new AboutInfo(typeof(App).Assembly)).AboutInfo;

            Assert.Equal("Fentedor System Selectors for Revit", about.ProductName);
            Assert.Equal("Fentedor", about.CompanyName);
            // Version equality compares all four parts, so a version with unset build and revision
            // parts would not equal 1.0.0.0.
            Assert.Equal(new Version(1, 0, 0, 0), about.Version);
        }
    }
}

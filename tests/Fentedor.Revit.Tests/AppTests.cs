/*
 * Runs the add-in's start-up file logging and its shutdown against a container built by the test
 * environment, then checks the log file and the container's disposal. The App object is created
 * without running its constructor. Its private fields are filled by reflection, and its private
 * logging setup is invoked before OnShutdown is called.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Autofac;
using Fentedor.Revit.Context;
using Fentedor.Revit.Logging;
using Fentedor.Revit.UI;
using Serilog;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// App's constructor builds its container from the module, so the App here is made without it
    /// and given TestEnvironment's container; its own start-up and shutdown code then runs as Revit
    /// would call it.
    /// </summary>
    public class AppTests
    {
        [Fact]
        public void StartupLogsToTheFileTheConfigAsksForAndShutdownFlushesAndDisposes()
        {
            var configFile = TestEnvironment.WriteConfigFile();
            var config = XDocument.Load(configFile);
            // Logging is switched on at debug level so that the Debug call below reaches the file;
            // a higher level would make the first Contains assertion fail.
            config.Root.Element("Fentedor.Logging").SetAttributeValue("Enabled", "true");
            config.Root.Element("Fentedor.Logging").SetAttributeValue("LogLevel", "debug");
            config.Save(configFile);
            var dataFolder = TestEnvironment.NewFolder();
            var container = TestEnvironment.CreateBuilder(dataFolder, configFile).Build();

            var app = (App)FormatterServices.GetUninitializedObject(typeof(App));
            Set(app, "container", container);
            Set(app, "logger", container.Resolve<ILogger>());
            Set(app, "applicationContext", container.Resolve<IApplicationContext>());
            using (var scope = container.BeginLifetimeScope())
            {
                // The scope is disposed right after the setup, so the later log writes show that
                // the file logging outlives it. Invoke wraps any exception the method throws in a
                // TargetInvocationException.
                typeof(App).GetMethod("ConfigureFileLogging", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new object[] { scope });
            }

            container.Resolve<ILogger>().Debug("Debug message from the add-in");
            var result = app.OnShutdown(new UIControlledApplication(new ControlledApplication(Path.Combine(dataFolder, "journal.txt"))));

            Assert.Equal(Result.Succeeded, result);
            // Single throws unless exactly one log file matches the pattern.
            var logFile = Directory.GetFiles(Path.Combine(dataFolder, "Logs"), "Fentedor-Revit-Tools-*.log").Single();
            var log = File.ReadAllText(logFile);
            Assert.Contains("Debug message from the add-in", log);
            Assert.Contains("Fentedor System Selectors Add-In shutdown complete", log);
            // Resolving from the container after OnShutdown throws, which shows that shutdown
            // disposed it.
            Assert.Throws<System.ObjectDisposedException>(() => container.Resolve<ILogService>());
        }

        private static void Set(App app, string field, object value)
        {
            // If App has no non-public instance field of that name, GetField returns null and this
            // line throws NullReferenceException.
            typeof(App).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app, value);
        }
    }
}

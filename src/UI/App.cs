/*
 * Loads the add-in into Revit by building an Autofac container, hooking assembly resolution to it,
 * and adding two ribbon buttons at startup. Command classes that Revit creates on its own reach
 * the container through the static Current instance and Execute, which runs each command
 * implementation in its own lifetime scope and turns exceptions into a logged error and a dialog.
 * At shutdown the container is disposed, and the log service is disposed last so the final
 * messages can still be written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Fentedor.Revit.DB;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Context;
using Fentedor.Revit.Extensions;
using Fentedor.Revit.Logging;
using Fentedor.Revit.Logging.Configuration;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Services;
using Fentedor.Revit.UI.Commands;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Media;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autofac;
using Serilog;
using Serilog.Events;

namespace Fentedor.Revit.UI
{
	[Regeneration(RegenerationOption.Manual)]
	internal class App : IExternalApplication
	{
		/// <summary>
		/// Set in the constructor so that command classes, which Revit instantiates separately, can
		/// route into this instance's container.
		/// </summary>
		public static App Current { get; private set; }

		private readonly IContainer container;
		private readonly ILogger logger;
		private readonly IApplicationContext applicationContext;
		/// <summary>
		/// Resolved lazily on the first assembly resolve request, not in the constructor.
		/// </summary>
		private IAssemblyResolver assemblyResolver;

		public App()
		{
			Current = this;

			// The application context is registered per lifetime scope, so command scopes and the
			// root container each build their own instance.
			var builder = new ContainerBuilder();
			builder
				.Register(CreateApplicationContext)
				.AsImplementedInterfaces()
				.InstancePerLifetimeScope();
			builder.AddFentedorRevitModule();

			container = builder.Build();

			// The handler is added only after the container exists, because ResolveAssembly needs
			// the container to obtain its resolver.
			AppDomain.CurrentDomain.InsertAssemblyResolveEventHandler(ResolveAssembly);

			logger = container.Resolve<ILogger>().ForContextEx<App>();
			applicationContext = container.Resolve<IApplicationContext>();
		}

		private ApplicationContext CreateApplicationContext(IComponentContext context)
		{
			return context
				.Resolve<IApplicationContextFactory>()
				.CreateApplicationContext(
					"Fentedor System Selectors",
					"Add-In",
					Assembly.GetExecutingAssembly(),
					Path.Combine("Fentedor", "System Selectors for Revit"),
					o => o
						.WithConfigFileName("Fentedor.Revit.dll.config")
						.WithPrivateAppDataPath("AppData"));
		}

		/// <summary>
		/// Returns null when there is no container yet or when resolution throws, so a failed
		/// lookup falls back to the runtime's normal failure and no exception escapes from the
		/// event.
		/// </summary>
		private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			try
			{
				if (assemblyResolver == null)
				{
					if (container == null)
					{
						return null;
					}

					assemblyResolver = container.Resolve<IAssemblyResolver>();
				}

				return assemblyResolver.Resolve(args.Name);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Even when setup throws, the method still returns Succeeded, and the failure is reported
		/// only through the log and an error dialog.
		/// </summary>
		public Result OnStartup(UIControlledApplication application)
		{
			using (var scope = container.BeginLifetimeScope())
			{
				try
				{
					// File logging is configured before anything else is logged, so the startup
					// line can reach the file.
					ConfigureFileLogging(scope);
					LogStartup(application);

					logger.Debug("Setting up Ribbon");
					var ribbon = application.CreateRibbonPanel("Fentedor");
					ribbon.Title = "Fentedor";

					var resourceImageService = scope.Resolve<IResourceImageService>();

					// Both buttons use the same icon, loaded at 16 px for the small image, 32 px
					// for the large image and at default size for the tooltip.
					var systemSelectorButton = ribbon.AddButton<SystemSelectorCommand>("System" + Environment.NewLine + "Selector", "Find the Fentedor wall types to suit your project needs and insert them into your project for use in your design");
					var largeImageUri = resourceImageService.GetResourceImageUri("Fentedor.Revit", "/Images/Fentedor-Icon.png");
					systemSelectorButton.Image = resourceImageService.LoadResourceImage(largeImageUri, 16, 16);
					systemSelectorButton.LargeImage = resourceImageService.LoadResourceImage(largeImageUri, 32, 32);
					systemSelectorButton.ToolTipImage = resourceImageService.LoadResourceImage(largeImageUri);

					var heightCheckButton = ribbon.AddButton<WallHeightCheckCommand>("Height" + Environment.NewLine + "Check", "Check to ensure Fentedor wall systems used in this model do not exceed their maximum allowable heights");
					heightCheckButton.Image = resourceImageService.LoadResourceImage(largeImageUri, 16, 16);
					heightCheckButton.LargeImage = resourceImageService.LoadResourceImage(largeImageUri, 32, 32);
					heightCheckButton.ToolTipImage = resourceImageService.LoadResourceImage(largeImageUri);

					logger.Information("{ApplicationName:l} startup complete", applicationContext.GetApplicationNameAndTypeName());

					return Result.Succeeded;
				}
				catch (Exception ex)
				{
					logger.Error(ex, "Exception during startup");
					scope.Resolve<IErrorDialogService>().ShowErrorDialog(
						$"{applicationContext.GetApplicationNameAndTypeName()} failed to start",
						$"An error occurred during startup and the {applicationContext.GetApplicationNameAndTypeName()} has not been loaded properly.",
						ex);
					return Result.Succeeded;
				}
			}
		}

		private void ConfigureFileLogging(IComponentContext context)
		{
			var logConfiguration = context.Resolve<IFileLoggingConfiguration>();

			if (logConfiguration.Enabled)
			{
				LogEventLevel level;
				// Parsing ignores case, so "debug" gives Debug. A blank setting falls back to
				// Information without a warning, while an unrecognised value such as "loud" logs a
				// warning and also falls back to Information.
				if (!Enum.TryParse(logConfiguration.LogLevel, true, out level))
				{
					if (!logConfiguration.LogLevel.IsNullOrWhiteSpace())
					{
						logger.Warning("Failed to parse configured log event level {Level}", logConfiguration.LogLevel);
					}
					level = LogEventLevel.Information;
				}

				var logService = context.Resolve<ILogService>();
				logService.EnableFileLogging("Fentedor-Revit-Tools", level, logConfiguration.RetainedFileCount);
			}
		}

		private void LogStartup(UIControlledApplication application)
		{
			var revitVersion = GetRevitBuild();

			logger.Information(
				"{ApplicationName:l} starting up - Version: {Version:l}, Revit Build: {RevitBuild:l}, Location: {AssemblyLocation}, Journal File: {JournalFile}",
				applicationContext.GetApplicationNameAndTypeName(),
				applicationContext.MainAssembly.GetName().Version,
				revitVersion,
				applicationContext.MainAssembly.Location,
				application.ControlledApplication.RecordingJournalFilename);
		}

		/// <summary>
		/// Reads the file version of the host process's main module and formats it as
		/// major.minor.build.private, followed by " / " and the product version. The process handle
		/// is disposed afterwards.
		/// </summary>
		private string GetRevitBuild()
		{
			using (var process = Process.GetCurrentProcess())
			{
				var versionInfo = process.MainModule.FileVersionInfo;
				return $"{versionInfo.FileMajorPart}.{versionInfo.FileMinorPart}.{versionInfo.FileBuildPart}.{versionInfo.FilePrivatePart} / {versionInfo.ProductVersion}";
			}
		}

		/// <summary>
		/// Each call gets a new child scope, so the command implementation and its dependencies are
		/// disposed when the command returns. An exception is logged and shown in a dialog, the
		/// method returns Failed, and message is left unchanged.
		/// </summary>
		public Result Execute<TCommandImpl>(ExternalCommandData commandData, ref string message, ElementSet elements) where TCommandImpl : IExternalCommandImpl
		{
			using (var scope = container.BeginLifetimeScope())
			{
				try
				{
					var impl = scope.Resolve<TCommandImpl>();
					logger.Information("Executing command - Type: {CommandType:l}", typeof(TCommandImpl).Name);
					var result = impl.Execute(commandData, ref message, elements);
					logger.Information("Returning to Revit - Command Result: {CommandResult}", result);
					return result;
				}
				catch (Exception ex)
				{
					logger.Error(ex, "Error executing command");
					scope.Resolve<IErrorDialogService>().ShowErrorDialog(
						"The command encountered an error",
						"An unexpected error has occurred and the command could not be completed.",
						ex);
					return Result.Failed;
				}
			}
		}

		public Result OnShutdown(UIControlledApplication application)
		{
			logger.Information("{ApplicationName:l} shutting down", applicationContext.GetApplicationNameAndTypeName());

			// The log service is resolved before the container is disposed so that it can be
			// disposed after the final log line is written.
			var logService = container?.Resolve<LogService>();

			if (container != null)
			{
				// The dialog service is resolved ahead of Dispose because it cannot be resolved
				// from the container once disposal has started.
				var errorDialogService = container.Resolve<IErrorDialogService>();
				try
				{
					container.Dispose();
				}
				catch (Exception ex)
				{
					logger.Error(ex, "Exception during shutdown");
					errorDialogService.ShowErrorDialog(
						$"{applicationContext.GetApplicationNameAndTypeName()} did not shutdown properly",
						$"An error occurred during shutdown and the {applicationContext.GetApplicationNameAndTypeName()} may not have shutdown properly.",
						ex);
					// On this path the log service is not disposed.
					return Result.Failed;
				}
			}

			logger.Information("{ApplicationName:l} shutdown complete", applicationContext.GetApplicationNameAndTypeName());

			logService?.Dispose();

			return Result.Succeeded;
		}
	}
}

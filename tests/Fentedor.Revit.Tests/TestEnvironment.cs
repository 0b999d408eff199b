/*
 * Sets up what every test shares, held in static state: a local server started lazily on first use
 * over a private copy of its data, config files rewritten to point at it, and the container
 * registrations. Reading Server or DataFolder starts the server. WriteConfigFile reads the
 * server's BaseUri, and CreateBuilder calls WriteConfigFile when no config file is given, so
 * building a default container starts the server too. NewFolder gives each caller a fresh
 * temporary folder, which keeps the config files, app data and exported files of separate tests
 * apart.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Autofac;
using Fentedor.Revit.Composition.Autofac;
using Fentedor.Revit.Configuration;
using Fentedor.Revit.Context;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Logging;
using Fentedor.Revit.Logging.Configuration;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Data.ceilingattenuationclass;
using Fentedor.Revit.SystemSelectors.Data.ceilingunderjoist;
using Fentedor.Revit.SystemSelectors.Data.Factories;
using Fentedor.Revit.SystemSelectors.Factories;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.UI;
using Fentedor.Revit.UI.Commands;
using Fentedor.Revit.Updater.Context;
using Fentedor.Revit.Updater.ViewModels.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Context;
using Fentedor.Revit.Web.Context.Factories;
using Fentedor.Revit.Web.Deserializers;
using Fentedor.Revit.Web.Factories;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Web.Select.Factories;
using Fentedor.Revit.Windows.Context;
using Fentedor.Revit.Windows.Dialogs;
using Serilog;
using Serilog.Core;
using WebServices;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// What the tests share: the web services replacement on a free 127.0.0.1 port, serving a copy
    /// of its data folder; a copy of the add-in's config file whose URLs name that port; and the
    /// container the tests resolve from.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// Lazy defers StartServer to the first read of Server and, in its default thread-safe
        /// mode, runs it only once even when several tests read it together.
        /// </summary>
        private static readonly Lazy<StandInServer> server = new Lazy<StandInServer>(StartServer);

        public static StandInServer Server => server.Value;

        /// <summary>
        /// Initialized after server in textual order, but before StartServer can run, since the
        /// Lazy only holds the delegate; the folder stays empty until the server starts.
        /// </summary>
        private static readonly string dataFolder = NewFolder();

        /// <summary>
        /// The server's copy of its data folder, filled when the server starts.
        /// </summary>
        public static string DataFolder => Server != null ? dataFolder : null;

        /// <summary>
        /// No sinks are configured, so events logged through this logger are dropped.
        /// </summary>
        public static ILogger Logger { get; } = new LoggerConfiguration().CreateLogger();

        /// <summary>
        /// Each call makes a new folder under the temp path, named by a 32-digit hex GUID; nothing
        /// here deletes it.
        /// </summary>
        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "Fentedor.Revit.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A copy of the shipped Fentedor.Revit.dll.config with every URL pointed at the server
        /// (the shared one unless another is given).
        /// </summary>
        public static string WriteConfigFile(StandInServer target = null)
        {
            // With no target this reads the shared Server and so starts it.
            var baseUri = (target ?? Server).BaseUri;
            // The shipped config is read from the test run's base directory.
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fentedor.Revit.dll.config"));
            // Element returns null when the config has no Fentedor.Revit section, and the next
            // line then throws.
            var section = config.Root.Element("Fentedor.Revit");
            section.SetAttributeValue("BaseUrl", baseUri.AbsoluteUri);
            section.SetAttributeValue("CalculateUrl", "calculate/");
            section.SetAttributeValue("StorageUrl", new Uri(baseUri, "calculate/XML/Systems/").AbsoluteUri);
            // Saved under a new folder on each call, so two containers never share a config file.
            var path = Path.Combine(NewFolder(), "Fentedor.Revit.dll.config");
            config.Save(path);
            return path;
        }

        /// <summary>
        /// The one copy of FentedorRevitModule's registrations that the tests use, written as the
        /// module writes them, with the application context App registers over appDataFolder and
        /// configFile (new ones by default). The module itself cannot load under Mono for want of
        /// WPF: its Load method names the windows and views, so these are the registrations of
        /// the parts that run without it.
        /// </summary>
        public static ContainerBuilder CreateBuilder(string appDataFolder = null, string configFile = null)
        {
            // A new folder on each default call, so containers built without arguments share no
            // app data; appDataFolder fills all three folder arguments of the context.
            appDataFolder = appDataFolder ?? NewFolder();
            var context = new ApplicationContext("Fentedor System Selectors", "Add-In", typeof(App).Assembly, appDataFolder, configFile ?? WriteConfigFile(), appDataFolder, appDataFolder);
            var builder = new ContainerBuilder();
            // Every resolve of the context's interfaces gets this one instance.
            builder.RegisterInstance(context).AsImplementedInterfaces();
            // Open generic factories, closed over whatever type arguments a resolve asks for, with
            // one, two or three type parameters.
            builder.RegisterGeneric(typeof(Factory<>)).AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(Factory<,>)).AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(Factory<,,>)).AsImplementedInterfaces();
            builder.RegisterType<Resolver>().AsImplementedInterfaces();
            builder.RegisterType<ConfigurationAdapter>();
            builder.RegisterType<ConfigurationService>().AsImplementedInterfaces();
            // Opens the config file the context names, so the URLs WriteConfigFile wrote reach the
            // Fentedor.Revit section registered below.
            builder.Register<IConfiguration>((IComponentContext c) => c.Resolve<IConfigurationService>().OpenConfiguration(c.Resolve<IApplicationContext>().ConfigFileName));
            builder.Register<FileLoggingConfigurationSection>((IComponentContext c) => c.Resolve<IConfiguration>().GetSection<FileLoggingConfigurationSection>("Fentedor.Logging", () => new FileLoggingConfigurationSection())).AsImplementedInterfaces();
            // One log service per container, which ExternallyOwned keeps the container from
            // disposing; the logger registration below, also externally owned, asks it for a
            // logger on each resolve.
            builder.RegisterType<LogService>().AsSelf().AsImplementedInterfaces().SingleInstance().ExternallyOwned();
            builder.Register<Logger>((IComponentContext c) => c.Resolve<ILogService>().GetLogger()).AsSelf().AsImplementedInterfaces().ExternallyOwned();
            builder.Register<WindowsApplicationContext>((IComponentContext c) => new WindowsApplicationContext("Fentedor System Selectors")).AsImplementedInterfaces();
            builder.RegisterType<TaskDialogService>().AsImplementedInterfaces();
            builder.RegisterType<ErrorDialogService>().AsImplementedInterfaces();
            builder.Register<FentedorRevitConfigurationSection>((IComponentContext c) => c.Resolve<IConfiguration>().GetSection<FentedorRevitConfigurationSection>("Fentedor.Revit", () => new FentedorRevitConfigurationSection())).AsImplementedInterfaces();
            builder.RegisterType<FentedorUriFactory>().AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(DefaultFentedorSystemDeserializer<>)).AsImplementedInterfaces();
            builder.RegisterType<SystemDetailsDeserializer>().AsImplementedInterfaces();
            builder.RegisterType<FentedorApiClientFactory>().AsImplementedInterfaces();
            // One API client per lifetime scope, so the components of one scope share it and a new
            // container makes another. It caches under LocalAppDataDirectory/cache, checks
            // modified dates and is allowed to fetch.
            builder.Register<FentedorApiClient>((IComponentContext c) => c.Resolve<IFentedorApiClientFactory>().CreateClient(new FentedorApiClientOptions().WithCache(Path.Combine(c.Resolve<IApplicationContext>().LocalAppDataDirectory, "cache")).WithModifiedDateCheck(true).AllowFetch(true))).AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<SelectUriFactory>().AsImplementedInterfaces();
            builder.RegisterType<SelectApiClientFactory>().AsImplementedInterfaces();
            // Also one per lifetime scope, so tests that resolve from the container itself share
            // the root scope's instance.
            builder.Register<SelectApiClient>((IComponentContext c) => c.Resolve<ISelectApiClientFactory>().CreateClient()).AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<WebManifestContextFactory>().AsImplementedInterfaces();
            builder.Register<WebManifestContext>((IComponentContext c) => c.Resolve<IWebManifestContextFactory>().CreateWebManifestContext()).AsImplementedInterfaces();
            // One updater context per lifetime scope as well.
            builder.RegisterType<UpdaterContext>().AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<UpdaterWindowViewModelFactory>().AsImplementedInterfaces();
            // The parsers and each system family's data and metadata transformers, each registered
            // under its interfaces only.
            builder.RegisterType<FieldMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<FireResistanceLevelParser>().AsImplementedInterfaces();
            builder.RegisterType<FentedorSystemLayerParser>().AsImplementedInterfaces();
            builder.RegisterType<StudSpecParser>().AsImplementedInterfaces();
            builder.RegisterType<InternalSteelStudWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<InternalSteelStudWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryFireResistanceLevelParser>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ExternalSteelWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ExternalSteelWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ExternalStructuralWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ExternalStructuralWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ShaftWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ShaftWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderSlabSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderSlabSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderJoistSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderJoistSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderRoofSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingUnderRoofSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingAttenuationClassSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<CeilingAttenuationClassSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalSteelStudCeilingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalSteelStudCeilingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalShaftWallSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalShaftWallSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<InternalSteelStudWallFramingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<InternalSteelStudWallFramingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithStudsDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithStudsMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithFurringChannelsDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithFurringChannelsMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<MasonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ShaftWallFramingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<ShaftWallFramingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<SuspendedCeilingFramingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<SuspendedCeilingFramingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<SuspendedCeilingFramingSystemWithTopCrossRailDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<SuspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalSteelStudCeilingFramingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalSteelStudCeilingFramingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalShaftWallFramingSystemDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<HorizontalShaftWallFramingSystemMetaDataTransformer>().AsImplementedInterfaces();
            builder.RegisterType<FentedorFramingSystemFactory>().AsImplementedInterfaces();
            builder.RegisterType<FentedorFramingSystemTypeInfoFactory>().AsImplementedInterfaces();
            builder.RegisterType<CompositionDataHelper>().AsImplementedInterfaces();
            builder.RegisterType<UnitConversionService>().AsImplementedInterfaces();
            builder.RegisterType<ParameterInfoService>().AsImplementedInterfaces();
            // The factory RevitProjectAdapterTests resolves as
            // ISystemSelectorProjectAdapterFactory.
            builder.RegisterType<SystemSelectorProjectAdapterFactory>().AsImplementedInterfaces();
            // Commands and proxies are registered as their own types only, so tests must resolve
            // the concrete command classes, as PurgeTests does.
            builder.RegisterType<PurgeCommandImpl>();
            builder.RegisterType<ExportMaterialsCommandImpl>();
            // Resolved through its interfaces; PurgeTests builds a DocumentPurger directly
            // instead.
            builder.RegisterType<DocumentPurger>().AsImplementedInterfaces();
            builder.RegisterType<DocumentProxy>();
            builder.RegisterType<WallTypeProxy>();
            builder.RegisterType<WallProxy>();
            builder.RegisterType<LevelProxy>();
            builder.RegisterType<WallHeightCheckCommandImpl>();
            return builder;
        }

        /// <summary>
        /// Builds the SecureString one character at a time from the text; an empty string gives an
        /// empty SecureString.
        /// </summary>
        public static SecureString Secure(string text)
        {
            var secure = new SecureString();
            text.ToList().ForEach(secure.AppendChar);
            return secure;
        }

        private static StandInServer StartServer()
        {
            // The shipped data is copied first, so changes tests make touch only the copy; this
            // runs once, since File.Copy throws on files already present.
            CopyFolder(StandInServer.DefaultDataFolder, dataFolder);
            // Port 0 lets the system choose a free port, which BaseUri then reports.
            var started = new StandInServer(dataFolder, 0);
            started.Start();
            return started;
        }

        private static void CopyFolder(string source, string target)
        {
            // Walks every file in every subfolder; empty folders are not recreated.
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // The relative path is the part of the file path after the source folder and one
                // separator. For example, source /data and file /data/calculate/a.json give
                // calculate/a.json, so source must not end in a separator.
                var copy = Path.Combine(target, file.Substring(source.Length + 1));
                // The subfolder is created before copying, since File.Copy does not create it.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }
    }
}

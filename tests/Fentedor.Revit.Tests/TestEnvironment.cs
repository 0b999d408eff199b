using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using Autofac;
using Fentedor.Revit.Composition.Autofac;
using Fentedor.Revit.Configuration;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Context.Factories;
using Fentedor.Revit.Web.Deserializers;
using Fentedor.Revit.Web.Factories;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Web.Select.Factories;
using Fentedor.Revit.Windows.Context;
using Fentedor.Revit.Windows.Dialogs;
using Serilog;
using WebServices;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// What the tests share: the web services replacement on a free 127.0.0.1 port, serving a copy
    /// of its data folder; a copy of the add-in's config file whose URLs name that port; and a
    /// container joined as FentedorRevitModule joins the parts that run under Mono (the module
    /// itself registers WPF windows, which Mono cannot load).
    /// </summary>
    internal static class TestEnvironment
    {
        private static readonly Lazy<StandInServer> server = new Lazy<StandInServer>(StartServer);

        public static StandInServer Server => server.Value;

        private static readonly string dataFolder = NewFolder();

        /// <summary>
        /// The server's copy of its data folder, filled when the server starts.
        /// </summary>
        public static string DataFolder => Server != null ? dataFolder : null;

        public static ILogger Logger { get; } = new LoggerConfiguration().CreateLogger();

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "Fentedor.Revit.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A copy of the shipped Fentedor.Revit.dll.config with every URL pointed at the server.
        /// </summary>
        public static string WriteConfigFile()
        {
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fentedor.Revit.dll.config"));
            var section = config.Root.Element("Fentedor.Revit");
            section.SetAttributeValue("BaseUrl", Server.BaseUri.AbsoluteUri);
            section.SetAttributeValue("CalculateUrl", "calculate/");
            section.SetAttributeValue("StorageUrl", new Uri(Server.BaseUri, "calculate/XML/Systems/").AbsoluteUri);
            var path = Path.Combine(NewFolder(), "Fentedor.Revit.dll.config");
            config.Save(path);
            return path;
        }

        /// <summary>
        /// The registrations of FentedorRevitModule for configuration, web clients, parsers and
        /// transformers, with the API client made as the module makes it (cache, modified-date
        /// check, fetch) over a cache folder of its own.
        /// </summary>
        public static ContainerBuilder CreateBuilder(string cacheFolder = null)
        {
            var configFile = WriteConfigFile();
            cacheFolder = cacheFolder ?? NewFolder();
            var builder = new ContainerBuilder();
            builder.RegisterInstance(Logger).As<ILogger>();
            builder.RegisterGeneric(typeof(Factory<>)).AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(Factory<,>)).AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(Factory<,,>)).AsImplementedInterfaces();
            builder.RegisterType<Resolver>().AsImplementedInterfaces();
            builder.RegisterType<ConfigurationAdapter>();
            builder.RegisterType<ConfigurationService>().AsImplementedInterfaces();
            builder.Register<IConfiguration>(c => c.Resolve<IConfigurationService>().OpenConfiguration(configFile));
            builder.Register(c => c.Resolve<IConfiguration>().GetSection<FentedorRevitConfigurationSection>("Fentedor.Revit", () => new FentedorRevitConfigurationSection())).AsImplementedInterfaces();
            builder.RegisterType<FentedorUriFactory>().AsImplementedInterfaces();
            builder.RegisterGeneric(typeof(DefaultFentedorSystemDeserializer<>)).AsImplementedInterfaces();
            builder.RegisterType<SystemDetailsDeserializer>().AsImplementedInterfaces();
            builder.RegisterType<FentedorApiClientFactory>().AsImplementedInterfaces();
            builder.Register(c => c.Resolve<IFentedorApiClientFactory>().CreateClient(new FentedorApiClientOptions().WithCache(cacheFolder).WithModifiedDateCheck(true).AllowFetch(true))).AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<SelectUriFactory>().AsImplementedInterfaces();
            builder.RegisterType<SelectApiClientFactory>().AsImplementedInterfaces();
            builder.Register(c => c.Resolve<ISelectApiClientFactory>().CreateClient()).AsImplementedInterfaces().InstancePerLifetimeScope();
            builder.RegisterType<WebManifestContextFactory>().AsImplementedInterfaces();
            builder.Register(c => c.Resolve<IWebManifestContextFactory>().CreateWebManifestContext()).AsImplementedInterfaces();
            RegisterDialogs(builder);
            builder.RegisterTypes(LoadableTypes()
                .Where(x => x.Namespace != null && (x.Namespace.StartsWith("Fentedor.Revit.SystemSelectors.Data") || x.Namespace == "Fentedor.Revit.SystemSelectors.Parsers"))
                .ToArray())
                .AsImplementedInterfaces();
            return builder;
        }

        /// <summary>
        /// The module's dialog services; they show nothing unless a path under test fails.
        /// </summary>
        public static void RegisterDialogs(ContainerBuilder builder)
        {
            builder.Register(c => new WindowsApplicationContext("Fentedor System Selectors")).AsImplementedInterfaces();
            builder.RegisterType<TaskDialogService>().AsImplementedInterfaces();
            builder.RegisterType<ErrorDialogService>().AsImplementedInterfaces();
        }

        public static SecureString Secure(string text)
        {
            var secure = new SecureString();
            text.ToList().ForEach(secure.AppendChar);
            return secure;
        }

        /// <summary>
        /// The main assembly's types that Mono can load: those built on WPF types are left out.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(FentedorSystemLayerParser).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(x => x != null);
            }
        }

        private static StandInServer StartServer()
        {
            CopyFolder(StandInServer.DefaultDataFolder, dataFolder);
            var started = new StandInServer(dataFolder, 0);
            started.Start();
            return started;
        }

        private static void CopyFolder(string source, string target)
        {
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }
    }
}

/*
 * Registers the Revit plugin's components with an Autofac container builder, so the rest of the
 * program gets its services, parsers, view models, views, windows and command implementations by
 * resolution rather than by construction. Configuration flows from the application context's
 * config file name to an IConfiguration, and from there to typed sections that fall back to
 * default objects and feed the log service and other consumers. Each system selector family is
 * wired as a data transformer, a metadata transformer and a keyed filter view and results view.
 * Its view model is built later by its own factory and exposed only as ISystemSelectorViewModel.
 * Registrations with no lifetime call give a new instance on every resolution, and only a few
 * components are shared, either as single instances or per lifetime scope.
 */
using System.IO;

using Autofac;

using Serilog;
using Serilog.Core;

using Fentedor.Revit.Composition.Autofac;
using Fentedor.Revit.Configuration;
using Fentedor.Revit.Context;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.IO;
using Fentedor.Revit.Logging;
using Fentedor.Revit.Logging.Configuration;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Services;
using Fentedor.Revit.SystemSelectors;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Data.ceilingattenuationclass;
using Fentedor.Revit.SystemSelectors.Data.ceilingunderjoist;
using Fentedor.Revit.SystemSelectors.Data.Factories;
using Fentedor.Revit.SystemSelectors.Factories;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories;
using Fentedor.Revit.SystemSelectors.Views;
using Fentedor.Revit.Tools;
using Fentedor.Revit.Tools.ViewModels;
using Fentedor.Revit.UI.Commands;
using Fentedor.Revit.Updater;
using Fentedor.Revit.Updater.Context;
using Fentedor.Revit.Updater.ViewModels.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Context;
using Fentedor.Revit.Web.Context.Factories;
using Fentedor.Revit.Web.Deserializers;
using Fentedor.Revit.Web.Factories;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Web.Select.Factories;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Composition;
using Fentedor.Revit.Windows.Composition.Autofac;
using Fentedor.Revit.Windows.Context;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Media;

namespace Fentedor.Revit.Composition {
  /// <summary>
  /// Autofac calls Load when this module is added to a container builder. Nothing here resolves
  /// anything, so the lambdas below run only later, when the built container or one of its scopes
  /// resolves their service.
  /// </summary>
  internal class FentedorRevitModule : Module {
    protected override void Load(ContainerBuilder builder) {
      base.Load(builder);
      // AsImplementedInterfaces exposes a type only through its interfaces and not as its concrete
      // class, so consumers must ask for an interface. Types registered below with no As call are
      // the reverse and can be resolved only by their concrete type.
      builder.RegisterType<ApplicationContextFactory>().AsImplementedInterfaces();
      // These are open generic registrations. Autofac closes Factory<>, Factory<,> and Factory<,,>
      // on demand for whatever type arguments a consumer asks for, so one line covers every closed
      // type of that arity.
      builder.RegisterGeneric(typeof(Factory<>)).AsImplementedInterfaces();
      builder.RegisterGeneric(typeof(Factory<,>)).AsImplementedInterfaces();
      builder.RegisterGeneric(typeof(Factory<,,>)).AsImplementedInterfaces();
      builder.RegisterType<Resolver>().AsImplementedInterfaces();
      builder.RegisterGeneric(typeof(Resolver<>)).AsImplementedInterfaces();
      builder.RegisterType<ResourceImageService>().AsImplementedInterfaces();
      // ConfigurationAdapter is registered as its concrete type only, unlike ConfigurationService
      // on the next line, which is reachable only through its interfaces.
      builder.RegisterType<ConfigurationAdapter>();
      builder.RegisterType<ConfigurationService>().AsImplementedInterfaces();
      // No lifetime is set, so every resolution of IConfiguration runs this lambda again and calls
      // OpenConfiguration with the application context's ConfigFileName. Each section registration
      // below resolves IConfiguration inside its own lambda, so each of them triggers that call
      // too.
      builder.Register<IConfiguration>((IComponentContext c) => {
        return c.Resolve<IConfigurationService>().OpenConfiguration(c.Resolve<IApplicationContext>().ConfigFileName);
      });
      // When the "Fentedor.Logging" section is absent, the factory supplies a fresh default section
      // instead of null, so the log service always gets a section object.
      builder.Register<FileLoggingConfigurationSection>((IComponentContext c) => c.Resolve<IConfiguration>().GetSection<FileLoggingConfigurationSection>("Fentedor.Logging", () => new FileLoggingConfigurationSection())).AsImplementedInterfaces();
      // SingleInstance makes one LogService for the container and all its scopes. ExternallyOwned
      // keeps Autofac from disposing it when the container or a scope is disposed, so its disposal
      // is left to whatever holds it.
      builder.RegisterType<LogService>().AsSelf().AsImplementedInterfaces().SingleInstance().ExternallyOwned();
      // Each resolution asks the single LogService for a logger again. AsImplementedInterfaces
      // exposes the Serilog ILogger that AssemblyResolver receives below, and ExternallyOwned
      // stops a disposing scope from disposing the returned Logger.
      builder.Register<Logger>((IComponentContext c) => c.Resolve<ILogService>().GetLogger()).AsSelf().AsImplementedInterfaces().ExternallyOwned();
      builder.RegisterType<ErrorLogMessageHelper>().AsImplementedInterfaces();
      // The resolver is built once, on first resolution, from the main assembly and the logger
      // resolved at that moment. Every later resolution gets that same resolver holding that same
      // logger.
      builder.Register<AssemblyResolver>((IComponentContext c) => new AssemblyResolver(c.Resolve<IApplicationContext>().MainAssembly, c.Resolve<ILogger>())).AsImplementedInterfaces().SingleInstance();
      builder.RegisterType<MainAssemblyBasePathResolver>().AsImplementedInterfaces();
      // A new window context is created on each resolution, always with the same fixed string
      // argument.
      builder.Register<WindowsApplicationContext>((IComponentContext c) => new WindowsApplicationContext("Fentedor System Selectors")).AsImplementedInterfaces();
      builder.RegisterType<TaskDialogService>().AsImplementedInterfaces();
      builder.RegisterType<ErrorDialogService>().AsImplementedInterfaces();
      builder.RegisterType<ErrorDisplayInfoHelper>().AsImplementedInterfaces();
      builder.RegisterType<ViewResolver>().AsImplementedInterfaces();
      // ViewResolver and CachingViewResolver are both registered through their interfaces. Where
      // two registrations expose the same service, Autofac gives the later one for a single
      // resolution and both for an IEnumerable, so if these two share an interface, their order
      // decides which one consumers get.
      builder.RegisterType<CachingViewResolver>().AsImplementedInterfaces();
      // There is one ImageFactory per lifetime scope. Consumers within the same scope share it,
      // and a new scope gets a fresh one.
      builder.RegisterType<ImageFactory>().AsImplementedInterfaces().InstancePerLifetimeScope();
      // AboutInfo is built fresh on each resolution from the application context's main assembly.
      builder.Register<AboutInfo>((IComponentContext c) => new AboutInfo(c.Resolve<IApplicationContext>().MainAssembly)).AsImplementedInterfaces();
      // Same pattern as the logging section. A missing "Fentedor.Revit" section yields default
      // settings rather than null. The section name must match the key in the configuration file
      // exactly.
      builder.Register<FentedorRevitConfigurationSection>((IComponentContext c) => c.Resolve<IConfiguration>().GetSection<FentedorRevitConfigurationSection>("Fentedor.Revit", () => new FentedorRevitConfigurationSection())).AsImplementedInterfaces();
      builder.RegisterType<FentedorUriFactory>().AsImplementedInterfaces();
      // This open generic deserializer is closed for each type argument a consumer requests.
      builder.RegisterGeneric(typeof(DefaultFentedorSystemDeserializer<>)).AsImplementedInterfaces();
      builder.RegisterType<SystemDetailsDeserializer>().AsImplementedInterfaces();
      builder.RegisterType<FentedorApiClientFactory>().AsImplementedInterfaces();
      // The API client comes from its factory with options chained in a fixed form: a cache folder
      // under the application context's LocalAppDataDirectory, modified-date checking on and
      // fetching allowed. For a LocalAppDataDirectory D, Path.Combine gives D, a directory
      // separator, then cache. The client is shared within a lifetime scope.
      builder.Register<FentedorApiClient>((IComponentContext c) => c.Resolve<IFentedorApiClientFactory>().CreateClient(new FentedorApiClientOptions().WithCache(Path.Combine(c.Resolve<IApplicationContext>().LocalAppDataDirectory, "cache")).WithModifiedDateCheck(true).AllowFetch(true))).AsImplementedInterfaces().InstancePerLifetimeScope();
      builder.RegisterType<SelectUriFactory>().AsImplementedInterfaces();
      builder.RegisterType<SelectApiClientFactory>().AsImplementedInterfaces();
      // The Select client likewise comes from its factory, but with no options, and is shared
      // within a lifetime scope.
      builder.Register<SelectApiClient>((IComponentContext c) => c.Resolve<ISelectApiClientFactory>().CreateClient()).AsImplementedInterfaces().InstancePerLifetimeScope();
      builder.RegisterType<WebManifestContextFactory>().AsImplementedInterfaces();
      // No lifetime is set, so each resolution asks the factory for a new WebManifestContext.
      builder.Register<WebManifestContext>((IComponentContext c) => c.Resolve<IWebManifestContextFactory>().CreateWebManifestContext()).AsImplementedInterfaces();
      // UpdaterContext is shared within a lifetime scope. Components in one scope that depend on
      // it see the same instance, while separate scopes get separate ones.
      builder.RegisterType<UpdaterContext>().AsImplementedInterfaces().InstancePerLifetimeScope();
      builder.RegisterType<UpdaterWindowViewModelFactory>().AsImplementedInterfaces();
      // Windows such as UpdaterWindow are registered only as their concrete types. With no
      // lifetime set, each resolution creates a new window.
      builder.RegisterType<UpdaterWindow>();
      builder.RegisterType<UpdaterService>().AsImplementedInterfaces();
      builder.RegisterType<FieldMetaDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<FireResistanceLevelParser>().AsImplementedInterfaces();
      builder.RegisterType<FentedorSystemLayerParser>().AsImplementedInterfaces();
      builder.RegisterType<StudSpecParser>().AsImplementedInterfaces();
      builder.RegisterType<FentedorSystemDataGridColumnFactory>().AsImplementedInterfaces();
      // RegisterView pairs DefaultFilterGroupView with FilterGroupViewModel without a key, unlike
      // the keyed pairs that follow.
      ContainerBuilderExtensions.RegisterView<DefaultFilterGroupView, FilterGroupViewModel>(builder);
      // Each selector family from here on follows the same block: its data transformer, its
      // metadata transformer, then the shared DefaultSelectorFilterView and
      // DefaultSystemSelectorResultsView paired with its own view model type under FilterViewKey
      // and ResultsViewKey. Because the same keys and views recur for every family, the view model
      // type is what tells these registrations apart.
      builder.RegisterType<InternalSteelStudWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<InternalSteelStudWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, InternalSteelWallsSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, InternalSteelWallsSelectorViewModel>(builder, "ResultsViewKey");
      // The masonry family adds its own fire resistance level parser ahead of its transformers,
      // alongside the general FireResistanceLevelParser registered earlier.
      builder.RegisterType<MasonryFireResistanceLevelParser>().AsImplementedInterfaces();
      builder.RegisterType<MasonryWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<MasonryWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, MasonryWallsSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, MasonryWallsSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<ExternalSteelWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<ExternalSteelWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, ExternalSteelWallSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, ExternalSteelWallSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<ExternalStructuralWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<ExternalStructuralWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, ExternalStructuralWallSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, ExternalStructuralWallSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<ShaftWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<ShaftWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, ShaftWallSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, ShaftWallSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<CeilingUnderSlabSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<CeilingUnderSlabSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, CeilingUnderSlabSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, CeilingUnderSlabSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<CeilingUnderJoistSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<CeilingUnderJoistSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, CeilingUnderJoistSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, CeilingUnderJoistSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<CeilingUnderRoofSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<CeilingUnderRoofSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, CeilingUnderRoofSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, CeilingUnderRoofSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<CeilingAttenuationClassSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<CeilingAttenuationClassSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, CeilingAttenuationClassSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, CeilingAttenuationClassSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<HorizontalSteelStudCeilingSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<HorizontalSteelStudCeilingSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, HorizontalSteelStudCeilingSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, HorizontalSteelStudCeilingSelectorViewModel>(builder, "ResultsViewKey");
      builder.RegisterType<HorizontalShaftWallSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<HorizontalShaftWallSystemMetaDataTransformer>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSelectorFilterView, HorizontalShaftWallSelectorViewModel>(builder, "FilterViewKey");
      ContainerBuilderExtensions.RegisterKeyedView<DefaultSystemSelectorResultsView, HorizontalShaftWallSelectorViewModel>(builder, "ResultsViewKey");
      // Framing systems register only data and metadata transformer pairs, with no per-family
      // views. The framing views are registered once, after the framing factories.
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
      // The system details view is keyed with the ISystemDetailsViewModel interface rather than a
      // concrete view model. The same key appears again later, paired with
      // FentedorSelectSystemViewModel.
      ContainerBuilderExtensions.RegisterKeyedView<SystemDetailsView, ISystemDetailsViewModel>(builder, "SystemDetailsViewKey");
      builder.RegisterType<FentedorFramingSystemDataGridColumnFactory>().AsImplementedInterfaces();
      ContainerBuilderExtensions.RegisterKeyedView<FramingOptionsView, IFramingSystemSelectorViewModel>(builder, "FramingOptionsViewKey");
      // FilterViewKey is reused here with DefaultFrameFilterView. This registration differs from
      // the selector families' filter views only in the view model type, the
      // IFramingSystemSelectorViewModel interface.
      ContainerBuilderExtensions.RegisterKeyedView<DefaultFrameFilterView, IFramingSystemSelectorViewModel>(builder, "FilterViewKey");
      builder.RegisterType<UnitConversionService>().AsImplementedInterfaces();
      builder.RegisterType<ParameterInfoService>().AsImplementedInterfaces();
      builder.RegisterType<SystemSelectorProjectAdapterFactory>().AsImplementedInterfaces();
      builder.RegisterType<FramingSystemFilterViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<FilterViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<SystemDetailsViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<FramingSystemSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<SystemSelectorFilterViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<InternalSteelWallsSelectorViewModelFactory>().AsImplementedInterfaces();
      // Each selector view model is built on each resolution by resolving IFactory of its own type
      // and calling Create. As replaces the default service, so the view model is exposed only as
      // ISystemSelectorViewModel. Resolving an IEnumerable of that interface yields all eleven in
      // registration order.
      builder.Register<InternalSteelWallsSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<InternalSteelWallsSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<MasonryWallsSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<MasonryWallsSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<MasonryWallsSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<ExternalSteelWallSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<ExternalSteelWallSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<ExternalSteelWallSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<ExternalStructuralWallSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<ExternalStructuralWallSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<ExternalStructuralWallSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<ShaftWallSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<ShaftWallSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<ShaftWallSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<CeilingUnderSlabSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<CeilingUnderSlabSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<CeilingUnderSlabSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<CeilingUnderJoistSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<CeilingUnderJoistSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<CeilingUnderJoistSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<CeilingUnderRoofSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<CeilingUnderRoofSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<CeilingUnderRoofSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<CeilingAttenuationClassSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<CeilingAttenuationClassSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<CeilingAttenuationClassSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<HorizontalSteelStudCeilingSelectorViewModelFactory>().AsImplementedInterfaces();
      builder.Register<HorizontalSteelStudCeilingSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<HorizontalSteelStudCeilingSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<HorizontalShaftWallSelectorViewModelFactory>().AsImplementedInterfaces();
      // Because it is registered last, HorizontalShaftWallSelectorViewModel is what a plain single
      // resolution of ISystemSelectorViewModel returns. A selector registered after it would take
      // that place.
      builder.Register<HorizontalShaftWallSelectorViewModel>((IComponentContext c) => c.Resolve<IFactory<HorizontalShaftWallSelectorViewModel>>().Create()).As<ISystemSelectorViewModel>();
      builder.RegisterType<SystemModelViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<OperationStatusWindowViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<OperationStatusWindow>();
      builder.RegisterType<OperationStatusWindowService>().AsImplementedInterfaces();
      // Besides LogService and AssemblyResolver, this is the only SingleInstance. One
      // FentedorSelectContext is shared by every scope and every component that depends on its
      // interfaces, so any state it holds lasts as long as the container.
      builder.RegisterType<FentedorSelectContext>().AsImplementedInterfaces().SingleInstance();
      builder.RegisterType<LoginWindowViewModelFactory>().AsImplementedInterfaces();
      builder.RegisterType<LoginWindow>();
      builder.RegisterType<FentedorSelectLoginWindowService>().AsImplementedInterfaces();
      builder.RegisterType<ProjectDetailsViewModelFactory>().AsImplementedInterfaces();
      // The project details view is paired with the IProjectDetailsViewModel interface under its
      // own key.
      ContainerBuilderExtensions.RegisterKeyedView<ProjectDetailsView, IProjectDetailsViewModel>(builder, "ProjectDetailsViewKey");
      builder.RegisterType<SelectSystemCompositionParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectSystemPropertiesParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectSystemNotesParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectSystemFramingDetailsParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectLiningParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectCavityParser>().AsImplementedInterfaces();
      builder.RegisterType<SelectSystemCompositionDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<SelectSystemDataTransformer>().AsImplementedInterfaces();
      builder.RegisterType<FentedorSelectSystemViewModelFactory>().AsImplementedInterfaces();
      // SystemDetailsViewKey is reused, this time with the concrete FentedorSelectSystemViewModel.
      // The key matches the one given to SystemDetailsView, and the view model type tells the two
      // apart.
      ContainerBuilderExtensions.RegisterKeyedView<FentedorSelectSystemDetailsView, FentedorSelectSystemViewModel>(builder, "SystemDetailsViewKey");
      builder.RegisterType<AboutWindow>();
      // Like the windows, AboutWindowViewModel is registered only as its concrete type, so it is
      // resolved by class and not by interface.
      builder.RegisterType<AboutWindowViewModel>();
      builder.RegisterType<AboutWindowService>().AsImplementedInterfaces();
      builder.RegisterType<InvalidStructureErrorDescriptionProvider>().AsImplementedInterfaces();
      builder.RegisterType<InvalidStructureErrorDisplayInfoProvider>().AsImplementedInterfaces();
      builder.RegisterType<AddSystemsToProjectOperationFactory>().AsImplementedInterfaces();
      builder.RegisterType<AddSystemToProjectTaskFactory>().AsImplementedInterfaces();
      builder.RegisterType<SystemSelectorsWindowViewModelFactory>().AsImplementedInterfaces();
      // These views and the main selector window are registered by concrete type. Each resolution
      // builds a new instance, with its constructor dependencies resolved from the registrations
      // above.
      builder.RegisterType<SystemSelectorsView>();
      builder.RegisterType<FentedorSelectView>();
      builder.RegisterType<SystemSelectorsWindow>();
      // Command implementations are registered only as concrete types, so whatever runs a command
      // resolves it by class. Each resolution gives a new instance.
      builder.RegisterType<SystemSelectorCommandImpl>();
      builder.RegisterType<PurgeCommandImpl>();
      builder.RegisterType<ExportMaterialsCommandImpl>();
      // DocumentPurger is reachable through its interfaces, while the proxies below are
      // concrete-only and created new on each resolution.
      builder.RegisterType<DocumentPurger>().AsImplementedInterfaces();
      builder.RegisterType<DocumentProxy>();
      builder.RegisterType<WallTypeProxy>();
      builder.RegisterType<WallProxy>();
      builder.RegisterType<LevelProxy>();
      // The wall height check is wired last: its two view models, window, service and command
      // implementation. All but the service are concrete-only, like the other windows and
      // commands.
      builder.RegisterType<WallHeightCheckViewModel>();
      builder.RegisterType<WallHeightCheckWindowViewModel>();
      builder.RegisterType<WallHeightCheckWindow>();
      builder.RegisterType<WallHeightCheckService>().AsImplementedInterfaces();
      builder.RegisterType<WallHeightCheckCommandImpl>();
    }
  }
}

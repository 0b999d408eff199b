/*
 * Loads the framing system options for the framing code of the system given at construction and
 * shows them as filterable items. The first load that returns options builds the framing system
 * type info and, from it, the filter view models; later loads reuse both. Filters that pass
 * through OnFilterAdded as view models are also listed in FramingSystemFilters. On each load,
 * contextual discrete filters receive the new systems and are reset before those systems are added
 * as items.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    using Logging.Serilog;
    using SystemSelectors.Data.Factories;
    using SystemSelectors.Filters;
    using SystemSelectors.Model;
    using SystemSelectors.ViewModels.Filters;
    using SystemSelectors.ViewModels.Filters.Factories;
    using Web;
    using Web.Data;
    using Web.Messages;

    public class FramingSystemSelectorViewModel : SelectorViewModel<IFentedorFramingSystem>, IFramingSystemSelectorViewModel
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorFramingSystemFactory framingSystemFactory;
        private readonly IFentedorFramingSystemTypeInfoFactory framingSystemTypeInfoFactory;
        private readonly IFramingSystemFilterViewModelFactory framingSystemFilterViewModelFactory;

        public FramingSystemSelectorViewModel(
            IFentedorSystem system,
            IFentedorApiClient client,
            IFentedorFramingSystemFactory framingSystemFactory,
            IFentedorFramingSystemTypeInfoFactory framingSystemTypeInfoFactory,
            IFramingSystemFilterViewModelFactory framingSystemFilterViewModelFactory,
            Serilog.ILogger logger)
            : base(logger?.ForContextEx<FramingSystemSelectorViewModel>())
        {
            // System is required and fixes which framing code every load asks the client for.
            System = system ?? throw new ArgumentNullException(nameof(system));
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.framingSystemFactory = framingSystemFactory ?? throw new ArgumentNullException(nameof(framingSystemFactory));
            this.framingSystemTypeInfoFactory = framingSystemTypeInfoFactory ?? throw new ArgumentNullException(nameof(framingSystemTypeInfoFactory));
            this.framingSystemFilterViewModelFactory = framingSystemFilterViewModelFactory ?? throw new ArgumentNullException(nameof(framingSystemFilterViewModelFactory));

            // Starts empty; within this class it is filled only through OnFilterAdded.
            FramingSystemFilters = new ObservableCollection<IFilterViewModel>();
        }

        public IFentedorSystem System { get; }

        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            // The framing code is read from System on each load, and the refresh flag and token
            // are passed straight to the client.
            FramingSystemOptionsResponse options = await client.GetFramingSystemOptionsAsync(System.GetFramingCode(), refresh, cancellationToken);

            // Type info and filters come from the first option alone, which assumes every option
            // returned shares one system type; with no options, neither the type nor any filter is
            // set. They are made by the first load that has options; a reload keeps them.
            var firstSystem = options.Systems.Select(x => new { x.SystemType, x.Title }).FirstOrDefault();
            if (firstSystem != null && FramingSystemType == null)
            {
                FramingSystemType = framingSystemTypeInfoFactory.CreateFramingSystemTypeInfo(options.MetaData, firstSystem.SystemType, firstSystem.Title);
                AddFilters(framingSystemFilterViewModelFactory.CreateFiltersFor(FramingSystemType));
            }

            // Systems are built from every option whether or not a type info exists, and listed
            // once so the filters and AddItems share the same instances.
            var systems = options.Systems.Select(framingSystemFactory.CreateFramingSystem).ToList();
            // Only contextual discrete filters take the systems; each receives them first and is
            // then reset if it also implements IResettableFilterViewModel.
            foreach (var framingSystemFilterViewModel in FramingSystemFilters.OfType<IContextualDiscreteFilterViewModel>())
            {
                framingSystemFilterViewModel.AddContextualItemsFor(systems);
                (framingSystemFilterViewModel as IResettableFilterViewModel)?.Reset();
            }

            // Items are added last, after the filters already hold their contextual items for this
            // load.
            AddItems(systems);
        }

        protected override void OnFilterAdded(IFilter filter)
        {
            // Only filters that are also view models are mirrored into FramingSystemFilters; every
            // filter still reaches the base handler.
            if (filter is IFilterViewModel filterViewModel)
            {
                FramingSystemFilters.Add(filterViewModel);
            }

            base.OnFilterAdded(filter);
        }

        /// <summary>
        /// Null until a load returns at least one option.
        /// </summary>
        [CanBeNull]
        private IFentedorFramingSystemTypeInfo framingSystemType;
        public IFentedorFramingSystemTypeInfo FramingSystemType
        {
            get => framingSystemType;
            // A change notification is raised only when a different instance is assigned, since
            // the comparison is by reference.
            private set
            {
                if (value != framingSystemType)
                {
                    framingSystemType = value;
                    OnPropertyChanged(nameof(FramingSystemType));
                }
            }
        }

        public ObservableCollection<IFilterViewModel> FramingSystemFilters { get; }
    }
}

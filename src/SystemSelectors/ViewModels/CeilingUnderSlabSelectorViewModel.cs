/*
 * Loads ceiling-under-slab systems for a selector and keeps its filters in step with them. The
 * constructor passes every filter to the base class, keeps its own references to all but the
 * sub-type filter, and arranges twelve of them into two named groups. LoadAsync fetches the
 * options from the API client and converts each system record through the data transformer. It
 * adds each system as an item, converts the metadata into type info and stores it as SystemType,
 * and only then refreshes each kept filter. Discrete filters receive the loaded systems along with
 * their field; numeric filters receive only the field.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Messages;
using IFilter = Fentedor.Revit.SystemSelectors.Filters.IFilter;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// The base class is generic over the concrete CeilingUnderSlabSystem, while every filter is
    /// typed on the ICeilingUnderSlabSystem interface.
    /// </summary>
    public class CeilingUnderSlabSelectorViewModel : SystemSelectorViewModel<CeilingUnderSlabSystem>
    {
        /// <summary>
        /// Used only in LoadAsync, to fetch the system options.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem>
            dataTransformer;

        private readonly
            IFentedorMetaDataTransformer<ICeilingUnderSlabSystemMetaData, CeilingUnderSlabSystemTypeInfo>
            metaDataTransformer;

        /// <summary>
        /// These filters are kept as fields so that LoadAsync can refresh them once metadata
        /// arrives. The sub-type filter goes only to the base class, so this class never refreshes
        /// it.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<ICeilingUnderSlabSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, FireResistanceLevel> frlFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, int?> risfFilter;
        private readonly IntFilterViewModel<ICeilingUnderSlabSystem> rwFilter;
        private readonly IntFilterViewModel<ICeilingUnderSlabSystem> rwCtrFilter;
        private readonly IntFilterViewModel<ICeilingUnderSlabSystem> lnwFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> floorCoveringFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> flooringFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> ceilingLiningFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, int?> ceilingCavityMinDepthFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> ceilingCavityInsulationFilter;

        /// <summary>
        /// The logger may be null: the null-conditional call then hands null to the base class
        /// instead of throwing. Every other dependency is rejected below with
        /// ArgumentNullException.
        /// </summary>
        public CeilingUnderSlabSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderSlabSystemMetaData, CeilingUnderSlabSystemTypeInfo>
                metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<ICeilingUnderSlabSystem, string> subTypeFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> systemCodeFilter,
            DoubleFilterViewModel<ICeilingUnderSlabSystem> thicknessFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, FireResistanceLevel> frlFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, int?> risfFilter,
            IntFilterViewModel<ICeilingUnderSlabSystem> rwFilter,
            IntFilterViewModel<ICeilingUnderSlabSystem> rwCtrFilter,
            IntFilterViewModel<ICeilingUnderSlabSystem> lnwFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> floorCoveringFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> flooringFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> ceilingLiningFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, int?> ceilingCavityMinDepthFilter,
            DiscreteFilterViewModel<ICeilingUnderSlabSystem, string> ceilingCavityInsulationFilter)
            : base(
                logger?.ForContextEx<CeilingUnderSlabSelectorViewModel>(), subTypeFilter, systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                risfFilter,
                rwFilter,
                rwCtrFilter,
                lnwFilter,
                floorCoveringFilter,
                flooringFilter,
                ceilingLiningFilter,
                ceilingCavityMinDepthFilter,
                ceilingCavityInsulationFilter)
        {
            // These checks run after the base constructor call has already received the same
            // arguments.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer =
                metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));            this.frlFilter = frlFilter ?? throw new ArgumentNullException(nameof(frlFilter));
            this.risfFilter = risfFilter ?? throw new ArgumentNullException(nameof(risfFilter));   
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));        
            this.lnwFilter = lnwFilter ?? throw new ArgumentNullException(nameof(lnwFilter));
            this.floorCoveringFilter = floorCoveringFilter ?? throw new ArgumentNullException(nameof(floorCoveringFilter));            this.flooringFilter = flooringFilter ?? throw new ArgumentNullException(nameof(flooringFilter));
            this.ceilingLiningFilter = ceilingLiningFilter ?? throw new ArgumentNullException(nameof(ceilingLiningFilter));            this.ceilingCavityMinDepthFilter = ceilingCavityMinDepthFilter ?? throw new ArgumentNullException(nameof(ceilingCavityMinDepthFilter));
            this.ceilingCavityInsulationFilter = ceilingCavityInsulationFilter ?? throw new ArgumentNullException(nameof(ceilingCavityInsulationFilter));

            // The Properties group holds seven filters: thickness, fire protection, FRL, RISF, Rw,
            // Rw+Ctr and Lnw. The system code and sub-type filters are in neither group built
            // here.
            var propertiesGroup = new FilterGroupViewModel(this,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                risfFilter,
                rwFilter,
                rwCtrFilter,
                lnwFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters"
            };
            // Properties is added before Composition, so it precedes it in FilterGroups.
            FilterGroups.Add(propertiesGroup);
            
            // The Composition group holds the five filters that describe the floor and ceiling
            // build-up.
            var compositionGroup = new FilterGroupViewModel(this,
                floorCoveringFilter,
                flooringFilter,
                ceilingLiningFilter,
                ceilingCavityMinDepthFilter,
                ceilingCavityInsulationFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };
            FilterGroups.Add(compositionGroup);            
        }

        /// <summary>
        /// The fixed title for this selector.
        /// </summary>
        public override string DisplayName => "Ceilings Under Slab";

        /// <summary>
        /// The refresh flag and the cancellation token go only to the fetch. Once the awaited call
        /// returns, the remaining steps run without checking the token. Items are added before
        /// SystemType is set and before any filter is refreshed.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            var options =
                await client.GetCeilingUnderSlabSystemOptionsAsync(refresh, cancellationToken);
            // ToList runs the transform once per record and gives one list that every discrete
            // filter below reuses. A lazy query would run the transform again each time a filter
            // enumerated it. For example, 20 records would be converted 20 times, not 20 times per
            // filter.
            var systems = options.Systems.Select(x => this.Transform(x)).ToList();
            // Each converted system becomes an item in list order. An empty Systems list adds no
            // items, but the metadata and filters are still updated.
            systems.ForEach(this.AddItem);
            // Metadata goes through its own transformer, separate from the per-system data
            // transformer.
            var systemType = metaDataTransformer.Transform(options.MetaData);
            // SystemType is assigned before the filters read fields from the same type info.
            this.SystemType = systemType;
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // Thickness, Rw, Rw+Ctr and Lnw are double or int filters, and they are updated from
            // the field alone, with no systems list.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            fireProtectionFilter.UpdateFrom(systemType.FireProtectionField, systems);
            frlFilter.UpdateFrom(systemType.FrlField, systems);
            risfFilter.UpdateFrom(systemType.RISFField, systems);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            lnwFilter.UpdateFrom(systemType.ImpactLnwField);
            floorCoveringFilter.UpdateFrom(systemType.FloorCoveringField, systems);
            flooringFilter.UpdateFrom(systemType.FlooringField, systems);
            // Only CeilingLining1Field feeds the lining filter.
            ceilingLiningFilter.UpdateFrom(systemType.CeilingLining1Field, systems);
            ceilingCavityMinDepthFilter.UpdateFrom(systemType.CeilingCavityMinDepthField, systems);
            ceilingCavityInsulationFilter.UpdateFrom(systemType.CeilingCavityInsulationTypeField, systems);
        }

        /// <summary>
        /// Wraps the data transformer as the projection used in LoadAsync. It takes the concrete
        /// data type and passes it to a transformer declared on the ICeilingUnderSlabSystemData
        /// interface.
        /// </summary>
        private CeilingUnderSlabSystem Transform(CeilingUnderSlabSystemData x)
        {
            return this.dataTransformer.Transform(x);
        }
    }
}

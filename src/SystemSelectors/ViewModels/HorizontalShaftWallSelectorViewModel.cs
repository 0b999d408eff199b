/*
 * Loads horizontal shaft wall systems through the API client, converts each one into a model
 * object, and keeps a set of filters over them in step with the loaded data. The constructor
 * passes the sub-type filter, the system-code filter and eleven other filters to the base class.
 * It also arranges those eleven filters into two display groups, so the same filter instances are
 * both held by the base and shown in a group. LoadAsync fetches the options, adds every converted
 * system and sets SystemType from the metadata. It then refreshes each filter except the sub-type
 * filter from its metadata field.
 */
using Autofac.Core;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Messages;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Selector for horizontal shaft wall systems, typed on HorizontalShaftWallSystem, which is the
    /// type the data transformer produces.
    /// </summary>
    public class HorizontalShaftWallSelectorViewModel : SystemSelectorViewModel<HorizontalShaftWallSystem>
    {
        /// <summary>
        /// Used only in LoadAsync to fetch both the system records and their metadata in one call.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IHorizontalShaftWallSystemMetaData, HorizontalShaftWallSystemTypeInfo> metaDataTransformer;
        /// <summary>
        /// Kept as a field, although it is also passed to the base, because LoadAsync must call
        /// UpdateFrom on it.
        /// </summary>
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<IHorizontalShaftWallSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, FireResistanceLevel> frlFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> risfFilter;
        private readonly IntFilterViewModel<IHorizontalShaftWallSystem> rwFilter;
        private readonly IntFilterViewModel<IHorizontalShaftWallSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> aboveSideLiningFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> belowSideLiningFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> cavitySizeFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> cavityStudSizeFilter;
        private readonly DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> cavityInsulationFilter;

        public HorizontalShaftWallSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IHorizontalShaftWallSystemMetaData,
                HorizontalShaftWallSystemTypeInfo> metaDataTransformer,
            Serilog.ILogger logger,
            IDiscreteFilterViewModel<IHorizontalShaftWallSystem, string> subTypeFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> systemCodeFilter,
            DoubleFilterViewModel<IHorizontalShaftWallSystem> thicknessFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, FireResistanceLevel> frlFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> risfFilter,
            IntFilterViewModel<IHorizontalShaftWallSystem> rwFilter,
            IntFilterViewModel<IHorizontalShaftWallSystem> rwCtrFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> aboveSideLiningFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> belowSideLiningFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> cavitySizeFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, int?> cavityStudSizeFilter,
            DiscreteFilterViewModel<IHorizontalShaftWallSystem, string> cavityInsulationFilter)
            : base(logger?.ForContextEx<HorizontalShaftWallSelectorViewModel>(), subTypeFilter, systemCodeFilter, new IFilter[]
            {
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                risfFilter,
                rwFilter,
                rwCtrFilter,
                aboveSideLiningFilter,
                belowSideLiningFilter,
                cavitySizeFilter,
                cavityStudSizeFilter,
                cavityInsulationFilter,
            })
        {
            // These null checks run after the base constructor, because C# runs the base call
            // first, so the base has already received every filter before any of them is checked
            // here.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
            this.frlFilter = frlFilter ?? throw new ArgumentNullException(nameof(frlFilter));
            this.risfFilter = risfFilter ?? throw new ArgumentNullException(nameof(risfFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.aboveSideLiningFilter = aboveSideLiningFilter ?? throw new ArgumentNullException(nameof(aboveSideLiningFilter));
            this.belowSideLiningFilter = belowSideLiningFilter ?? throw new ArgumentNullException(nameof(belowSideLiningFilter));
            this.cavitySizeFilter = cavitySizeFilter ?? throw new ArgumentNullException(nameof(cavitySizeFilter));
            this.cavityStudSizeFilter = cavityStudSizeFilter ?? throw new ArgumentNullException(nameof(cavityStudSizeFilter));
            this.cavityInsulationFilter = cavityInsulationFilter ?? throw new ArgumentNullException(nameof(cavityInsulationFilter));

            // The six property filters are the same instances as the first six entries of the
            // array given to the base, so resetting the group acts on filters the base also
            // applies.
            var propertiesFilterGroup = new FilterGroupViewModel(this, new IFilterViewModel[]
            {
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                risfFilter,
                rwFilter,
                rwCtrFilter,
            })
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters",
            };

            // Added before the composition group, so FilterGroups holds the properties group
            // first.
            FilterGroups.Add(propertiesFilterGroup);

            // The remaining five filters of the base array form this second group, so each of the
            // eleven filters belongs to exactly one group.
            var compositionFilterGroup = new FilterGroupViewModel(this, new IFilterViewModel[]
            {
                aboveSideLiningFilter,
                belowSideLiningFilter,
                cavitySizeFilter,
                cavityStudSizeFilter,
                cavityInsulationFilter,
            })
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters",
            };

            FilterGroups.Add(compositionFilterGroup);
        }

        /// <summary>
        /// Fixed label for this selector, independent of the loaded metadata.
        /// </summary>
        public override string DisplayName => "Shaft Wall Ceilings";

        /// <summary>
        /// The refresh flag is passed straight to the client. Only the client call receives the
        /// cancellation token, so once the await completes, the remaining steps run without
        /// checking for cancellation. An exception from the client leaves items, SystemType and the
        /// filters unchanged.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, System.Threading.CancellationToken cancellationToken)
        {
            var options = await client.GetHorizontalShaftWallSystemOptionsAsync(refresh, cancellationToken);
            // ToList runs each transform once, so the objects added as items are the same ones
            // later passed to the discrete filters.
            var systems = options.Systems.Select(x => dataTransformer.Transform(x)).ToList();
            systems.ForEach(AddItem);
            // The metadata is transformed after the items are added, and SystemType is set before
            // any filter is updated.
            var systemType = metaDataTransformer.Transform(options.MetaData);
            SystemType = systemType;
            // The discrete filters receive the loaded systems along with their field, so their
            // updates depend on the items from this load.
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // Thickness, Rw and RwCtr are numeric filters, and their UpdateFrom overload takes
            // only the metadata field, not the systems.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            fireProtectionFilter.UpdateFrom(systemType.FireProtectionField, systems);
            frlFilter.UpdateFrom(systemType.FrlField, systems);
            risfFilter.UpdateFrom(systemType.RISFField, systems);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            // The above-side filter reads AboveSideLining1Field, while the below-side filter reads
            // BelowSideLiningField.
            aboveSideLiningFilter.UpdateFrom(systemType.AboveSideLining1Field, systems);
            belowSideLiningFilter.UpdateFrom(systemType.BelowSideLiningField, systems);
            cavitySizeFilter.UpdateFrom(systemType.CavitySizeField, systems);
            cavityStudSizeFilter.UpdateFrom(systemType.CavityStudSizeField, systems);
            cavityInsulationFilter.UpdateFrom(systemType.CavityInsulationTypeField, systems);
        }
    }
}

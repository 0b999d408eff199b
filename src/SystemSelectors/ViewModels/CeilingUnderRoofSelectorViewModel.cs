/*
 * A selector view model that loads ceiling-under-roof systems from the API client and sets up
 * filters for them. The constructor hands every filter to the base class and keeps its own typed
 * references. It then arranges some of those filters into two display groups. LoadAsync fetches
 * the data and converts each system with the data transformer before adding it as an item. It
 * converts the metadata into SystemType and then refreshes each filter from a metadata field and,
 * for most filters, from the loaded items.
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

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Specialises the generic selector for CeilingUnderRoofSystem items, while its filters are
    /// typed over the ICeilingUnderRoofSystem interface.
    /// </summary>
    public class CeilingUnderRoofSelectorViewModel : SystemSelectorViewModel<CeilingUnderRoofSystem>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<ICeilingUnderRoofSystemMetaData, CeilingUnderRoofSystemTypeInfo> metaDataTransformer;

        #region Filters

        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<ICeilingUnderRoofSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, FireResistanceLevel> frlFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, int?> risfFilter;
        private readonly IntFilterViewModel<ICeilingUnderRoofSystem> rwFilter;
        private readonly IntFilterViewModel<ICeilingUnderRoofSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> roofLiningFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> ceilingLiningFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, int?> ceilingCavityMinDepthFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> ceilingCavityInsulationFilter;

        #endregion

        #region Constructors & Finalizers

        /// <summary>
        /// The base constructor runs before the null checks in the body, so the base receives these
        /// arguments unchecked. The logger may be null, and then the null-conditional call passes
        /// null to the base. subTypeFilter is passed only to the base and is not stored or checked
        /// here.
        /// </summary>
        public CeilingUnderRoofSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderRoofSystemMetaData, CeilingUnderRoofSystemTypeInfo> metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<ICeilingUnderRoofSystem, string> subTypeFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> systemCodeFilter,
            DoubleFilterViewModel<ICeilingUnderRoofSystem> thicknessFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, FireResistanceLevel> frlFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, int?> risfFilter,
            IntFilterViewModel<ICeilingUnderRoofSystem> rwFilter,
            IntFilterViewModel<ICeilingUnderRoofSystem> rwCtrFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> roofLiningFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> ceilingLiningFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, int?> ceilingCavityMinDepthFilter,
            DiscreteFilterViewModel<ICeilingUnderRoofSystem, string> ceilingCavityInsulationFilter)
            : base(logger?.ForContextEx<CeilingUnderRoofSelectorViewModel>(), subTypeFilter, systemCodeFilter, thicknessFilter, fireProtectionFilter, frlFilter, risfFilter, rwFilter, rwCtrFilter, roofLiningFilter, ceilingLiningFilter, ceilingCavityMinDepthFilter, ceilingCavityInsulationFilter)
        {
            // Every stored dependency must be non-null, because LoadAsync dereferences each of
            // them without further checks.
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
            this.roofLiningFilter = roofLiningFilter ?? throw new ArgumentNullException(nameof(roofLiningFilter));
            this.ceilingLiningFilter = ceilingLiningFilter ?? throw new ArgumentNullException(nameof(ceilingLiningFilter));
            this.ceilingCavityMinDepthFilter = ceilingCavityMinDepthFilter ?? throw new ArgumentNullException(nameof(ceilingCavityMinDepthFilter));
            this.ceilingCavityInsulationFilter = ceilingCavityInsulationFilter ?? throw new ArgumentNullException(nameof(ceilingCavityInsulationFilter));

            // Six of the stored filters form the Properties group. subTypeFilter and
            // systemCodeFilter are not placed in either group created here.
            var propertiesGroup = new FilterGroupViewModel(this, thicknessFilter, fireProtectionFilter, frlFilter, risfFilter, rwFilter, rwCtrFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters",
            };

            // Groups are added in this order, so Properties comes before Composition in
            // FilterGroups.
            FilterGroups.Add(propertiesGroup);

            var composition = new FilterGroupViewModel(this, roofLiningFilter, ceilingLiningFilter, ceilingCavityMinDepthFilter, ceilingCavityInsulationFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters",
            };

            FilterGroups.Add(composition);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A get-only auto-property, so the label is fixed for each instance.
        /// </summary>
        public override string DisplayName { get; } = "Ceilings Under Roof";

        /// <summary>
        /// The refresh flag and the cancellation token are passed only to the fetch. Once the
        /// awaited call returns, the remaining steps run without checking the token.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            var data = await client.GetCeilingUnderRoofSystemOptionsAsync(refresh, cancellationToken);
            // ToList materialises the transformed systems so each system is transformed only once.
            // The same list is then walked by AddItem and by each of the eight discrete filters
            // below.
            var items = data.Systems.Select(x => dataTransformer.Transform(x)).ToList();

            // Items are added before the metadata is applied or any filter is updated.
            items.ForEach(AddItem);

            var meta = metaDataTransformer.Transform(data.MetaData);

            // SystemType is assigned before the filters are updated, using the same transformed
            // metadata object the filters read from.
            SystemType = meta;

            // Discrete filters receive both their metadata field and the loaded items. The
            // thickness, Rw and RwCtr filters receive only a field. For example, with three loaded
            // systems, each of the eight discrete filters gets that same three-item list.
            systemCodeFilter.UpdateFrom(meta.CodeField, items);
            thicknessFilter.UpdateFrom(meta.ThicknessField);
            fireProtectionFilter.UpdateFrom(meta.FireProtectionField, items);
            frlFilter.UpdateFrom(meta.FrlField, items);
            risfFilter.UpdateFrom(meta.RISFField, items);
            rwFilter.UpdateFrom(meta.RwField);
            rwCtrFilter.UpdateFrom(meta.RwCtrField);
            roofLiningFilter.UpdateFrom(meta.RoofLiningField, items);
            // The ceiling lining filter is driven by CeilingLining1Field, which is the only
            // ceiling lining field read here.
            ceilingLiningFilter.UpdateFrom(meta.CeilingLining1Field, items);
            ceilingCavityMinDepthFilter.UpdateFrom(meta.CeilingCavityMinDepthField, items);
            // This is the last filter refreshed, so all eleven stored filters have been updated
            // once LoadAsync completes without an exception.
            ceilingCavityInsulationFilter.UpdateFrom(meta.CeilingCavityInsulationTypeField, items);
        }

        #endregion
    }
}

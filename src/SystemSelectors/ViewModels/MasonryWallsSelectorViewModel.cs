/*
 * Loads masonry wall systems from the API client and lets the user narrow them with a set of
 * property and composition filters. The constructor passes the sub-type filter, the system-code
 * filter and eighteen further filters to the base class. It keeps its own reference to each filter
 * and sorts the eighteen into two display groups. LoadAsync fetches one options response and
 * converts each system record into a MasonryWallSystem item. It then converts the response
 * metadata, stores it as SystemType, and refreshes each kept filter from its matching metadata
 * field. Discrete filters also receive the converted systems list.
 */
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Serilog;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Selector for one wall family; it supplies the loading step and the filter layout, while the
    /// shared selection behaviour comes from the generic base.
    /// </summary>
    public class MasonryWallsSelectorViewModel : SystemSelectorViewModel<MasonryWallSystem>
    {
        /// <summary>
        /// The client and the two transformers are used only in LoadAsync, to fetch the options
        /// response and convert its systems and metadata.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IMasonryWallSystemData, MasonryWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IMasonryWallSystemMetaData, MasonryWallSystemTypeInfo> metaDataTransformer;
        /// <summary>
        /// The same filter instances go to the base constructor, to a filter group, and to these
        /// fields; the fields exist so LoadAsync can call UpdateFrom on each one after data
        /// arrives.
        /// </summary>
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<IMasonryWallSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> frlFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> masonrySideFrlFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> sheetedSideFrlFilter;
        /// <summary>
        /// Int and double filters are refreshed from a metadata field alone, never from the systems
        /// list, unlike the discrete filters.
        /// </summary>
        private readonly IntFilterViewModel<IMasonryWallSystem> rwFilter;
        private readonly IntFilterViewModel<IMasonryWallSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> impactSoundResistantFilter;
        private readonly DoubleFilterViewModel<IMasonryWallSystem> totalRValueFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> side1LiningFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> masonryFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> side2LiningFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, int?> side1CavitySizeFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, int?> side1CavityStudSizeFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> side1CavityInsulationFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, int?> side2CavitySizeFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, int?> side2CavityStudSizeFilter;
        private readonly DiscreteFilterViewModel<IMasonryWallSystem, string> side2CavityInsulationFilter;

        /// <summary>
        /// Every argument except the logger and the sub-type filter is null-checked here. A null
        /// logger is passed to the base as null because of the null-conditional call.
        /// </summary>
        public MasonryWallsSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<IMasonryWallSystemData, MasonryWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IMasonryWallSystemMetaData, MasonryWallSystemTypeInfo> metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<IMasonryWallSystem, string> subTypeFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> systemCodeFilter,
            DoubleFilterViewModel<IMasonryWallSystem> thicknessFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> frlFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> masonrySideFrlFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, MasonryFireResistanceLevel> sheetedSideFrlFilter,
            IntFilterViewModel<IMasonryWallSystem> rwFilter,
            IntFilterViewModel<IMasonryWallSystem> rwCtrFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> impactSoundResistantFilter,
            DoubleFilterViewModel<IMasonryWallSystem> totalRValueFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> side1LiningFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> masonryFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> side2LiningFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, int?> side1CavitySizeFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, int?> side1CavityStudSizeFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> side1CavityInsulationFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, int?> side2CavitySizeFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, int?> side2CavityStudSizeFilter,
            DiscreteFilterViewModel<IMasonryWallSystem, string> side2CavityInsulationFilter)
            : base(
                logger?.ForContextEx<MasonryWallsSelectorViewModel>(),
                subTypeFilter,
                systemCodeFilter,
                new IFilter[]
                {
                    thicknessFilter,
                    fireProtectionFilter,
                    frlFilter,
                    masonrySideFrlFilter,
                    sheetedSideFrlFilter,
                    rwFilter,
                    rwCtrFilter,
                    impactSoundResistantFilter,
                    totalRValueFilter,
                    side1LiningFilter,
                    masonryFilter,
                    side2LiningFilter,
                    side1CavitySizeFilter,
                    side1CavityStudSizeFilter,
                    side1CavityInsulationFilter,
                    side2CavitySizeFilter,
                    side2CavityStudSizeFilter,
                    side2CavityInsulationFilter
                })
        {
            // These checks run only after the base constructor has finished, since C# runs the
            // base initializer first. A null filter therefore reaches the base array before the
            // ArgumentNullException is thrown.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
            this.frlFilter = frlFilter ?? throw new ArgumentNullException(nameof(frlFilter));
            this.masonrySideFrlFilter = masonrySideFrlFilter ?? throw new ArgumentNullException(nameof(masonrySideFrlFilter));
            this.sheetedSideFrlFilter = sheetedSideFrlFilter ?? throw new ArgumentNullException(nameof(sheetedSideFrlFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.impactSoundResistantFilter = impactSoundResistantFilter ?? throw new ArgumentNullException(nameof(impactSoundResistantFilter));
            this.totalRValueFilter = totalRValueFilter ?? throw new ArgumentNullException(nameof(totalRValueFilter));
            this.side1LiningFilter = side1LiningFilter ?? throw new ArgumentNullException(nameof(side1LiningFilter));
            this.masonryFilter = masonryFilter ?? throw new ArgumentNullException(nameof(masonryFilter));
            this.side2LiningFilter = side2LiningFilter ?? throw new ArgumentNullException(nameof(side2LiningFilter));
            this.side1CavitySizeFilter = side1CavitySizeFilter ?? throw new ArgumentNullException(nameof(side1CavitySizeFilter));
            this.side1CavityStudSizeFilter = side1CavityStudSizeFilter ?? throw new ArgumentNullException(nameof(side1CavityStudSizeFilter));
            this.side1CavityInsulationFilter = side1CavityInsulationFilter ?? throw new ArgumentNullException(nameof(side1CavityInsulationFilter));
            this.side2CavitySizeFilter = side2CavitySizeFilter ?? throw new ArgumentNullException(nameof(side2CavitySizeFilter));
            this.side2CavityStudSizeFilter = side2CavityStudSizeFilter ?? throw new ArgumentNullException(nameof(side2CavityStudSizeFilter));
            this.side2CavityInsulationFilter = side2CavityInsulationFilter ?? throw new ArgumentNullException(nameof(side2CavityInsulationFilter));
            // The first nine filters in the base array make up the "Properties" group, covering
            // thickness, fire, acoustic and R-value filters; the group receives this view model as
            // its first argument.
            var propertyFilters = new FilterGroupViewModel(this, thicknessFilter, fireProtectionFilter, frlFilter, masonrySideFrlFilter, sheetedSideFrlFilter, rwFilter, rwCtrFilter, impactSoundResistantFilter, totalRValueFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters"
            };

            // Groups appear in FilterGroups in the order they are added, so Properties comes
            // before Composition.
            FilterGroups.Add(propertyFilters);

            // The remaining nine filters make up the "Composition" group, covering the two
            // linings, the masonry, and the cavity size, stud size and insulation for each side.
            var compositionFilters = new FilterGroupViewModel(this, side1LiningFilter, masonryFilter, side2LiningFilter, side1CavitySizeFilter, side1CavityStudSizeFilter, side1CavityInsulationFilter, side2CavitySizeFilter, side2CavityStudSizeFilter, side2CavityInsulationFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };

            FilterGroups.Add(compositionFilters);
        }
        
        /// <summary>
        /// The fixed label returned for this selector; it does not depend on the loaded metadata.
        /// </summary>
        public override string DisplayName => "Plasterboard with Masonry Walls";

        /// <summary>
        /// The refresh flag is passed unchanged to the client, and the cancellation token is used
        /// only for that request. Any exception from the request leaves LoadAsync before items are
        /// added or filters change.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            // A single request returns both the system records and the metadata that describes
            // their fields.
            var optionsResponse = await client.GetMasonryWallSystemOptionsAsync(refresh, cancellationToken);
            // ToList materialises the conversion once, so each record is transformed a single
            // time. The same list then feeds AddItem and every discrete filter; for example, three
            // records give three items, and each filter sees those same three.
            var systems = optionsResponse.Systems.Select(x => dataTransformer.Transform(x)).ToList();
            // Items are added one at a time in response order; an empty Systems collection adds
            // nothing, and the filters below are still updated with an empty list.
            systems.ForEach(AddItem);
            
            // Metadata is converted after the items are added, and both SystemType and every
            // filter update depend on this converted value.
            var metaData = metaDataTransformer.Transform(optionsResponse.MetaData);
            SystemType = metaData;
            // The code filter is updated from the code field together with the loaded systems.
            systemCodeFilter.UpdateFrom(metaData.CodeField, systems);
            // Thickness is a numeric filter, so it takes only its metadata field.
            thicknessFilter.UpdateFrom(metaData.ThicknessField);
            fireProtectionFilter.UpdateFrom(metaData.FireProtectionField, systems);
            frlFilter.UpdateFrom(metaData.FrlField, systems);
            // The masonry-side and sheeted-side fire levels use separate metadata fields from the
            // overall FRL filter on the line above, though all three have the same value type.
            masonrySideFrlFilter.UpdateFrom(metaData.MasonrySideFrlField, systems);
            sheetedSideFrlFilter.UpdateFrom(metaData.SheetedSideFrlField, systems);
            // Both acoustic rating filters are integer filters, so each takes only its metadata
            // field.
            rwFilter.UpdateFrom(metaData.RwField);
            rwCtrFilter.UpdateFrom(metaData.RwCtrField);
            impactSoundResistantFilter.UpdateFrom(metaData.ImpactSoundResistantField, systems);
            totalRValueFilter.UpdateFrom(metaData.TotalRValueField);
            // The lining filters read the first layer on each side, while the masonry filter reads
            // the centre layer field.
            side1LiningFilter.UpdateFrom(metaData.Side1Layer1Field, systems);
            masonryFilter.UpdateFrom(metaData.CentreLayerField, systems);
            side2LiningFilter.UpdateFrom(metaData.Side2Layer1Field, systems);
            // Cavity size and stud size values are nullable integers, so these discrete filters
            // can hold a null value among their options.
            side1CavitySizeFilter.UpdateFrom(metaData.Side1CavitySizeField, systems);
            // The stud-size filter for side 1 reads the cavity framing-size field.
            side1CavityStudSizeFilter.UpdateFrom(metaData.Side1CavityFramingSizeField, systems);
            side1CavityInsulationFilter.UpdateFrom(metaData.Side1CavityInsulationTypeField, systems);
            side2CavitySizeFilter.UpdateFrom(metaData.Side2CavitySizeField, systems);
            // The stud-size filter for side 2 reads its own cavity framing-size field; the side 2
            // updates follow the same pattern as side 1.
            side2CavityStudSizeFilter.UpdateFrom(metaData.Side2CavityFramingSizeField, systems);
            side2CavityInsulationFilter.UpdateFrom(metaData.Side2CavityInsulationTypeField, systems);
        }
    }
}

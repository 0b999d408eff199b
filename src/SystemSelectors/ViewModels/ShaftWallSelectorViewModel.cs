/*
 * View model for selecting shaft wall systems. The constructor hands all filters to the base view
 * model, keeps its own typed references to every filter except the sub-type filter, and groups the
 * property and composition filters for display. LoadAsync fetches shaft wall system options
 * through the API client and converts each system and the metadata with the injected transformers.
 * It then adds the systems as items and refreshes each filter from its metadata field, passing the
 * discrete filters the loaded systems as well.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
using Serilog.Core;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Messages;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class ShaftWallSelectorViewModel
        : SystemSelectorViewModel<ShaftWallSystem>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IShaftWallSystemData, ShaftWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IShaftWallSystemMetaData, ShaftWallSystemTypeInfo> metaDataTransformer;
        /// <summary>
        /// Typed copies of filters that are also passed to the base; they are kept here so
        /// LoadAsync can call the UpdateFrom overload that each filter type offers.
        /// </summary>
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<IShaftWallSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, FireResistanceLevel> nonLoadBearingFrlFilter;
        private readonly IntFilterViewModel<IShaftWallSystem> rwFilter;
        private readonly IntFilterViewModel<IShaftWallSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> impactSoundResistantFilter;
        private readonly DoubleFilterViewModel<IShaftWallSystem> totalRValueFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> shaftSideLiningFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> roomSideLiningFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, int?> cavitySizeFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, int?> cavityStudSizeFilter;
        private readonly DiscreteFilterViewModel<IShaftWallSystem, string> cavityInsulationFilter;

        /// <summary>
        /// The logger gets a context for this type before it reaches the base; a null logger stays
        /// null through the null-conditional call.
        /// </summary>
        public ShaftWallSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<IShaftWallSystemData, ShaftWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IShaftWallSystemMetaData, ShaftWallSystemTypeInfo> metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<IShaftWallSystem, string> subTypeFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> systemCodeFilter,
            DoubleFilterViewModel<IShaftWallSystem> thicknessFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<IShaftWallSystem, FireResistanceLevel> nonLoadBearingFrlFilter,
            IntFilterViewModel<IShaftWallSystem> rwFilter,
            IntFilterViewModel<IShaftWallSystem> rwCtrFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> impactSoundResistantFilter,
            DoubleFilterViewModel<IShaftWallSystem> totalRValueFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> shaftSideLiningFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> roomSideLiningFilter,
            DiscreteFilterViewModel<IShaftWallSystem, int?> cavitySizeFilter,
            DiscreteFilterViewModel<IShaftWallSystem, int?> cavityStudSizeFilter,
            DiscreteFilterViewModel<IShaftWallSystem, string> cavityInsulationFilter
        ) : base(logger?.ForContextEx<ShaftWallSelectorViewModel>(), subTypeFilter, systemCodeFilter,
            thicknessFilter, fireProtectionFilter, nonLoadBearingFrlFilter, rwFilter, rwCtrFilter,
            impactSoundResistantFilter, totalRValueFilter, shaftSideLiningFilter, roomSideLiningFilter,
            cavitySizeFilter, cavityStudSizeFilter, cavityInsulationFilter
        )
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));

            // Each filter is checked and stored so that LoadAsync can reach it through its
            // concrete type.
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
            this.nonLoadBearingFrlFilter = nonLoadBearingFrlFilter ?? throw new ArgumentNullException(nameof(nonLoadBearingFrlFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.impactSoundResistantFilter = impactSoundResistantFilter ?? throw new ArgumentNullException(nameof(impactSoundResistantFilter));
            this.totalRValueFilter = totalRValueFilter ?? throw new ArgumentNullException(nameof(totalRValueFilter));
            this.shaftSideLiningFilter = shaftSideLiningFilter ?? throw new ArgumentNullException(nameof(shaftSideLiningFilter));
            this.roomSideLiningFilter = roomSideLiningFilter ?? throw new ArgumentNullException(nameof(roomSideLiningFilter));
            this.cavitySizeFilter = cavitySizeFilter ?? throw new ArgumentNullException(nameof(cavitySizeFilter));
            this.cavityStudSizeFilter = cavityStudSizeFilter ?? throw new ArgumentNullException(nameof(cavityStudSizeFilter));
            this.cavityInsulationFilter = cavityInsulationFilter ?? throw new ArgumentNullException(nameof(cavityInsulationFilter));

            // Seven property filters form the Properties group; the system code and sub-type
            // filters are not placed in either group here.
            var propertyFilterGroup = new FilterGroupViewModel(this,
                thicknessFilter, fireProtectionFilter, nonLoadBearingFrlFilter, rwFilter, rwCtrFilter,
                impactSoundResistantFilter, totalRValueFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters"
            };

            FilterGroups.Add(propertyFilterGroup);

            // The lining, cavity size, stud size and insulation filters form the Composition
            // group.
            var compositionFilterGroup = new FilterGroupViewModel(this,
                shaftSideLiningFilter, roomSideLiningFilter, cavitySizeFilter, cavityStudSizeFilter,
                cavityInsulationFilter
            )
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };

            FilterGroups.Add(compositionFilterGroup);
        }

        public override string DisplayName => "Shaft Wall";

        /// <summary>
        /// Errors from the API call or the transformers are not caught here and propagate to the
        /// caller. The cancellation token is passed only to the API call, so once the response
        /// arrives the rest of the method runs to completion.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            var result = await client.GetShaftWallSystemOptionsAsync(refresh, cancellationToken);
            // Materialized once so that the same system instances are added as items and also
            // passed to the discrete filters.
            var items = result.Systems.Select(x => dataTransformer.Transform(x)).ToList();
            items.ForEach(AddItem);

            // SystemType is set from the transformed metadata before the filters are refreshed,
            // and that same metadata object supplies every filter's field.
            var meta = metaDataTransformer.Transform(result.MetaData);
            SystemType = meta;

            // Discrete filters receive the loaded systems as well as their field. The thickness,
            // rwFilter, rwCtrFilter and total R-value filters are updated from the field alone.
            systemCodeFilter.UpdateFrom(meta.CodeField, items);
            thicknessFilter.UpdateFrom(meta.ThicknessField);
            fireProtectionFilter.UpdateFrom(meta.FireProtectionField, items);
            nonLoadBearingFrlFilter.UpdateFrom(meta.NonLoadBearingFrlField, items);
            rwFilter.UpdateFrom(meta.RwField);
            rwCtrFilter.UpdateFrom(meta.RwCtrField);
            impactSoundResistantFilter.UpdateFrom(meta.ImpactSoundResistantField, items);
            totalRValueFilter.UpdateFrom(meta.TotalRValueField);
            // The lining filters read the shaft-side and room-side layer 1 fields, and the cavity
            // stud size filter reads the cavity framing size field.
            shaftSideLiningFilter.UpdateFrom(meta.ShaftSideLayer1Field, items);
            roomSideLiningFilter.UpdateFrom(meta.RoomSideLayer1Field, items);
            cavitySizeFilter.UpdateFrom(meta.CavitySizeField, items);
            cavityStudSizeFilter.UpdateFrom(meta.CavityFramingSizeField, items);
            cavityInsulationFilter.UpdateFrom(meta.CavityInsulationTypeField, items);
        }
    }
}

/*
 * Builds the selector for ceiling attenuation class systems. The constructor checks and stores an
 * API client, two transformers and nine of its ten filters, passes all ten filters to the base
 * selector, and puts eight of them into a "Properties" group and a "Composition" group. LoadAsync
 * asks the client for the system options, turns each returned record into a
 * CeilingAttenuationClassSystem and adds it, and converts the metadata into SystemType. It then
 * updates each stored filter from the matching metadata field. The filter objects given to the
 * base constructor are the same instances that LoadAsync later updates.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Messages;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class CeilingAttenuationClassSelectorViewModel :
        SystemSelectorViewModel<CeilingAttenuationClassSystem>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem>
            dataTransformer;

        private readonly IFentedorMetaDataTransformer<ICeilingAttenuationClassSystemMetaData,
                CeilingAttenuationClassSystemTypeInfo>
            metaDataTransformer;

        /// <summary>
        /// Kept so LoadAsync can update it; apart from that it is only passed to the base
        /// constructor, and it belongs to neither group built below.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<ICeilingAttenuationClassSystem> thicknessFilter;
        private readonly IntFilterViewModel<ICeilingAttenuationClassSystem> rwFilter;
        private readonly IntFilterViewModel<ICeilingAttenuationClassSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> acousticBarrierFilter;
        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> ceilingLiningFilter;

        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, int?>
            ceilingCavityMinDepthFilter;

        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string>
            ceilingCavityInsulationTypeFilter;

        private readonly DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string>
            ceilingCavityInsulationCoverageFilter;

        public CeilingAttenuationClassSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingAttenuationClassSystemMetaData,
                CeilingAttenuationClassSystemTypeInfo> metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> subTypeFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> systemCodeFilter,
            DoubleFilterViewModel<ICeilingAttenuationClassSystem> thicknessFilter,
            IntFilterViewModel<ICeilingAttenuationClassSystem> rwFilter,
            IntFilterViewModel<ICeilingAttenuationClassSystem> rwCtrFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> acousticBarrierFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> ceilingLiningFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, int?>
                ceilingCavityMinDepthFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> ceilingCavityInsulationTypeFilter,
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> ceilingCavityInsulationCoverageFilter)
            : base(logger?.ForContextEx<CeilingAttenuationClassSelectorViewModel>(), subTypeFilter, systemCodeFilter,
                thicknessFilter,
                rwFilter,
                rwCtrFilter,
                acousticBarrierFilter,
                ceilingLiningFilter,
                ceilingCavityMinDepthFilter,
                ceilingCavityInsulationTypeFilter,
                ceilingCavityInsulationCoverageFilter)
        {
            // Every dependency except the logger and subTypeFilter is checked here, and a null
            // throws ArgumentNullException naming the parameter. The base constructor has already
            // run by this point, and a null logger reaches it as null through the ?. call.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.acousticBarrierFilter =
                acousticBarrierFilter ?? throw new ArgumentNullException(nameof(acousticBarrierFilter));
            this.ceilingLiningFilter =
                ceilingLiningFilter ?? throw new ArgumentNullException(nameof(ceilingLiningFilter));
            this.ceilingCavityMinDepthFilter = ceilingCavityMinDepthFilter ??
                                               throw new ArgumentNullException(nameof(ceilingCavityMinDepthFilter));
            this.ceilingCavityInsulationTypeFilter = ceilingCavityInsulationTypeFilter ??
                                                     throw new ArgumentNullException(
                                                         nameof(ceilingCavityInsulationTypeFilter));
            this.ceilingCavityInsulationCoverageFilter = ceilingCavityInsulationCoverageFilter ??
                                                         throw new ArgumentNullException(
                                                             nameof(ceilingCavityInsulationCoverageFilter));


            // The thickness, Rw and RwCtr filters make up the "Properties" group. Each group is
            // given this view model, its member filters and its own reset command label.
            FilterGroupViewModel propertyFilters = new FilterGroupViewModel(this, thicknessFilter,
                rwFilter,
                rwCtrFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters"
            };

            FilterGroups.Add(propertyFilters);

            // The five composition filters form the second group, which is added after
            // "Properties" so the groups keep that order in FilterGroups.
            FilterGroupViewModel compositionFilters = new FilterGroupViewModel(this,
                acousticBarrierFilter,
                ceilingLiningFilter,
                ceilingCavityMinDepthFilter,
                ceilingCavityInsulationTypeFilter,
                ceilingCavityInsulationCoverageFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };

            FilterGroups.Add(compositionFilters);
        }

        /// <summary>
        /// A fixed title that does not depend on any loaded data.
        /// </summary>
        public override string DisplayName => "Ceiling Attenuation Class Systems";

        /// <summary>
        /// The cancellation token is passed only to the client call. Once that await returns, the
        /// transforms, AddItem calls and filter updates all run without checking it.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            SystemOptionsResponse<CeilingAttenuationClassSystemData, CeilingAttenuationClassSystemMetaData>
                systemOptions = await client.GetCeilingAttenuationClassSystemOptionsAsync(refresh, cancellationToken);

            // ToList runs every transform before any item is added, so if one record fails to
            // transform, no system from this load is added.
            var systems = systemOptions.Systems
                .Select(x => dataTransformer.Transform(x))
                .ToList();

            // Items are added before the metadata is transformed, so a failure in
            // metaDataTransformer leaves these systems added while SystemType and the filters keep
            // their earlier values.
            systems.ForEach(AddItem);

            var systemType = metaDataTransformer.Transform(systemOptions.MetaData);
            SystemType = systemType;

            // Filters are updated only after all systems are added and SystemType is set. The
            // discrete filters also receive the full loaded list: for three systems with codes A,
            // B and A, systemCodeFilter gets CodeField together with that list of three.
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // The double and int filters get only their metadata field and no system list.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            acousticBarrierFilter.UpdateFrom(systemType.AcousticBarrierField, systems);
            // The ceiling lining filter is driven by CeilingLining1Field.
            ceilingLiningFilter.UpdateFrom(systemType.CeilingLining1Field, systems);
            ceilingCavityMinDepthFilter.UpdateFrom(systemType.CeilingCavityMinDepthField, systems);
            ceilingCavityInsulationTypeFilter.UpdateFrom(systemType.CeilingCavityInsulationTypeField, systems);
            ceilingCavityInsulationCoverageFilter.UpdateFrom(systemType.CeilingCavityInsulationCoverageField, systems);
        }
    }
}

/*
 * Builds the selector for ceiling-under-joist systems. The constructor checks and stores an API
 * client, two transformers and thirteen filters, then passes all fourteen filters to the base
 * selector, including subTypeFilter, which is not stored. Twelve filters are placed in two groups:
 * thickness, fire protection, frl, risf, rw, rwCtr and lnw go under "Properties", and the floor
 * covering, flooring, ceiling lining and cavity filters go under "Composition". LoadAsync fetches
 * the system options, transforms and adds each system, and turns the metadata into SystemType. It
 * then updates every stored filter from its metadata field, giving the discrete filters the loaded
 * systems as well.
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
    public class CeilingUnderJoistSelectorViewModel :
        SystemSelectorViewModel<CeilingUnderJoistSystem>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem> dataTransformer;

        private readonly IFentedorMetaDataTransformer<ICeilingUnderJoistSystemMetaData,
                CeilingUnderJoistSystemTypeInfo>
            metaDataTransformer;

        /// <summary>
        /// Kept so LoadAsync can update it; it belongs to neither group built in the constructor.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<ICeilingUnderJoistSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> fireProtectionFilter;
        /// <summary>
        /// frlFilter picks from discrete FireResistanceLevel values, not a numeric range. Like
        /// every discrete filter here, it receives the system list when LoadAsync updates it.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, FireResistanceLevel> frlFilter;
        /// <summary>
        /// risfFilter is discrete over nullable ints, so a system with no value can still appear
        /// among its choices.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?> risfFilter;
        private readonly IntFilterViewModel<ICeilingUnderJoistSystem> rwFilter;
        private readonly IntFilterViewModel<ICeilingUnderJoistSystem> rwCtrFilter;
        /// <summary>
        /// LoadAsync feeds lnwFilter from ImpactLnwField.
        /// </summary>
        private readonly IntFilterViewModel<ICeilingUnderJoistSystem> lnwFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> floorCoveringFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> flooringFilter;
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> ceilingLiningFilter;

        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?>
            ceilingCavityMinDepthFilter;

        /// <summary>
        /// LoadAsync feeds this filter from CeilingCavityInsulationTypeField.
        /// </summary>
        private readonly DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> ceilingCavityInsulationFilter;

        public CeilingUnderJoistSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderJoistSystemMetaData,
                CeilingUnderJoistSystemTypeInfo> metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<ICeilingUnderJoistSystem, string> subTypeFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> systemCodeFilter,
            DoubleFilterViewModel<ICeilingUnderJoistSystem> thicknessFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, FireResistanceLevel> frlFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?> risfFilter,
            IntFilterViewModel<ICeilingUnderJoistSystem> rwFilter, IntFilterViewModel<ICeilingUnderJoistSystem> rwCtrFilter,
            IntFilterViewModel<ICeilingUnderJoistSystem> lnwFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> floorCoveringFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> flooringFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> ceilingLiningFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?>
                ceilingCavityMinDepthFilter,
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> ceilingCavityInsulationFilter)
            : base(logger?.ForContextEx<CeilingUnderJoistSelectorViewModel>(), subTypeFilter, systemCodeFilter,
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
            // Every dependency except the logger and subTypeFilter is checked after the base
            // constructor has run. A null throws ArgumentNullException naming the parameter, while
            // a null logger reaches the base as null through the ?. call.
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
            this.lnwFilter = lnwFilter ?? throw new ArgumentNullException(nameof(lnwFilter));
            this.floorCoveringFilter = floorCoveringFilter ?? throw new ArgumentNullException(nameof(floorCoveringFilter));
            this.flooringFilter =
                flooringFilter ?? throw new ArgumentNullException(nameof(flooringFilter));
            this.ceilingLiningFilter = ceilingLiningFilter ?? throw new ArgumentNullException(nameof(ceilingLiningFilter));
            this.ceilingCavityMinDepthFilter = ceilingCavityMinDepthFilter ??
                                               throw new ArgumentNullException(nameof(ceilingCavityMinDepthFilter));
            this.ceilingCavityInsulationFilter = ceilingCavityInsulationFilter ??
                                                 throw new ArgumentNullException(
                                                     nameof(ceilingCavityInsulationFilter));

            

            // The seven property filters, in the order given here, form the "Properties" group.
            // The group is given this view model and its own reset command label.
            FilterGroupViewModel propertyFilters = new FilterGroupViewModel(this, thicknessFilter,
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

            FilterGroups.Add(propertyFilters);

            // The five composition filters form the second group, which is added after
            // "Properties" so the groups keep that order in FilterGroups.
            FilterGroupViewModel compositionFilters = new FilterGroupViewModel(this,
                floorCoveringFilter,
                flooringFilter,
                ceilingLiningFilter,
                ceilingCavityMinDepthFilter,
                ceilingCavityInsulationFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };

            FilterGroups.Add(compositionFilters);
        }

        /// <summary>
        /// A fixed title that does not depend on any loaded data.
        /// </summary>
        public override string DisplayName => "Ceilings Under Joist";

        /// <summary>
        /// The cancellation token is passed only to the client call. After that await returns, the
        /// remaining steps run to the end without checking it.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            SystemOptionsResponse<CeilingUnderJoistSystemData, CeilingUnderJoistSystemMetaData>
                systemOptions = await client.GetCeilingUnderJoistSystemOptionsAsync(refresh, cancellationToken);

            // ToList runs every transform before anything is added, so one failing record means no
            // system from this load is added.
            var systems = systemOptions.Systems
                .Select(x => dataTransformer.Transform(x))
                .ToList();

            // Systems are added before the metadata is transformed, so a metadata transform
            // failure leaves them added while SystemType and the filters keep their earlier
            // values.
            systems.ForEach(AddItem);

            var systemType = metaDataTransformer.Transform(systemOptions.MetaData);
            SystemType = systemType;

            // Filter updates come last, after all systems are added and SystemType is set, so each
            // discrete filter receives the complete list. For example, with four systems, each of
            // those calls gets all four together with its field.
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // The thickness, rw, rwCtr and lnw filters get only a metadata field and no system
            // list.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            fireProtectionFilter.UpdateFrom(systemType.FireProtectionField, systems);
            frlFilter.UpdateFrom(systemType.FrlField, systems);
            risfFilter.UpdateFrom(systemType.RISFField, systems);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            lnwFilter.UpdateFrom(systemType.ImpactLnwField);
            floorCoveringFilter.UpdateFrom(systemType.FloorCoveringField, systems);
            flooringFilter.UpdateFrom(systemType.FlooringField, systems);
            // The ceiling lining filter is driven by CeilingLining1Field.
            ceilingLiningFilter.UpdateFrom(systemType.CeilingLining1Field, systems);
            ceilingCavityMinDepthFilter.UpdateFrom(systemType.CeilingCavityMinDepthField, systems);
            ceilingCavityInsulationFilter.UpdateFrom(systemType.CeilingCavityInsulationTypeField, systems);

        }
    }
}

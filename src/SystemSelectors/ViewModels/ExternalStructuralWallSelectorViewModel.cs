/*
 * Presents external structural wall systems fetched through the API client as a filterable
 * selection list. The constructor hands every filter, including a sub-type filter it does not
 * keep, to the base class and arranges most of them into two named groups. LoadAsync requests the
 * options, converts each system record into a model item, converts the metadata into the system
 * type, and only then feeds that type's fields to the filters. Discrete filters receive the loaded
 * systems along with their field, while the numeric filters are given only the field.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using SystemSelectors.Data;
    using SystemSelectors.Filters;
    using SystemSelectors.Model;
    using SystemSelectors.ViewModels.Filters;

    using Logging.Serilog;
    using Web;
    using Web.Data;
    using Web.Messages;

    public class ExternalStructuralWallSelectorViewModel : SystemSelectorViewModel<ExternalStructuralWallSystem>
    {
        /// <summary>
        /// The client and both transformers are used only by LoadAsync; each is required, so
        /// construction fails without them.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IExternalStructuralWallSystemData, ExternalStructuralWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IExternalStructuralWallSystemMetaData, ExternalStructuralWallSystemTypeInfo> metaDataTransformer;

        /// <summary>
        /// These filters are kept here as well as passed to the base so LoadAsync can update each
        /// one from the loaded type info; the sub-type filter is not stored because this class
        /// never updates it.
        /// </summary>
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<IExternalStructuralWallSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, string> fireProtectionFilter;
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, FireResistanceLevel> frlFilter;
        private readonly IntFilterViewModel<IExternalStructuralWallSystem> rwFilter;
        private readonly IntFilterViewModel<IExternalStructuralWallSystem> rwCtrFilter;
        private readonly DoubleFilterViewModel<IExternalStructuralWallSystem> totalRValueFilter;
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, string> externalCladdingFilter;
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, string> moistureBarrierFilter;
        private readonly DiscreteFilterViewModel<IExternalStructuralWallSystem, string> externalLiningFilter;

        /// <summary>
        /// A null logger is passed to the base as null rather than rejected, unlike the
        /// dependencies checked below, which must all be non-null.
        /// </summary>
        public ExternalStructuralWallSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<IExternalStructuralWallSystemData, ExternalStructuralWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IExternalStructuralWallSystemMetaData, ExternalStructuralWallSystemTypeInfo> metaDataTransformer,
            Serilog.ILogger logger,
            IDiscreteFilterViewModel<ExternalStructuralWallSystem, string> subTypeFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, string> systemCodeFilter,
            DoubleFilterViewModel<IExternalStructuralWallSystem> thicknessFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, FireResistanceLevel> frlFilter,
            IntFilterViewModel<IExternalStructuralWallSystem> rwFilter,
            IntFilterViewModel<IExternalStructuralWallSystem> rwCtrFilter,
            DoubleFilterViewModel<IExternalStructuralWallSystem> totalRValueFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, string> externalCladdingFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, string> moistureBarrierFilter,
            DiscreteFilterViewModel<IExternalStructuralWallSystem, string> externalLiningFilter)
            : base(logger?.ForContextEx<ExternalStructuralWallSelectorViewModel>(), subTypeFilter, systemCodeFilter, thicknessFilter, fireProtectionFilter, frlFilter, rwFilter, rwCtrFilter, totalRValueFilter, externalCladdingFilter, moistureBarrierFilter, externalLiningFilter)
        {
            // Every dependency is checked before the groups are built, so a missing filter fails
            // construction here rather than being placed into a group.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
            this.frlFilter = frlFilter ?? throw new ArgumentNullException(nameof(frlFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.totalRValueFilter = totalRValueFilter ?? throw new ArgumentNullException(nameof(totalRValueFilter));
            this.externalCladdingFilter = externalCladdingFilter ?? throw new ArgumentNullException(nameof(externalCladdingFilter));
            this.moistureBarrierFilter = moistureBarrierFilter ?? throw new ArgumentNullException(nameof(moistureBarrierFilter));
            this.externalLiningFilter = externalLiningFilter ?? throw new ArgumentNullException(nameof(externalLiningFilter));

            // The Properties group holds the thickness, fire protection, FRL, Rw, Rw Ctr and total
            // R-value filters; the sub-type and system code filters belong to neither group.
            var performanceFilterGroup = new FilterGroupViewModel(this,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                rwFilter,
                rwCtrFilter,
                totalRValueFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters",
            };
            FilterGroups.Add(performanceFilterGroup);

            // The Composition group covers the three layer filters, and each group carries its own
            // reset command label.
            var compositionFilterGroup = new FilterGroupViewModel(this,
                 externalCladdingFilter,
                 moistureBarrierFilter,
                 externalLiningFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters",
            };

            FilterGroups.Add(compositionFilterGroup);
        }

        /// <summary>
        /// Label shown for this selector; it is fixed text and does not come from the class name.
        /// </summary>
        public override string DisplayName => "External Steel Girt Walls";

        /// <summary>
        /// Order matters here: the metadata must be transformed before any filter update, since
        /// every UpdateFrom call reads a field from the resulting type info, and the discrete
        /// filters need the full list of transformed systems.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            // The refresh flag and the token go straight to the client; if the request throws,
            // nothing below runs, so no items are added and no filter changes.
            SystemOptionsResponse<ExternalStructuralWallSystemData, ExternalStructuralWallSystemMetaData> response =
                await client.GetExternalStructuralWallSystemOptionsAsync(refresh, cancellationToken);

            // ToList runs Transform once per record, so the same instances are both added as items
            // and given to the discrete filters; a deferred query would rerun Transform for each
            // UpdateFrom call and produce new objects.
            var systems = response.Systems.Select(x => dataTransformer.Transform(x)).ToList();
            systems.ForEach(AddItem);

            // The converted type info is also published through the base class's SystemType
            // property.
            ExternalStructuralWallSystemTypeInfo systemType = metaDataTransformer.Transform(response.MetaData);
            SystemType = systemType;

            // The system code filter is updated like the others even though it sits in neither
            // group built by the constructor.
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // Thickness, Rw, Rw Ctr and total R-value filters are updated from their field alone,
            // without the system list.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            fireProtectionFilter.UpdateFrom(systemType.FireProtectionField, systems);
            frlFilter.UpdateFrom(systemType.FrlField, systems);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            totalRValueFilter.UpdateFrom(systemType.TotalRValueField);
            externalCladdingFilter.UpdateFrom(systemType.ExternalCladdingField, systems);
            moistureBarrierFilter.UpdateFrom(systemType.MoistureBarrierField, systems);
            externalLiningFilter.UpdateFrom(systemType.ExternalLiningField, systems);
        }
    }
}

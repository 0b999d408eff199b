/*
 * Lists external steel stud wall systems and filters them for selection. The constructor passes
 * every filter to the base class and keeps its own typed references to all of them except the
 * sub-type filter. It arranges most of those filters into a "Properties" group and a "Composition"
 * group. LoadAsync fetches system options and metadata through the API client and turns each raw
 * system into a model with the data transformer. It adds the models as items, stores the
 * transformed metadata as SystemType, and then refreshes every stored filter from its metadata
 * field. The base class and this class share the same filter instances, so the refresh acts on the
 * filters the base already holds.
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

namespace Fentedor.Revit.SystemSelectors.ViewModels;

/// <summary>
/// Supplies the wall-specific data loading and filter grouping to the generic selector base, typed
/// to ExternalSteelWallSystem.
/// </summary>
public class ExternalSteelWallSelectorViewModel : SystemSelectorViewModel<ExternalSteelWallSystem>
{
    /// <summary>
    /// The client and both transformers are used only in LoadAsync and are required non-null by the
    /// constructor.
    /// </summary>
    private readonly IFentedorApiClient client;
    private readonly IFentedorDataTransformer<IExternalSteelWallSystemData, ExternalSteelWallSystem> dataTransformer;
    private readonly IFentedorMetaDataTransformer<IExternalSteelWallSystemMetaData, ExternalSteelWallSystemTypeInfo> metaDataTransformer;

    /// <summary>
    /// These are the same instances handed to the base constructor. They are kept here with their
    /// concrete types so LoadAsync can call the matching UpdateFrom overload on each one.
    /// </summary>
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> systemCodeFilter;
    private readonly DoubleFilterViewModel<IExternalSteelWallSystem> thicknessFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> fireProtectionFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> frlFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> outsideFrlFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> insideFrlFilter;
    private readonly IntFilterViewModel<IExternalSteelWallSystem> rwFilter;
    private readonly IntFilterViewModel<IExternalSteelWallSystem> rwCtrFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> impactSoundResistantFilter;
    private readonly DoubleFilterViewModel<IExternalSteelWallSystem> totalRValueFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> externalCladdingFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> moistureBarrierFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> externalLiningFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> internalLiningFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, int?> claddingCavitySizeFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, int?> wallCavitySizeFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, int?> wallCavityStudSizeFilter;
    private readonly DiscreteFilterViewModel<IExternalSteelWallSystem, string> wallCavityInsulationFilter;

    /// <summary>
    /// The logger is not checked for null: the null-conditional call passes null to the base when
    /// no logger is given. Every other reference argument is checked below, except subTypeFilter,
    /// which goes only to the base.
    /// </summary>
    public ExternalSteelWallSelectorViewModel(
        IFentedorApiClient client,
        IFentedorDataTransformer<IExternalSteelWallSystemData, ExternalSteelWallSystem> dataTransformer,
        IFentedorMetaDataTransformer<IExternalSteelWallSystemMetaData, ExternalSteelWallSystemTypeInfo> metaDataTransformer,
        ILogger logger,
        IDiscreteFilterViewModel<ExternalSteelWallSystem, string> subTypeFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> systemCodeFilter,
        DoubleFilterViewModel<IExternalSteelWallSystem> thicknessFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> fireProtectionFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> frlFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> outsideFrlFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, FireResistanceLevel> insideFrlFilter,
        IntFilterViewModel<IExternalSteelWallSystem> rwFilter,
        IntFilterViewModel<IExternalSteelWallSystem> rwCtrFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> impactSoundResistantFilter,
        DoubleFilterViewModel<IExternalSteelWallSystem> totalRValueFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> externalCladdingFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> moistureBarrierFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> externalLiningFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> internalLiningFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, int?> claddingCavitySizeFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, int?> wallCavitySizeFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, int?> wallCavityStudSizeFilter,
        DiscreteFilterViewModel<IExternalSteelWallSystem, string> wallCavityInsulationFilter)
        : base(
            logger?.ForContextEx<ExternalSteelWallSelectorViewModel>(),
            subTypeFilter,
            systemCodeFilter,
            thicknessFilter,
            fireProtectionFilter,
            frlFilter,
            outsideFrlFilter,
            insideFrlFilter,
            rwFilter,
            rwCtrFilter,
            impactSoundResistantFilter,
            totalRValueFilter,
            externalCladdingFilter,
            moistureBarrierFilter,
            externalLiningFilter,
            internalLiningFilter,
            claddingCavitySizeFilter,
            wallCavitySizeFilter,
            wallCavityStudSizeFilter,
            wallCavityInsulationFilter)
    {
        // These checks run after the base constructor has already received the same arguments. A
        // null here throws ArgumentNullException only if the base accepted it.
        this.client = client ?? throw new ArgumentNullException(nameof(client));
        this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
        this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));

        // subTypeFilter has no field and no check in this class. Only the base sees it.
        this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
        this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
        this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
        this.frlFilter = frlFilter ?? throw new ArgumentNullException(nameof(frlFilter));
        this.outsideFrlFilter = outsideFrlFilter ?? throw new ArgumentNullException(nameof(outsideFrlFilter));
        this.insideFrlFilter = insideFrlFilter ?? throw new ArgumentNullException(nameof(insideFrlFilter));
        this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
        this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
        this.impactSoundResistantFilter =
            impactSoundResistantFilter ?? throw new ArgumentNullException(nameof(impactSoundResistantFilter));
        this.totalRValueFilter = totalRValueFilter ?? throw new ArgumentNullException(nameof(totalRValueFilter));
        this.externalCladdingFilter =
            externalCladdingFilter ?? throw new ArgumentNullException(nameof(externalCladdingFilter));
        this.moistureBarrierFilter =
            moistureBarrierFilter ?? throw new ArgumentNullException(nameof(moistureBarrierFilter));
        this.externalLiningFilter = externalLiningFilter ?? throw new ArgumentNullException(nameof(externalLiningFilter));
        this.internalLiningFilter = internalLiningFilter ?? throw new ArgumentNullException(nameof(internalLiningFilter));
        this.claddingCavitySizeFilter =
            claddingCavitySizeFilter ?? throw new ArgumentNullException(nameof(claddingCavitySizeFilter));
        this.wallCavitySizeFilter = wallCavitySizeFilter ?? throw new ArgumentNullException(nameof(wallCavitySizeFilter));
        this.wallCavityStudSizeFilter =
            wallCavityStudSizeFilter ?? throw new ArgumentNullException(nameof(wallCavityStudSizeFilter));
        this.wallCavityInsulationFilter =
            wallCavityInsulationFilter ?? throw new ArgumentNullException(nameof(wallCavityInsulationFilter));

        // Add Filter Groups

        var propertiesFilterGroup = new FilterGroupViewModel(this,
            thicknessFilter,
            fireProtectionFilter,
            frlFilter,
            outsideFrlFilter,
            insideFrlFilter,
            rwFilter,
            rwCtrFilter,
            impactSoundResistantFilter,
            totalRValueFilter)
        {
            DisplayName = "Properties",
            ResetFiltersCommandLabel = "Reset Property Filters"
        };

        // systemCodeFilter and subTypeFilter belong to neither group. They are still passed to the
        // base constructor and are not part of either group's reset.
        FilterGroups.Add(propertiesFilterGroup);

        var compositionFilterGroup = new FilterGroupViewModel(this,
            externalCladdingFilter,
            moistureBarrierFilter,
            externalLiningFilter,
            internalLiningFilter,
            claddingCavitySizeFilter,
            wallCavitySizeFilter,
            wallCavityStudSizeFilter,
            wallCavityInsulationFilter)
        {
            DisplayName = "Composition",
            ResetFiltersCommandLabel = "Reset Composition Filters"
        };

        // Groups are added in order, so Properties comes before Composition in FilterGroups.
        FilterGroups.Add(compositionFilterGroup);
    }

    /// <summary>
    /// Fixed title for this selector.
    /// </summary>
    public override string DisplayName => "External Steel Stud Walls";

    /// <summary>
    /// There is no exception handling here. Failures from the client or the transformers propagate
    /// to the caller, and any items added before the failure remain. The cancellation token reaches
    /// only the client call.
    /// </summary>
    protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
    {
        // The refresh flag is passed straight to the client. Its effect, such as bypassing a
        // cached response, is decided there.
        var response = await client.GetExternalSteelWallSystemOptionsAsync(refresh, cancellationToken);

        // ToList materialises the transformed systems once. AddItem and every discrete filter
        // below then share one list instead of re-running the transformer each time the query is
        // enumerated.
        var systemOptions = response.Systems.Select(x => dataTransformer.Transform(x)).ToList();
        // Items are added in the order the response lists them.
        systemOptions.ForEach(AddItem);

        // The metadata is transformed after the systems. The field definitions it yields drive
        // every filter update that follows.
        var data = metaDataTransformer.Transform(response.MetaData);
        // SystemType is assigned before any filter is refreshed, so it already reflects the new
        // metadata when the filters change.
        SystemType = data;

        // Discrete filters receive both the field definition and the loaded systems. The double
        // and int filters receive only the field definition.
        systemCodeFilter.UpdateFrom(data.CodeField, systemOptions);
        // Thickness is a range filter, so only its field metadata is supplied.
        thicknessFilter.UpdateFrom(data.ThicknessField);
        fireProtectionFilter.UpdateFrom(data.FireProtectionField, systemOptions);
        frlFilter.UpdateFrom(data.FrlField, systemOptions);
        outsideFrlFilter.UpdateFrom(data.OutsideFrlField, systemOptions);
        insideFrlFilter.UpdateFrom(data.InsideFrlField, systemOptions);
        // Rw and Rw+Ctr are integer range filters and likewise take only the field metadata.
        rwFilter.UpdateFrom(data.RwField);
        rwCtrFilter.UpdateFrom(data.RwCtrField);
        impactSoundResistantFilter.UpdateFrom(data.ImpactSoundResistantField, systemOptions);
        // Total R-value is a double range filter updated from its field alone.
        totalRValueFilter.UpdateFrom(data.TotalRValueField);
        externalCladdingFilter.UpdateFrom(data.ExternalCladdingField, systemOptions);
        moistureBarrierFilter.UpdateFrom(data.MoistureBarrierField, systemOptions);
        externalLiningFilter.UpdateFrom(data.ExternalLiningField, systemOptions);
        internalLiningFilter.UpdateFrom(data.InternalLiningField, systemOptions);
        claddingCavitySizeFilter.UpdateFrom(data.CladdingCavitySizeField, systemOptions);
        wallCavitySizeFilter.UpdateFrom(data.WallCavitySizeField, systemOptions);
        // The stud-size filter is fed from WallCavityFramingSizeField, the one place where the
        // filter and metadata field names differ.
        wallCavityStudSizeFilter.UpdateFrom(data.WallCavityFramingSizeField, systemOptions);
        // This is the last filter refreshed. All nineteen stored filters are updated on every
        // load, regardless of the refresh flag.
        wallCavityInsulationFilter.UpdateFrom(data.WallCavityInsulationTypeField, systemOptions);
    }
}

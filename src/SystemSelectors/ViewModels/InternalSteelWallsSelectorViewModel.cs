/*
 * Presents internal steel stud partition wall systems for selection. The constructor takes an API
 * client, two transformers and fifteen filter view models, checks them, hands all the filters to
 * the base selector, and places thirteen of them into a Properties group and a Composition group.
 * LoadAsync later fetches the system options from the client and converts each system record into
 * a model added through AddItem. It then converts the metadata into the system type info and
 * reconfigures each stored filter from that type's field descriptions. Discrete filters also
 * receive the loaded systems, while the numeric range filters receive only their field.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Messages;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Typed to InternalSteelStudWallSystem, so the base selector holds these models as its items,
    /// and SystemType is set to InternalSteelStudWallSystemTypeInfo during loading.
    /// </summary>
    public class InternalSteelWallsSelectorViewModel : SystemSelectorViewModel<InternalSteelStudWallSystem>
    {
        /// <summary>
        /// All dependencies come in through this constructor, which suits resolution by a
        /// container. The logger is scoped to this class when one is given. If it is null, null is
        /// passed on to the base.
        /// </summary>
        public InternalSteelWallsSelectorViewModel(
            IFentedorApiClient client,
            IFentedorDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IInternalSteelStudWallSystemMetaData, InternalSteelStudWallSystemTypeInfo>
                metaDataTransformer,
            ILogger logger,
            IDiscreteFilterViewModel<IInternalSteelStudWallSystem, string> subTypeFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> systemCodeFilter,
            DoubleFilterViewModel<IInternalSteelStudWallSystem> thicknessFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> fireProtectionFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, FireResistanceLevel> nonLoadBearingFrlFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, FireResistanceLevel> loadBearingFrlFilter,
            IntFilterViewModel<IInternalSteelStudWallSystem> rwFilter,
            IntFilterViewModel<IInternalSteelStudWallSystem> rwCtrFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> impactSoundResistantFilter,
            DoubleFilterViewModel<IInternalSteelStudWallSystem> totalRValueFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> side1LiningFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> side2LiningFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, int?> cavitySizeFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, int?> cavityStudSizeFilter,
            DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> cavityInsulationFilter)
            : base(logger?.ForContextEx<InternalSteelWallsSelectorViewModel>(), subTypeFilter, systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                nonLoadBearingFrlFilter,
                loadBearingFrlFilter,
                rwFilter,
                rwCtrFilter,
                impactSoundResistantFilter,
                totalRValueFilter,
                side1LiningFilter,
                side2LiningFilter,
                cavitySizeFilter,
                cavityStudSizeFilter,
                cavityInsulationFilter)
        {
            // Each stored dependency is null-checked, so a missing one fails at construction with
            // its parameter name rather than later inside LoadAsync.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer =
                metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));

            // subTypeFilter has no field of its own. It is only handed to the base constructor, so
            // LoadAsync never updates it.
            this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
            this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
            this.fireProtectionFilter = fireProtectionFilter ??
                                        throw new ArgumentNullException(nameof(fireProtectionFilter));
            this.nonLoadBearingFrlFilter = nonLoadBearingFrlFilter ??
                                           throw new ArgumentNullException(nameof(nonLoadBearingFrlFilter));
            this.loadBearingFrlFilter =
                loadBearingFrlFilter ?? throw new ArgumentNullException(nameof(loadBearingFrlFilter));
            this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
            this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
            this.impactSoundResistantFilter = impactSoundResistantFilter ??
                                              throw new
                                                  ArgumentNullException(nameof(impactSoundResistantFilter));
            this.totalRValueFilter = totalRValueFilter ?? throw new
                ArgumentNullException(nameof(totalRValueFilter));
            this.side1LiningFilter = side1LiningFilter ?? throw new ArgumentNullException(nameof(side1LiningFilter));
            this.side2LiningFilter = side2LiningFilter ?? throw new ArgumentNullException(nameof(side2LiningFilter));
            this.cavitySizeFilter = cavitySizeFilter ??
                                    throw new ArgumentNullException(nameof(cavitySizeFilter));
            this.cavityStudSizeFilter = cavityStudSizeFilter ??
                                        throw new
                                            ArgumentNullException(nameof(cavityStudSizeFilter));
            this.cavityInsulationFilter = cavityInsulationFilter ??
                                          throw new ArgumentNullException(nameof(cavityInsulationFilter));

            // Groups eight filters about performance: thickness, fire protection, both fire
            // resistance levels, the two sound ratings, impact sound and total R value. The group
            // is built with this view model, and its reset label names only these property
            // filters.
            var propertyFilterGroup = new FilterGroupViewModel(this,
                thicknessFilter, fireProtectionFilter, nonLoadBearingFrlFilter, loadBearingFrlFilter, rwFilter, rwCtrFilter,
                impactSoundResistantFilter, totalRValueFilter)
            {
                DisplayName = "Properties",
                ResetFiltersCommandLabel = "Reset Property Filters"
            };
            // Groups are added in this order, so Properties comes before Composition in
            // FilterGroups. systemCodeFilter and subTypeFilter go into neither group here.
            FilterGroups.Add(propertyFilterGroup);

            // Groups the five filters describing how the wall is built: each side's lining and the
            // cavity's size, stud size and insulation.
            var compositionFilterGroup = new FilterGroupViewModel(this,
                side1LiningFilter, side2LiningFilter, cavitySizeFilter, cavityStudSizeFilter, cavityInsulationFilter)
            {
                DisplayName = "Composition",
                ResetFiltersCommandLabel = "Reset Composition Filters"
            };
            FilterGroups.Add(compositionFilterGroup);
        }

        /// <summary>
        /// Fixed label for this selector, overriding the base DisplayName.
        /// </summary>
        public override string DisplayName => "Internal Steel Stud Partition Walls";

        /// <summary>
        /// refresh and cancellationToken are passed straight to the client call. If that call
        /// throws or is cancelled, no items are added and no filters change.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            SystemOptionsResponse<InternalSteelStudWallSystemData, InternalSteelStudWallSystemMetaData> response =
                await client.GetInternalSteelStudWallSystemOptionsAsync(refresh, cancellationToken);
            // ToList materialises the list so each record is transformed once. The same model
            // instances are then both added as items and used to fill the filters.
            var systems = response.Systems.Select(x => dataTransformer.Transform(x)).ToList();
            // Items are added before the filters are updated, so the filters are built from the
            // full loaded set. Loading again would call AddItem again for every system.
            systems.ForEach(AddItem);
            // The metadata transformer turns the response metadata into field descriptions.
            // SystemType is assigned before any filter reads those fields.
            InternalSteelStudWallSystemTypeInfo systemType = metaDataTransformer.Transform(response.MetaData);
            SystemType = systemType;

            // The discrete filters get both the field and the loaded systems. For example,
            // cavitySizeFilter receives CavitySizeField together with every loaded system, typed
            // as int? values.
            systemCodeFilter.UpdateFrom(systemType.CodeField, systems);
            // Range filters such as thickness (double), Rw, RwCtr (int) and total R value (double)
            // receive only their field description, with no system list.
            thicknessFilter.UpdateFrom(systemType.ThicknessField);
            fireProtectionFilter.UpdateFrom(systemType.FireProtectionField, systems);
            nonLoadBearingFrlFilter.UpdateFrom(systemType.NonLoadBearingFrlField, systems);
            loadBearingFrlFilter.UpdateFrom(systemType.LoadBearingFrlField, systems);
            rwFilter.UpdateFrom(systemType.RwField);
            rwCtrFilter.UpdateFrom(systemType.RwCtrField);
            impactSoundResistantFilter.UpdateFrom(systemType.ImpactSoundResistantField, systems);
            totalRValueFilter.UpdateFrom(systemType.TotalRValueField);
            // Each lining filter reads only the first layer field of its side, Side1Layer1Field or
            // Side2Layer1Field.
            side1LiningFilter.UpdateFrom(systemType.Side1Layer1Field, systems);
            side2LiningFilter.UpdateFrom(systemType.Side2Layer1Field, systems);
            cavitySizeFilter.UpdateFrom(systemType.CavitySizeField, systems);
            // The stud size filter is driven by the cavity framing size field.
            cavityStudSizeFilter.UpdateFrom(systemType.CavityFramingSizeField, systems);
            cavityInsulationFilter.UpdateFrom(systemType.CavityInsulationTypeField, systems);
        }

        /// <summary>
        /// Source of the system options response, called once per LoadAsync.
        /// </summary>
        private readonly IFentedorApiClient client;
        /// <summary>
        /// Turns each system data record from the response into an InternalSteelStudWallSystem
        /// model.
        /// </summary>
        private readonly IFentedorDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>
            dataTransformer;
        /// <summary>
        /// Turns the response metadata into the type info whose fields configure the filters.
        /// </summary>
        private readonly IFentedorMetaDataTransformer<IInternalSteelStudWallSystemMetaData,
                InternalSteelStudWallSystemTypeInfo>
            metaDataTransformer;

        /// <summary>
        /// These fields hold the same filter instances the base received, kept here so LoadAsync
        /// can call UpdateFrom on each of them.
        /// </summary>
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> systemCodeFilter;
        private readonly DoubleFilterViewModel<IInternalSteelStudWallSystem> thicknessFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> fireProtectionFilter;
        /// <summary>
        /// The two fire resistance level filters share one element type, FireResistanceLevel, and
        /// are told apart only by the field each is updated from.
        /// </summary>
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, FireResistanceLevel>
            nonLoadBearingFrlFilter;

        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, FireResistanceLevel> loadBearingFrlFilter;
        private readonly IntFilterViewModel<IInternalSteelStudWallSystem> rwFilter;
        private readonly IntFilterViewModel<IInternalSteelStudWallSystem> rwCtrFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> impactSoundResistantFilter;
        private readonly DoubleFilterViewModel<IInternalSteelStudWallSystem> totalRValueFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> side1LiningFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> side2LiningFilter;
        /// <summary>
        /// The two cavity filters use int?, so systems without a cavity value can still be
        /// represented in them.
        /// </summary>
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, int?> cavitySizeFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, int?> cavityStudSizeFilter;
        private readonly DiscreteFilterViewModel<IInternalSteelStudWallSystem, string> cavityInsulationFilter;
    }
}

/*
 * Backs the steel stud ceiling selector. The constructor hands every injected filter to the base
 * class, and keeps its own references to the filters it later refreshes. It also arranges the
 * property filters and the composition filters into two display groups. LoadAsync fetches the
 * ceiling options from the API client and turns each record into a system with the data
 * transformer. It adds the systems to the selector, builds the type info from the response
 * metadata, and then feeds each filter its field definition.
 */
#region Using Directives

using System;
using System.Linq;
using System.Threading.Tasks;

using Serilog;


using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.SystemSelectors.Model;

using IFilter = Fentedor.Revit.SystemSelectors.Filters.IFilter;

using DiscreteFilterViewModel = Fentedor.Revit.SystemSelectors.ViewModels.Filters.DiscreteFilterViewModel<
	Fentedor.Revit.SystemSelectors.Model.IHorizontalSteelStudCeilingSystem,
	string>;

using HorizontalSteelStudCeilingSystemData = Fentedor.Revit.Web.Data.HorizontalSteelStudCeilingSystemData;

#endregion



namespace Fentedor.Revit.SystemSelectors.ViewModels
{
	public class HorizontalSteelStudCeilingSelectorViewModel
		: SystemSelectorViewModel<HorizontalSteelStudCeilingSystem>
	{
		/// <summary>
		/// The client and the two transformers are used only by LoadAsync, to fetch the options and
		/// convert the response.
		/// </summary>
		private readonly IFentedorApiClient client;
		private readonly IFentedorDataTransformer<IHorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystem> dataTransformer;
		private readonly IFentedorMetaDataTransformer<IHorizontalSteelStudCeilingSystemMetaData, HorizontalSteelStudCeilingSystemTypeInfo> metaDataTransformer;
		/// <summary>
		/// The same filter instances also go to the base constructor. They are stored here so
		/// LoadAsync can call UpdateFrom on each one after loading. subTypeFilter is not stored, so
		/// this class never updates it.
		/// </summary>
		private readonly DiscreteFilterViewModel systemCodeFilter;
		private readonly DoubleFilterViewModel<IHorizontalSteelStudCeilingSystem> thicknessFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> fireProtectionFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, FireResistanceLevel> frlFromAboveFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, FireResistanceLevel> frlFromBelowFilter;
		private readonly IntFilterViewModel<IHorizontalSteelStudCeilingSystem> rwFilter;
		private readonly IntFilterViewModel<IHorizontalSteelStudCeilingSystem> rwCtrFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> aboveSideLiningFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> belowSideLiningFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, int?> cavitySizeFilter;
		private readonly DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> cavityInsulationFilter;

		/// <summary>
		/// A null logger is not rejected. The null-conditional call passes null to the base in
		/// place of a context logger.
		/// </summary>
		public HorizontalSteelStudCeilingSelectorViewModel(
			IFentedorApiClient client,
			IFentedorDataTransformer<IHorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystem> dataTransformer,
			IFentedorMetaDataTransformer<IHorizontalSteelStudCeilingSystemMetaData, HorizontalSteelStudCeilingSystemTypeInfo> metaDataTransformer,
			ILogger logger,

			IDiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> subTypeFilter,
			DiscreteFilterViewModel systemCodeFilter,
			DoubleFilterViewModel<IHorizontalSteelStudCeilingSystem> thicknessFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> fireProtectionFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, FireResistanceLevel> frlFromAboveFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, FireResistanceLevel> frlFromBelowFilter,
			IntFilterViewModel<IHorizontalSteelStudCeilingSystem> rwFilter,
			IntFilterViewModel<IHorizontalSteelStudCeilingSystem> rwCtrFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> aboveSideLiningFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> belowSideLiningFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, int?> cavitySizeFilter,
			DiscreteFilterViewModel<IHorizontalSteelStudCeilingSystem, string> cavityInsulationFilter)
			
			: base(logger?.ForContextEx<HorizontalSteelStudCeilingSelectorViewModel>(), subTypeFilter, systemCodeFilter,
					thicknessFilter, fireProtectionFilter, frlFromAboveFilter, frlFromBelowFilter,
					rwFilter, rwCtrFilter, aboveSideLiningFilter, belowSideLiningFilter,
					cavitySizeFilter, cavityInsulationFilter)
		{
			// These checks run after the base constructor has already received the same arguments.
			// A null filter therefore reaches the base before any exception is thrown here.
			// Neither logger nor subTypeFilter is checked in this class.
			this.client = client ?? throw new ArgumentNullException(nameof(client));
			this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
			this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
			this.systemCodeFilter = systemCodeFilter ?? throw new ArgumentNullException(nameof(systemCodeFilter));
			this.thicknessFilter = thicknessFilter ?? throw new ArgumentNullException(nameof(thicknessFilter));
			this.fireProtectionFilter = fireProtectionFilter ?? throw new ArgumentNullException(nameof(fireProtectionFilter));
			this.frlFromAboveFilter = frlFromAboveFilter ?? throw new ArgumentNullException(nameof(frlFromAboveFilter));
			this.frlFromBelowFilter = frlFromBelowFilter ?? throw new ArgumentNullException(nameof(frlFromBelowFilter));
			this.rwFilter = rwFilter ?? throw new ArgumentNullException(nameof(rwFilter));
			this.rwCtrFilter = rwCtrFilter ?? throw new ArgumentNullException(nameof(rwCtrFilter));
			this.aboveSideLiningFilter = aboveSideLiningFilter ?? throw new ArgumentNullException(nameof(aboveSideLiningFilter));
			this.belowSideLiningFilter = belowSideLiningFilter ?? throw new ArgumentNullException(nameof(belowSideLiningFilter));
			this.cavitySizeFilter = cavitySizeFilter ?? throw new ArgumentNullException(nameof(cavitySizeFilter));
			this.cavityInsulationFilter = cavityInsulationFilter ?? throw new ArgumentNullException(nameof(cavityInsulationFilter));

			{
				// The braces scope the group variable, so the same name can be reused for the
				// second group. This group holds thickness, fire protection, both FRL filters and
				// both Rw filters.
				var group = new FilterGroupViewModel(this,
					thicknessFilter, fireProtectionFilter,
					frlFromAboveFilter, frlFromBelowFilter, rwFilter, rwCtrFilter)
				{
					DisplayName = "Properties",
					ResetFiltersCommandLabel = "Reset Property Filters",
				};

				// Groups are added in order, so Properties comes before Composition in
				// FilterGroups.
				FilterGroups.Add(group);
			}

			{
				// The composition group holds the lining, cavity size and insulation filters. The
				// system code and sub-type filters belong to neither group built here.
				var group = new FilterGroupViewModel(this,
					aboveSideLiningFilter, belowSideLiningFilter,
					cavitySizeFilter, cavityInsulationFilter)
				{
					DisplayName = "Composition",
					ResetFiltersCommandLabel = "Reset Composition Filters"
				};

				FilterGroups.Add(group);
			}
		}

		public override string DisplayName => "Steel Stud Ceilings";

		/// <summary>
		/// The refresh flag and the cancellation token are passed only to the client call. Once the
		/// response arrives, the transforming, adding and filter updates run without checking the
		/// token.
		/// </summary>
		protected override async Task LoadAsync(bool refresh, System.Threading.CancellationToken cancellationToken)
		{
			var response = await client.GetHorizontalSteelStudCeilingSystemOptionsAsync(refresh, cancellationToken);

			// ToList runs the transformer once per record. The same list is then reused by AddItem
			// and by every discrete filter update, instead of being transformed again on each
			// enumeration.
			var systems = response.Systems
				.Select(x => dataTransformer.Transform(x))
				.ToList();

			// The systems are added before the metadata is processed, so they are already in the
			// selector when SystemType and the filters change.
			systems.ForEach(AddItem);

			// A single type info object is built from the metadata. It supplies SystemType and the
			// field definition for each filter below.
			var typeInfo = metaDataTransformer.Transform(response.MetaData);

			SystemType = typeInfo;

			// Each discrete filter receives both its field and the loaded systems. The thickness
			// filter and the two Rw filters receive only their field definition.
			systemCodeFilter.UpdateFrom(typeInfo.CodeField, systems);
			thicknessFilter.UpdateFrom(typeInfo.ThicknessField);
			fireProtectionFilter.UpdateFrom(typeInfo.FireProtectionField, systems);
			frlFromAboveFilter.UpdateFrom(typeInfo.FrlFromAboveField, systems);
			frlFromBelowFilter.UpdateFrom(typeInfo.FrlFromBelowField, systems);
			rwFilter.UpdateFrom(typeInfo.RwField);
			rwCtrFilter.UpdateFrom(typeInfo.RwCtrField);
			aboveSideLiningFilter.UpdateFrom(typeInfo.AboveSideLiningField, systems);
			belowSideLiningFilter.UpdateFrom(typeInfo.BelowSideLiningField, systems);
			cavitySizeFilter.UpdateFrom(typeInfo.CavitySizeField, systems);
			// The cavity insulation filter is driven by the CavityInsulationTypeField of the
			// metadata.
			cavityInsulationFilter.UpdateFrom(typeInfo.CavityInsulationTypeField, systems);
		}
	}
}

/*
 * Assembles a HorizontalSteelStudCeilingSelectorViewModel by asking the filter factory for one
 * filter per ceiling property and passing those filters, with the API client, both transformers
 * and the logger, to the view model. Every filter is typed over IHorizontalSteelStudCeilingSystem
 * and reads its value through a lambda. Nullable numbers and optional objects are turned into a
 * plain int or a string, or null, inside those lambdas before the filter sees them. Dependencies
 * are checked once in the constructor, and each Create call asks the filter factory again and
 * returns a new view model.
 */
using System;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
	public class HorizontalSteelStudCeilingSelectorViewModelFactory : Composition.IFactory<HorizontalSteelStudCeilingSelectorViewModel>
	{
		private readonly IFentedorApiClient client;
		private readonly Data.IFentedorDataTransformer<Web.Data.IHorizontalSteelStudCeilingSystemData, Model.HorizontalSteelStudCeilingSystem> dataTransformer;
		private readonly Data.IFentedorMetaDataTransformer<Web.Data.IHorizontalSteelStudCeilingSystemMetaData, Model.HorizontalSteelStudCeilingSystemTypeInfo> metaDataTransformer;
		private readonly ISystemSelectorFilterViewModelFactory filterFactory;
		private readonly ILogger logger;

		public HorizontalSteelStudCeilingSelectorViewModelFactory(IFentedorApiClient client,
			Data.IFentedorDataTransformer<Web.Data.IHorizontalSteelStudCeilingSystemData, Model.HorizontalSteelStudCeilingSystem> dataTransformer,
			Data.IFentedorMetaDataTransformer<Web.Data.IHorizontalSteelStudCeilingSystemMetaData, Model.HorizontalSteelStudCeilingSystemTypeInfo> metaDataTransformer,
			ISystemSelectorFilterViewModelFactory filterFactory,
			ILogger logger)
		{
			this.client = client ?? throw new ArgumentNullException(nameof(client));
			this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
			this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
			this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
			// Same pattern as the other dependencies: a null logger, or a null result from
			// ForContextEx, throws ArgumentNullException.
			this.logger = logger?.ForContextEx<HorizontalSteelStudCeilingSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
		}

		public HorizontalSteelStudCeilingSelectorViewModel Create()
		{
			// AddItem returns the filter, so the three ceiling subtypes chain onto one filter, and
			// each of them is passed true.
			var subTypeFilter = this.filterFactory
				.CreateSubTypeFilter<IHorizontalSteelStudCeilingSystem>()
				.AddItem("Lined Both Sides", true)
				.AddItem("Lined Above Side Only", true)
				.AddItem("Lined Below Side Only", true);

			var systemCodeFilter = this.filterFactory.CreateSystemCodeFilter<IHorizontalSteelStudCeilingSystem>();

			var thicknessFilter = this.filterFactory
				.CreateDoubleFilterViewModel<IHorizontalSteelStudCeilingSystem>(x => x.Thickness);

			var fireProtectionFilter = this.filterFactory
				.CreateFireProtectionFilter<IHorizontalSteelStudCeilingSystem>(x => x.FireProtection);

			// FRL Filter
			var frlFromAboveFilter = this.filterFactory
				.CreateFrlFilter<IHorizontalSteelStudCeilingSystem>(x => x.FrlFromAbove);
			// Fire resistance is filtered separately for each direction, with one FRL filter
			// reading FrlFromAbove and another reading FrlFromBelow.
			var frlFromBelowFilter = this.filterFactory
				.CreateFrlFilter<IHorizontalSteelStudCeilingSystem>(x => x.FrlFromBelow);

			// A null Rw is filtered as 0, so Rw null gives 0 and Rw 45 gives 45, and a system with
			// no rating still passes through the lambda without an exception.
			var rwFilter = this.filterFactory
				.CreateIntFilterViewModel<IHorizontalSteelStudCeilingSystem>(x => x.Rw ?? 0);

			// RwCtr uses the same rule as Rw, so a null value becomes 0.
			var rwCtrFilter = this.filterFactory
				.CreateIntFilterViewModel<IHorizontalSteelStudCeilingSystem>(x => x.RwCtr ?? 0);

			// ?.ToString() gives null for a missing lining instead of throwing, so the lining
			// filter receives null for that system.
			var aboveSideLiningFilter = this.filterFactory
				.CreateLiningFilter<IHorizontalSteelStudCeilingSystem>(x => x.AboveSideLining?.ToString());

			var belowSideLiningFilter = this.filterFactory
				.CreateLiningFilter<IHorizontalSteelStudCeilingSystem>(x => x.BelowSideLining?.ToString());

			var cavitySizeFilter = this.filterFactory
				.CreateCavitySizeFilter<IHorizontalSteelStudCeilingSystem>(x => x.CavitySize);

			// A missing insulation type becomes null here in the same way as a missing lining.
			var cavityInsulationTypeFilter = this.filterFactory
				.CreateInsulationTypeFilter<IHorizontalSteelStudCeilingSystem>(x => x.CavityInsulationType?.ToString());

			// Named arguments match each filter to its parameter by name. Many of these parameters
			// are filters of the same kind, so this keeps the FRL, Rw and lining filters from
			// being swapped if the argument order changes.
			return new HorizontalSteelStudCeilingSelectorViewModel(
				this.client,
				this.dataTransformer,
				this.metaDataTransformer,
				this.logger,
				subTypeFilter: subTypeFilter,
				systemCodeFilter: systemCodeFilter,
				thicknessFilter: thicknessFilter,
				fireProtectionFilter: fireProtectionFilter,
				frlFromAboveFilter: frlFromAboveFilter,
				frlFromBelowFilter: frlFromBelowFilter,
				rwFilter: rwFilter,
				rwCtrFilter: rwCtrFilter,
				aboveSideLiningFilter: aboveSideLiningFilter,
				belowSideLiningFilter: belowSideLiningFilter,
				cavitySizeFilter: cavitySizeFilter,
				cavityInsulationFilter: cavityInsulationTypeFilter);
		}
	}
}

/*
 * Assembles an InternalSteelWallsSelectorViewModel by asking the filter factory for one filter per
 * wall property, then passing those filters, the API client, both transformers and the logger to
 * the view model. Each filter is typed over IInternalSteelStudWallSystem and reads its value
 * through a lambda. Nullable ratings become 0, and linings and insulation become strings, inside
 * those lambdas. Dependencies are checked once in the constructor, and each Create call builds the
 * filter set again through the factory and returns a new view model.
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
	public class InternalSteelWallsSelectorViewModelFactory : Composition.IFactory<InternalSteelWallsSelectorViewModel>
	{
		private readonly IFentedorApiClient client;
		private readonly Data.IFentedorDataTransformer<Web.Data.IInternalSteelStudWallSystemData, Model.InternalSteelStudWallSystem> dataTransformer;
		private readonly Data.IFentedorMetaDataTransformer<Web.Data.IInternalSteelStudWallSystemMetaData, Model.InternalSteelStudWallSystemTypeInfo> metaDataTransformer;
		private readonly ISystemSelectorFilterViewModelFactory filterFactory;
		private readonly ILogger logger;

		public InternalSteelWallsSelectorViewModelFactory(IFentedorApiClient client,
			Data.IFentedorDataTransformer<Web.Data.IInternalSteelStudWallSystemData, Model.InternalSteelStudWallSystem> dataTransformer,
			Data.IFentedorMetaDataTransformer<Web.Data.IInternalSteelStudWallSystemMetaData, Model.InternalSteelStudWallSystemTypeInfo> metaDataTransformer,
			ISystemSelectorFilterViewModelFactory filterFactory,
			ILogger logger)
		{
			this.client = client ?? throw new ArgumentNullException(nameof(client));
			this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
			this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
			this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
			// A null logger, or a null result from ForContextEx, throws ArgumentNullException, and
			// the logger returned by ForContextEx is the one passed to every view model.
			this.logger = logger?.ForContextEx<InternalSteelWallsSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
		}

		public InternalSteelWallsSelectorViewModel Create()
		{
			// Subtype Filter
			var subTypeFilter = this.filterFactory
				.CreateSubTypeFilter<IInternalSteelStudWallSystem>()
				.AddItem("Lined One Side Only", true)
				.AddItem("Single Studs Lined Both Sides", true, true, "Single Studs Lined Both Sides with Mixed Boards")
				.AddItem("Double Studs Lined Both Sides", true, true, "Double Studs Lined Both Sides with Mixed Boards")
				.AddItem("Staggered Studs Lined Both Sides", true, true, "Staggered Studs Lined Both Sides with Mixed Boards")
				.AddItem("Single Acoustic Studs Lined Both Sides", true, true, "Single Acoustic Studs Lined Both Sides with Mixed Boards");

			var systemCodeFilter = this.filterFactory.CreateSystemCodeFilter<IInternalSteelStudWallSystem>();

			var thicknessFilter = this.filterFactory
				.CreateDoubleFilterViewModel<IInternalSteelStudWallSystem>(x => x.Thickness);

			var fireProtectionFilter = this.filterFactory
				.CreateFireProtectionFilter<IInternalSteelStudWallSystem>(x => x.FireProtection);

			// FRL Filter
			var nonLoadBearingFrlFilter = this.filterFactory
				.CreateFrlFilter<IInternalSteelStudWallSystem>(x => x.NonLoadBearingFrl);
			// Walls get two FRL filters, one reading NonLoadBearingFrl and one reading
			// LoadBearingFrl, so each rating is filtered on its own.
			var loadBearingFrlFilter = this.filterFactory
				.CreateFrlFilter<IInternalSteelStudWallSystem>(x => x.LoadBearingFrl);

			// A null Rw is filtered as 0 (null gives 0, 52 gives 52), and RwCtr below follows the
			// same rule.
			var rwFilter = this.filterFactory
				.CreateIntFilterViewModel<IInternalSteelStudWallSystem>(x => x.Rw ?? 0);

			var rwCtrFilter = this.filterFactory
				.CreateIntFilterViewModel<IInternalSteelStudWallSystem>(x => x.RwCtr ?? 0);

			// Impact sound resistance has its own filter type and reads ImpactSoundResistant
			// directly, with no conversion.
			var iscrFilter = this.filterFactory
				.CreateImpactSoundResistantFilter<IInternalSteelStudWallSystem>(x => x.ImpactSoundResistant);

			// TotalRValue uses the same double filter as Thickness, so both are filtered as plain
			// double values.
			var rValueFilter = this.filterFactory
				.CreateDoubleFilterViewModel<IInternalSteelStudWallSystem>(x => x.TotalRValue);

			// Side1Linings and Side2Linings are turned into strings with GetDisplayValue, not with
			// ToString as the insulation type is.
			var side1LiningFilter = this.filterFactory
				.CreateLiningFilter<IInternalSteelStudWallSystem>(x => x.Side1Linings.GetDisplayValue());
			var side2LiningFilter = this.filterFactory
				.CreateLiningFilter<IInternalSteelStudWallSystem>(x => x.Side2Linings.GetDisplayValue());

			var cavitySizeFilter = this.filterFactory
				.CreateCavitySizeFilter<IInternalSteelStudWallSystem>(x => x.CavitySize);

			// Stud size is filtered apart from cavity size, with CavityStudSize and CavitySize
			// each getting a filter of its own.
			var cavityStudSizeFilter = this.filterFactory
				.CreateCavityStudSizeFilter<IInternalSteelStudWallSystem>(x => x.CavityStudSize);

			var cavityInsulationTypeFilter = this.filterFactory
				.CreateInsulationTypeFilter<IInternalSteelStudWallSystem>(x => x.CavityInsulationType?.ToString());

			// Named arguments bind each of the fifteen filters to its parameter by name, so a
			// reordering here cannot silently swap filters of the same kind, such as the two FRL
			// or two lining filters.
			return new InternalSteelWallsSelectorViewModel(
				this.client,
				this.dataTransformer,
				this.metaDataTransformer,
				this.logger,
				subTypeFilter: subTypeFilter,
				systemCodeFilter: systemCodeFilter,
				thicknessFilter: thicknessFilter,
				fireProtectionFilter: fireProtectionFilter,
				nonLoadBearingFrlFilter: nonLoadBearingFrlFilter,
				loadBearingFrlFilter: loadBearingFrlFilter,
				rwFilter: rwFilter,
				rwCtrFilter: rwCtrFilter,
				impactSoundResistantFilter: iscrFilter,
				totalRValueFilter: rValueFilter,
				side1LiningFilter: side1LiningFilter,
				side2LiningFilter: side2LiningFilter,
				cavitySizeFilter: cavitySizeFilter,
				cavityStudSizeFilter: cavityStudSizeFilter,
				cavityInsulationFilter: cavityInsulationTypeFilter);
		}
	}
}

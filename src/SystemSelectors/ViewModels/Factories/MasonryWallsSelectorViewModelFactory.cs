/*
 * Builds the masonry wall system selector view model by creating its full set of filter view
 * models from one shared filter factory. It hands those filters to the view model's constructor
 * together with the API client, both transformers and the logger. The constructor only collects
 * and null-checks services, and all the work happens in Create. Create builds a fresh set of
 * filters on every call, so two selectors made by the same factory never share filter instances.
 * Each filter is tied to one property of IMasonryWallSystem through a selector lambda.
 */
using Serilog;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class MasonryWallsSelectorViewModelFactory : IFactory<MasonryWallsSelectorViewModel>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IMasonryWallSystemData, MasonryWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IMasonryWallSystemMetaData, MasonryWallSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly ILogger logger;

        public MasonryWallsSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<IMasonryWallSystemData, MasonryWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IMasonryWallSystemMetaData, MasonryWallSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            ILogger logger)
        {
            // Each dependency is checked once here, so a missing one fails when the factory is
            // built rather than later inside Create or the view model.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // A null logger makes the ?. expression null, so the throw fires. Otherwise the stored
            // logger is the result of ForContextEx, and that one instance goes to every view model
            // built.
            this.logger = logger?.ForContextEx<MasonryWallsSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public MasonryWallsSelectorViewModel Create()
        {
            // The sub-type filter is the only filter given fixed entries here: nine labels are
            // added in this order, each with the flag true.
            var subTypeFilter = filterFactory.CreateSubTypeFilter<IMasonryWallSystem>()
                .AddItem("No Framing", true)
                .AddItem("Studs on One Side", true)
                .AddItem("Studs on Both Sides", true)
                .AddItem("Furring Channels and Studs", true)
                .AddItem("Furring Channels on One Side", true)
                .AddItem("Furring Channels on Both Sides", true)
                .AddItem("Fire Upgrades with Framing on One Side", true)
                .AddItem("Fire Upgrades with Framing on Both Sides", true)
                .AddItem("Blade Column in Separating Wall", true);

            var systemCodeFilter = filterFactory.CreateSystemCodeFilter<IMasonryWallSystem>();
            var thicknessFilter = filterFactory.CreateDoubleFilterViewModel<IMasonryWallSystem>(x => x.Thickness);
            var fireProtectionFilter = filterFactory.CreateFireProtectionFilter<IMasonryWallSystem>(x => x.FireProtection);
            var frlFilter = filterFactory.CreateFrlFilter<IMasonryWallSystem>(x => x.Frl);
            var sheetedSideFrlFilter = filterFactory.CreateFrlFilter<IMasonryWallSystem>(x => x.MasonrySideFrl);
            var nonMasonrySideFrlFilter = filterFactory.CreateFrlFilter<IMasonryWallSystem>(x => x.SheetedSideFrl);
            // Rw and RwCtr are nullable, and GetValueOrDefault turns a missing rating into 0. A
            // system with a null Rw therefore looks the same to this int filter as one with an Rw
            // of 0.
            var rwFilter = filterFactory.CreateIntFilterViewModel<IMasonryWallSystem>(x => x.Rw.GetValueOrDefault());
            var rwCtrFilter = filterFactory.CreateIntFilterViewModel<IMasonryWallSystem>(x => x.RwCtr.GetValueOrDefault());
            var impactSoundResistantFilter = filterFactory.CreateImpactSoundResistantFilter<IMasonryWallSystem>(x => x.ImpactSoundResistant);
            var totalRValueFilter = filterFactory.CreateDoubleFilterViewModel<IMasonryWallSystem>(x => x.TotalRValue);
            // Each lining filter works on the value GetDisplayValue gives for one side's linings,
            // Side1 here and Side2 below.
            var sheetedLiningFilter = filterFactory.CreateLiningFilter<IMasonryWallSystem>(x => x.Side1Linings.GetDisplayValue());
            // ?.ToString() gives null for a system with no masonry value instead of throwing, and
            // the insulation type filters below do the same.
            var masonryTypeFilter = filterFactory.CreateMasonryFilter<IMasonryWallSystem>(x => x.Masonry?.ToString());
            var nonMasonryLiningFilter = filterFactory.CreateLiningFilter<IMasonryWallSystem>(x => x.Side2Linings.GetDisplayValue());
            // The cavity filters come in two sets of three: this set reads the Side1 cavity
            // properties and the later set reads the Side2 ones.
            var cavitySizeFilter = filterFactory.CreateCavitySizeFilter<IMasonryWallSystem>(x => x.Side1CavitySize);
            var cavityStudSizeFilter = filterFactory.CreateCavityStudSizeFilter<IMasonryWallSystem>(x => x.Side1CavityFramingSize);
            var insulationTypeFilter = filterFactory.CreateInsulationTypeFilter<IMasonryWallSystem>(x => x.Side1CavityInsulationType?.ToString());
            var nonMasonryCavitySizeFilter = filterFactory.CreateCavitySizeFilter<IMasonryWallSystem>(x => x.Side2CavitySize);
            var nonMasonryCavityStudSizeFilter = filterFactory.CreateCavityStudSizeFilter<IMasonryWallSystem>(x => x.Side2CavityFramingSize);
            var nonMasonryInsulationTypeFilter = filterFactory.CreateInsulationTypeFilter<IMasonryWallSystem>(x => x.Side2CavityInsulationType?.ToString());

            // Arguments are positional, and many of them share a type: three FRL filters, two int
            // filters, two double filters and pairs of lining and cavity filters. Reordering them
            // would still compile but would bind filters to the wrong constructor parameters.
            return new MasonryWallsSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                sheetedSideFrlFilter,
                nonMasonrySideFrlFilter,
                rwFilter,
                rwCtrFilter,
                impactSoundResistantFilter,
                totalRValueFilter,
                sheetedLiningFilter,
                masonryTypeFilter,
                nonMasonryLiningFilter,
                cavitySizeFilter,
                cavityStudSizeFilter,
                insulationTypeFilter,
                nonMasonryCavitySizeFilter,
                nonMasonryCavityStudSizeFilter,
                nonMasonryInsulationTypeFilter);
        }
    }
}

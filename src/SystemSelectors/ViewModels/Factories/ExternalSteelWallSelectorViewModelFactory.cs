/*
 * Builds the selector view model for external steel wall systems. The constructor checks and
 * stores its dependencies. Each Create call makes a new set of filter view models through the
 * filter factory, one per system property, with a selector lambda that reads that property from an
 * IExternalSteelWallSystem. It then passes those filters, together with the stored API client,
 * transformers and logger, to the view model's constructor. Nothing is cached between calls, so no
 * call order is needed beyond construction.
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
    public class ExternalSteelWallSelectorViewModelFactory : IFactory<ExternalSteelWallSelectorViewModel>
    {
        /// <summary>
        /// The client and both transformers are not used in this class. They are only handed on to
        /// each view model, so every view model from one factory instance shares the same client
        /// and transformer objects.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IExternalSteelWallSystemData, ExternalSteelWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IExternalSteelWallSystemMetaData, ExternalSteelWallSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly ILogger logger;

        public ExternalSteelWallSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<IExternalSteelWallSystemData, ExternalSteelWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IExternalSteelWallSystemMetaData, ExternalSteelWallSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // If the logger is null, the ?. yields null and the ?? throws. A null result from
            // ForContextEx also throws, under the name "logger". The view model receives this
            // factory-scoped logger, not the caller's original one.
            this.logger = logger?.ForContextEx<ExternalSteelWallSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Filters are built fresh on each call, so two view models from this factory never share
        /// filter state.
        /// </summary>
        public ExternalSteelWallSelectorViewModel Create()
        {
            var subTypeFilter = filterFactory.CreateSubTypeFilter<IExternalSteelWallSystem>();
            var systemCodeFilter = filterFactory.CreateSystemCodeFilter<IExternalSteelWallSystem>();
            var thicknessFilter = filterFactory.CreateDoubleFilterViewModel<IExternalSteelWallSystem>(x => x.Thickness);
            var fireProtectionFilter = filterFactory.CreateFireProtectionFilter<IExternalSteelWallSystem>(x => x.FireProtection);
            // The FRL filter factory is used three times with different selectors, so overall,
            // outside and inside FRL each get their own filter.
            var frlFilter = filterFactory.CreateFrlFilter<IExternalSteelWallSystem>(x => x.Frl);
            var outsideFrlFilter = filterFactory.CreateFrlFilter<IExternalSteelWallSystem>(x => x.OutsideFrl);
            var insideFrlFilter = filterFactory.CreateFrlFilter<IExternalSteelWallSystem>(x => x.InsideFrl);
            // A missing Rw or RwCtr is mapped to 0 before the int filter sees it. A system with Rw
            // == null is filtered as if Rw were 0, so it is indistinguishable from a real 0.
            var rwFilter = filterFactory.CreateIntFilterViewModel<IExternalSteelWallSystem>(x => x.Rw ?? 0);
            var rwCtrFilter = filterFactory.CreateIntFilterViewModel<IExternalSteelWallSystem>(x => x.RwCtr ?? 0);
            var impactSoundFilter = filterFactory.CreateImpactSoundResistantFilter<IExternalSteelWallSystem>(x => x.ImpactSoundResistant);
            var totalRValueFilter = filterFactory.CreateDoubleFilterViewModel<IExternalSteelWallSystem>(x => x.TotalRValue);
            // ?.ToString() turns a missing cladding, barrier, lining or insulation value into a
            // null string instead of throwing. Any value present reaches the filter as its
            // ToString text.
            var claddingFilter = filterFactory.CreateCladdingFilter<IExternalSteelWallSystem>(x => x.ExternalCladding?.ToString());
            var moistureBarrierFilter = filterFactory.CreateMoistureBarrierFilter<IExternalSteelWallSystem>(x => x.MoistureBarrier?.ToString());
            var externalLiningFilter = filterFactory.CreateLiningFilter<IExternalSteelWallSystem>(x => x.ExternalLining?.ToString());
            var internalLiningFilter = filterFactory.CreateLiningFilter<IExternalSteelWallSystem>(x => x.InternalLining?.ToString());
            var claddingCavitySizeFilter = filterFactory.CreateCavitySizeFilter<IExternalSteelWallSystem>(x => x.CladdingCavitySize);
            var wallCavitySizeFilter = filterFactory.CreateCavitySizeFilter<IExternalSteelWallSystem>(x => x.WallCavitySize);
            var wallCavityFramingSizeFilter = filterFactory.CreateCavityStudSizeFilter<IExternalSteelWallSystem>(x => x.WallCavityFramingSize);
            var wallCavityInsulationTypeFilter = filterFactory.CreateInsulationTypeFilter<IExternalSteelWallSystem>(x => x.WallCavityInsulationType?.ToString());

            // Arguments are positional, and the two lining filters and two cavity size filters
            // have matching types. Reordering any of them here, or in the view model's
            // constructor, silently swaps which property each filter controls.
            return new ExternalSteelWallSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                outsideFrlFilter,
                insideFrlFilter,
                rwFilter,
                rwCtrFilter,
                impactSoundFilter,
                totalRValueFilter,
                claddingFilter,
                moistureBarrierFilter,
                externalLiningFilter,
                internalLiningFilter,
                claddingCavitySizeFilter,
                wallCavitySizeFilter,
                wallCavityFramingSizeFilter,
                wallCavityInsulationTypeFilter);
        }
    }
}

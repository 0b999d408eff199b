/*
 * Builds the selector view model for horizontal shaft wall systems. The constructor rejects null
 * dependencies and scopes the logger to this factory. Create asks the filter factory for one
 * filter per IHorizontalShaftWallSystem property, including a RISF filter and separate above-side
 * and below-side lining filters. It then passes them in the view model constructor's positional
 * order, along with the shared client, transformers and logger.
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
    public class HorizontalShaftWallSelectorViewModelFactory : IFactory<HorizontalShaftWallSelectorViewModel>
    {
        /// <summary>
        /// The client and transformers are only passed through to the view model that Create
        /// builds.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IHorizontalShaftWallSystemMetaData, HorizontalShaftWallSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly ILogger logger;

        public HorizontalShaftWallSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IHorizontalShaftWallSystemMetaData, HorizontalShaftWallSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // The ?? throw also catches a null returned by ForContextEx, reporting it as the
            // "logger" argument.
            this.logger = logger?.ForContextEx<HorizontalShaftWallSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// New filter view models are created on every call, so filter state is never carried from
        /// one view model to the next.
        /// </summary>
        public HorizontalShaftWallSelectorViewModel Create()
        {
            var subTypeFilter = filterFactory.CreateSubTypeFilter<IHorizontalShaftWallSystem>();
            var systemCodeFilter = filterFactory.CreateSystemCodeFilter<IHorizontalShaftWallSystem>();
            var thicknessFilter = filterFactory.CreateDoubleFilterViewModel<IHorizontalShaftWallSystem>(x => x.Thickness);
            var fireProtectionFilter = filterFactory.CreateFireProtectionFilter<IHorizontalShaftWallSystem>(x => x.FireProtection);
            var frlFilter = filterFactory.CreateFrlFilter<IHorizontalShaftWallSystem>(x => x.Frl);
            var risfFilter = filterFactory.CreateRISFFilter<IHorizontalShaftWallSystem>(x => x.RISF);
            // Nullable acoustic ratings fall back to 0. For example, RwCtr == null is filtered as
            // 0.
            var rwFilter = filterFactory.CreateIntFilterViewModel<IHorizontalShaftWallSystem>(x => x.Rw ?? 0);
            var rwCtrFilter = filterFactory.CreateIntFilterViewModel<IHorizontalShaftWallSystem>(x => x.RwCtr ?? 0);
            // The above-side lining value goes through GetDisplayValue rather than ?.ToString(),
            // unlike the below-side one. The text this lining filter works with therefore comes
            // from that method.
            var aboveSideLiningFilter = filterFactory.CreateLiningFilter<IHorizontalShaftWallSystem>(x => x.AboveSideLinings.GetDisplayValue());
            // A null below-side lining yields a null string instead of throwing.
            var belowSideLiningFilter = filterFactory.CreateLiningFilter<IHorizontalShaftWallSystem>(x => x.BelowSideLining?.ToString());
            var cavitySizeFilter = filterFactory.CreateCavitySizeFilter<IHorizontalShaftWallSystem>(x => x.CavitySize);
            var cavityStudSizeFilter = filterFactory.CreateCavityStudSizeFilter<IHorizontalShaftWallSystem>(x => x.CavityStudSize);
            var cavityInsulationTypeFilter = filterFactory.CreateInsulationTypeFilter<IHorizontalShaftWallSystem>(x => x.CavityInsulationType?.ToString());

            // Both lining filters have the same type, so their order here decides which one acts
            // on the above side and which on the below side. Swapping them still compiles.
            return new HorizontalShaftWallSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                risfFilter,
                rwFilter,
                rwCtrFilter,
                aboveSideLiningFilter,
                belowSideLiningFilter,
                cavitySizeFilter,
                cavityStudSizeFilter,
                cavityInsulationTypeFilter);
        }
    }
}

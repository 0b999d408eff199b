/*
 * Builds the selector view model for external structural wall systems in the same way as the steel
 * wall factory, with fewer filters. The constructor null-checks and stores the client, the two
 * transformers, the filter factory and a context-scoped logger. Create makes one filter per
 * property of IExternalStructuralWallSystem and passes them, in constructor order, with the stored
 * dependencies to a new ExternalStructuralWallSelectorViewModel.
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
    public class ExternalStructuralWallSelectorViewModelFactory : IFactory<ExternalStructuralWallSelectorViewModel>
    {
        /// <summary>
        /// These three fields are only forwarded to each view model Create returns. They are never
        /// called here.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IExternalStructuralWallSystemData, ExternalStructuralWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IExternalStructuralWallSystemMetaData, ExternalStructuralWallSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly ILogger logger;

        public ExternalStructuralWallSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<IExternalStructuralWallSystemData, ExternalStructuralWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IExternalStructuralWallSystemMetaData, ExternalStructuralWallSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // A null logger, or a null result from ForContextEx, throws ArgumentNullException for
            // "logger". The stored logger carries this factory's type as its context.
            this.logger = logger?.ForContextEx<ExternalStructuralWallSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Each call builds a fresh set of filters but reuses the same client, transformers and
        /// logger instances.
        /// </summary>
        public ExternalStructuralWallSelectorViewModel Create()
        {
            var subTypeFilter = filterFactory.CreateSubTypeFilter<IExternalStructuralWallSystem>();
            var systemCodeFilter = filterFactory.CreateSystemCodeFilter<IExternalStructuralWallSystem>();
            var thicknessFilter = filterFactory.CreateDoubleFilterViewModel<IExternalStructuralWallSystem>(x => x.Thickness);
            var fireProtectionFilter = filterFactory.CreateFireProtectionFilter<IExternalStructuralWallSystem>(x => x.FireProtection);
            var frlFilter = filterFactory.CreateFrlFilter<IExternalStructuralWallSystem>(x => x.Frl);
            // Null Rw or RwCtr values become 0, so a system with no rating is filtered like one
            // rated 0.
            var rwFilter = filterFactory.CreateIntFilterViewModel<IExternalStructuralWallSystem>(x => x.Rw ?? 0);
            var rwCtrFilter = filterFactory.CreateIntFilterViewModel<IExternalStructuralWallSystem>(x => x.RwCtr ?? 0);
            var totalRValueFilter = filterFactory.CreateDoubleFilterViewModel<IExternalStructuralWallSystem>(x => x.TotalRValue);
            // A null cladding, barrier or lining becomes a null string through ?.ToString()
            // instead of raising NullReferenceException.
            var claddingFilter = filterFactory.CreateCladdingFilter<IExternalStructuralWallSystem>(x => x.ExternalCladding?.ToString());
            var moistureBarrierFilter = filterFactory.CreateMoistureBarrierFilter<IExternalStructuralWallSystem>(x => x.MoistureBarrier?.ToString());
            var externalLiningFilter = filterFactory.CreateLiningFilter<IExternalStructuralWallSystem>(x => x.ExternalLining?.ToString());

            // Filters are matched to constructor parameters by position only. Rw and RwCtr are
            // both int filters, so swapping them would compile and still filter the wrong
            // property.
            return new ExternalStructuralWallSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilter,
                thicknessFilter,
                fireProtectionFilter,
                frlFilter,
                rwFilter,
                rwCtrFilter,
                totalRValueFilter,
                claddingFilter,
                moistureBarrierFilter,
                externalLiningFilter);
        }
    }
}

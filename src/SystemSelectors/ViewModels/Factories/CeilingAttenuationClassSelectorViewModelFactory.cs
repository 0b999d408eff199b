/*
 * Assembles a CeilingAttenuationClassSelectorViewModel from the injected services plus ten filter
 * view models. The constructor rejects any null dependency. Each Create call asks the filter
 * factory for the subtype and system-code filters and eight property filters, each bound by a
 * selector lambda. It then passes the filters, the API client, both transformers and the logger to
 * the view model constructor in a fixed order.
 */
using Fentedor.Revit.Composition;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using System;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class CeilingAttenuationClassSelectorViewModelFactory : IFactory<CeilingAttenuationClassSelectorViewModel>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<ICeilingAttenuationClassSystemMetaData, CeilingAttenuationClassSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly Serilog.ILogger logger;

        public CeilingAttenuationClassSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingAttenuationClassSystemMetaData, CeilingAttenuationClassSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            Serilog.ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            this.logger = logger?.ForContextEx<CeilingAttenuationClassSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Filters are requested from filterFactory on every call, and the factory itself stores
        /// none of them.
        /// </summary>
        public CeilingAttenuationClassSelectorViewModel Create()
        {
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> subTypeFilter =
                filterFactory.CreateSubTypeFilter<ICeilingAttenuationClassSystem>();

            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> systemCodeFilterViewModel =
                filterFactory.CreateSystemCodeFilter<ICeilingAttenuationClassSystem>();

            DoubleFilterViewModel<ICeilingAttenuationClassSystem> thicknessFilterViewModel =
                filterFactory.CreateDoubleFilterViewModel<ICeilingAttenuationClassSystem>(x => x.Thickness);

            // GetValueOrDefault maps a missing Rw to 0, so a system whose Rw is null is filtered
            // as if its rating were 0.
            IntFilterViewModel<ICeilingAttenuationClassSystem> rwFilterViewModel = filterFactory.CreateIntFilterViewModel<ICeilingAttenuationClassSystem>(x => x.Rw.GetValueOrDefault());

            // RwCtr follows the same rule: null becomes 0.
            IntFilterViewModel<ICeilingAttenuationClassSystem> rwCtrFilterViewModel = filterFactory.CreateIntFilterViewModel<ICeilingAttenuationClassSystem>(x => x.RwCtr.GetValueOrDefault());

            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> acousticBarrierFilterViewModel
                = filterFactory.CreateAcousticBarrierFilter<ICeilingAttenuationClassSystem>(x => x.AcousticBarrier);

            // The lining filter works on the string that GetDisplayValue returns for
            // CeilingLinings, not on the linings value itself.
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> liningFilterViewModel
                = filterFactory.CreateLiningFilter<ICeilingAttenuationClassSystem>(x => x.CeilingLinings.GetDisplayValue());

            // Cavity depth stays int?, so a missing depth remains a distinct null entry in this
            // discrete filter rather than being turned into 0 as Rw is.
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, int?> cavitySizeFilterViewModel
               = filterFactory.CreateCavitySizeFilter<ICeilingAttenuationClassSystem>(y => y.CeilingCavityMinDepth);

            // The null-conditional call yields null instead of throwing when
            // CeilingCavityInsulationType is missing. Otherwise the filter uses its ToString text.
            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> insulationTypeFilterViewModel =
                filterFactory.CreateInsulationTypeFilter<ICeilingAttenuationClassSystem>(x => x.CeilingCavityInsulationType?.ToString());

            DiscreteFilterViewModel<ICeilingAttenuationClassSystem, string> insulationCoverageFilterViewModel =
                filterFactory.CreateInsulationCoverageFilter<ICeilingAttenuationClassSystem>(x => x.CeilingCavityInsulationCoverage);

            // Arguments are positional. Six are DiscreteFilterViewModel with string values and two
            // are IntFilterViewModel, so swapping two of the same type still compiles but wires a
            // filter to the wrong property slot.
            return new CeilingAttenuationClassSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilterViewModel,
                thicknessFilterViewModel,
                rwFilterViewModel,
                rwCtrFilterViewModel,
                acousticBarrierFilterViewModel,
                liningFilterViewModel,
                cavitySizeFilterViewModel,
                insulationTypeFilterViewModel,
                insulationCoverageFilterViewModel);
        }
    }
}

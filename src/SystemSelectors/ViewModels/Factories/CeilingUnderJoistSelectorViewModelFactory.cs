/*
 * Builds the ceiling-under-joist selector view model. The constructor null-checks and stores an
 * API client, a data transformer, a metadata transformer, a filter factory and a logger. Create
 * then asks the filter factory for fourteen filter view models, each tied by a lambda to one
 * property of ICeilingUnderJoistSystem, and passes them with the stored dependencies into the view
 * model's constructor. The stored fields are never reassigned after construction, so every view
 * model this factory creates gets the same client, transformers and logger, while the filters are
 * requested again on each call.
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
    public class CeilingUnderJoistSelectorViewModelFactory : IFactory<CeilingUnderJoistSelectorViewModel>
    {
        /// <summary>
        /// Not used here beyond being handed unchanged to each created view model, as are the two
        /// transformers below.
        /// </summary>
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<ICeilingUnderJoistSystemMetaData, CeilingUnderJoistSystemTypeInfo> metaDataTransformer;
        /// <summary>
        /// Used only inside Create, where every filter view model is obtained from it.
        /// </summary>
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        /// <summary>
        /// Holds the contextual logger made in the constructor, not the raw injected one.
        /// </summary>
        private readonly Serilog.ILogger logger;

        /// <summary>
        /// Every dependency is checked here rather than in Create, so a null argument fails when
        /// the factory is built instead of later when the selector is opened.
        /// </summary>
        public CeilingUnderJoistSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderJoistSystemMetaData, CeilingUnderJoistSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            Serilog.ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // If logger is null, the ?. yields null and the throw fires, so ForContextEx is only
            // called on a real logger and its result is what the view model receives.
            this.logger = logger?.ForContextEx<CeilingUnderJoistSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Nothing is cached between calls; each call asks the filter factory for a new set of
        /// filters and builds a separate view model around them.
        /// </summary>
        public CeilingUnderJoistSelectorViewModel Create()
        {
            // Each AddItem adds a base sub-type paired with its "with Mixed Boards" variant; the
            // two flags are passed as true for all five.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> subTypeFilter =
                filterFactory.CreateSubTypeFilter<ICeilingUnderJoistSystem>()
                    .AddItem("Direct Fixed to Joist",
                        true,
                        true,
                        "Direct Fixed to Joist with Mixed Boards")
                    .AddItem("Suspended Ceiling Frame",
                        true,
                        true,
                        "Suspended Ceiling Frame with Mixed Boards")
                    .AddItem("Furring Channel on Clips",
                        true,
                        true,
                        "Furring Channel on Clips with Mixed Boards")
                    .AddItem("Suspended Resilient Ceiling Frame",
                        true,
                        true,
                        "Suspended Resilient Ceiling Frame with Mixed Boards")
                    .AddItem("Furring Channel on Resilient Mounts",
                        true,
                        true,
                        "Furring Channel on Resilient Mounts with Mixed Boards");

            // This is the only filter here given no property selector; the sub-type filter above
            // is also created without one, but is then filled with items.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> systemCodeFilterViewModel =
                filterFactory.CreateSystemCodeFilter<ICeilingUnderJoistSystem>();

            // Thickness is handled as a double, unlike the acoustic ratings further down, which go
            // through int filters.
            DoubleFilterViewModel<ICeilingUnderJoistSystem> thicknessFilterViewModel =
                filterFactory.CreateDoubleFilterViewModel<ICeilingUnderJoistSystem>(x => x.Thickness);

            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> fireProtectionFilterViewModel
                = filterFactory.CreateFireProtectionFilter<ICeilingUnderJoistSystem>(x => x.FireProtection);

            DiscreteFilterViewModel<ICeilingUnderJoistSystem, FireResistanceLevel> frlFilterViewModel
                = filterFactory.CreateFrlFilter<ICeilingUnderJoistSystem>(x => x.Frl);

            // RISF keeps its int? type, so a system with no value stays distinct from one rated 0;
            // Rw, RwCtr and Lnw below lose that distinction.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?> rIsFFilterViewModel
                = filterFactory.CreateRISFFilter<ICeilingUnderJoistSystem>(x => x.RISF);

            // Rw, RwCtr and Lnw below all turn a missing value into 0 before it reaches the int
            // filter.
            IntFilterViewModel<ICeilingUnderJoistSystem> rwFilterViewModel = filterFactory.CreateIntFilterViewModel<ICeilingUnderJoistSystem>(x => x.Rw.GetValueOrDefault());

            // For example, a system whose RwCtr is null reaches the filter as 0 and is treated
            // exactly like a system actually rated 0.
            IntFilterViewModel<ICeilingUnderJoistSystem> rwCtrFilterViewModel = filterFactory.CreateIntFilterViewModel<ICeilingUnderJoistSystem>(x => x.RwCtr.GetValueOrDefault());

            IntFilterViewModel<ICeilingUnderJoistSystem> lnwFilterViewModel = filterFactory.CreateIntFilterViewModel<ICeilingUnderJoistSystem>(x => x.Lnw.GetValueOrDefault());

            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> floorCoveringFilterViewModel
              = filterFactory.CreateFloorCoveringFilter<ICeilingUnderJoistSystem>(x => x.FloorCovering);

            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> flooringFilterViewModel
              = filterFactory.CreateFlooringFilter<ICeilingUnderJoistSystem>(x => x.Flooring);

            // The filter compares the string from GetDisplayValue, so two linings with the same
            // display text count as one filter value.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> liningFilterViewModel
                = filterFactory.CreateLiningFilter<ICeilingUnderJoistSystem>(x => x.CeilingLinings.GetDisplayValue());

            // Like RISF, the minimum cavity depth stays nullable, so systems with no depth keep a
            // null key instead of being folded into 0.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, int?> cavitySizeFilterViewModel
                = filterFactory.CreateCavitySizeFilter<ICeilingUnderJoistSystem>(y => y.CeilingCavityMinDepth);

            // Unlike the attenuation-class selector, this one builds no insulation coverage
            // filter.
            DiscreteFilterViewModel<ICeilingUnderJoistSystem, string> insulationTypeFilterViewModel =
                filterFactory.CreateInsulationTypeFilter<ICeilingUnderJoistSystem>(x => x.CeilingCavityInsulationType?.ToString());

            // The filters go in by position, so this order has to match the view model
            // constructor's parameter order.
            return new CeilingUnderJoistSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subTypeFilter,
                systemCodeFilterViewModel,
                thicknessFilterViewModel,
                fireProtectionFilterViewModel,
                frlFilterViewModel,
                rIsFFilterViewModel,
                rwFilterViewModel,
                rwCtrFilterViewModel,
                lnwFilterViewModel,
                floorCoveringFilterViewModel,
                flooringFilterViewModel,
                liningFilterViewModel,
                cavitySizeFilterViewModel,
                insulationTypeFilterViewModel);
        }
    }
}

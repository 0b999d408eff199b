/*
 * Builds a ready-to-use ceiling-under-roof selector view model. Create asks the shared filter
 * factory for one filter view model per searchable attribute, each given a lambda that reads one
 * property of an ICeilingUnderRoofSystem. It then hands those filters to the view model together
 * with the API client, both data transformers and the logger. The constructor only stores and
 * null-checks dependencies, and every filter is requested again on each Create call.
 */
using System;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class CeilingUnderRoofSelectorViewModelFactory : IFactory<CeilingUnderRoofSelectorViewModel>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<ICeilingUnderRoofSystemMetaData, CeilingUnderRoofSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly Serilog.ILogger logger;

        public CeilingUnderRoofSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderRoofSystemMetaData, CeilingUnderRoofSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            Serilog.ILogger logger)
        {
            // Each dependency is rejected at construction, so Create can assume none of these
            // fields is null.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // A null logger short-circuits the ?. call to null and hits the throw. Otherwise the
            // stored logger is the one tagged with this factory's context, and that same instance
            // is passed on to the view model.
            this.logger = (logger?.ForContextEx<CeilingUnderRoofSelectorViewModelFactory>()) ?? throw new ArgumentNullException(nameof(logger));
        }

        public CeilingUnderRoofSelectorViewModel Create()
        {
            // AddItem returns the filter, which is what allows the chain. Each of the three
            // sub-types lists one related name that differs only by the "with Mixed Boards"
            // suffix.
            var subType = filterFactory.CreateSubTypeFilter<ICeilingUnderRoofSystem>()
                .AddItem("Direct Fixed to Joist", true, true, new[] { "Direct Fixed to Joist with Mixed Boards" })
                .AddItem("Suspended Ceiling Frame", true, true, new[] { "Suspended Ceiling Frame with Mixed Boards" })
                .AddItem("Furring Channel on Clips", true, true, new[] { "Furring Channel on Clips with Mixed Boards" });
            var systemCode = filterFactory.CreateSystemCodeFilter<ICeilingUnderRoofSystem>();
            var thickness = filterFactory.CreateDoubleFilterViewModel<ICeilingUnderRoofSystem>(x => x.Thickness);
            var fireProtection = filterFactory.CreateFireProtectionFilter<ICeilingUnderRoofSystem>(x => x.FireProtection);
            var frl = filterFactory.CreateFrlFilter<ICeilingUnderRoofSystem>(x => x.Frl);
            var risf = filterFactory.CreateRISFFilter<ICeilingUnderRoofSystem>(x => x.RISF);
            // Rw and RwCtr are nullable, so a system with no rating is filtered as if it had 0.
            // For example, Rw = null yields 0 here.
            var rw = filterFactory.CreateIntFilterViewModel<ICeilingUnderRoofSystem>(x => x.Rw ?? 0);
            var rwCtr = filterFactory.CreateIntFilterViewModel<ICeilingUnderRoofSystem>(x => x.RwCtr ?? 0);
            var roofLining = filterFactory.CreateRoofLiningFilter<ICeilingUnderRoofSystem>(x => x.RoofLiningPlusSarking);
            var lining = filterFactory.CreateLiningFilter<ICeilingUnderRoofSystem>(x => x.CeilingLinings.GetDisplayValue());
            var cavitySize = filterFactory.CreateCavitySizeFilter<ICeilingUnderRoofSystem>(x => x.CeilingCavityMinDepth);
            // A missing insulation type stays null instead of throwing, because ?. skips the
            // ToString call.
            var insulationType = filterFactory.CreateInsulationTypeFilter<ICeilingUnderRoofSystem>(x => x.CeilingCavityInsulationType?.ToString());

            // Arguments are positional, and rw and rwCtr come from the same int-filter method.
            // Swapping them or reordering them against the view model's constructor would still
            // compile but bind filters to the wrong columns.
            return new CeilingUnderRoofSelectorViewModel(
                client,
                dataTransformer,
                metaDataTransformer,
                logger,
                subType,
                systemCode,
                thickness,
                fireProtection,
                frl,
                risf,
                rw,
                rwCtr,
                roofLining,
                lining,
                cavitySize,
                insulationType);
        }
    }
}

/*
 * Assembles the ceiling-under-slab selector view model, following the same pattern as the
 * ceiling-under-roof factory. Create builds a filter for each slab-system attribute through the
 * shared filter factory, adding impact-rating (Lnw), floor-covering and flooring filters in place
 * of a roof-lining one. It then passes them, the API client, the transformers and the
 * context-tagged logger into the view model. Dependencies are validated once in the constructor,
 * and every Create call requests a fresh set of filters from the filter factory.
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
    public class CeilingUnderSlabSelectorViewModelFactory : IFactory<CeilingUnderSlabSelectorViewModel>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<ICeilingUnderSlabSystemMetaData, CeilingUnderSlabSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly Serilog.ILogger logger;

        public CeilingUnderSlabSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem> dataTransformer,
            IFentedorMetaDataTransformer<ICeilingUnderSlabSystemMetaData, CeilingUnderSlabSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            Serilog.ILogger logger)
        {
            // Guard clauses fail fast here, so Create never has to check the fields for null.
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // A null logger becomes null through ?. and throws. The non-null case stores a logger
            // enriched with this factory's type, and the view model receives that enriched
            // instance rather than the raw one.
            this.logger = (logger?.ForContextEx<CeilingUnderSlabSelectorViewModelFactory>()) ?? throw new ArgumentNullException(nameof(logger));
        }

        public CeilingUnderSlabSelectorViewModel Create()
        {
            // This sub-type list differs from the roof selector: it has resilient mounts instead
            // of direct fixing to joists. Each entry also carries a single related name ending in
            // "with Mixed Boards".
            var subType = filterFactory
                .CreateSubTypeFilter<ICeilingUnderSlabSystem>()
                .AddItem("Suspended Ceiling Frame", true, true, new[] { "Suspended Ceiling Frame with Mixed Boards" })
                .AddItem("Furring Channel on Clips", true, true, new[] { "Furring Channel on Clips with Mixed Boards" })
                .AddItem("Furring Channel on Resilient Mounts", true, true, new[] { "Furring Channel on Resilient Mounts with Mixed Boards" });
            var systemCode = filterFactory.CreateSystemCodeFilter<ICeilingUnderSlabSystem>();
            var thickness = filterFactory.CreateDoubleFilterViewModel<ICeilingUnderSlabSystem>(x => x.Thickness);
            var fireProtection = filterFactory.CreateFireProtectionFilter<ICeilingUnderSlabSystem>(x => x.FireProtection);
            var frl = filterFactory.CreateFrlFilter<ICeilingUnderSlabSystem>(x => x.Frl);
            var risf = filterFactory.CreateRISFFilter<ICeilingUnderSlabSystem>(x => x.RISF);
            // Rw, RwCtr and Lnw all fall back to 0 when absent. A system with Lnw = null therefore
            // appears to the int filter with a value of 0.
            var rw = filterFactory.CreateIntFilterViewModel<ICeilingUnderSlabSystem>(x => x.Rw ?? 0);
            var rwCtr = filterFactory.CreateIntFilterViewModel<ICeilingUnderSlabSystem>(x => x.RwCtr ?? 0);
            var lnw = filterFactory.CreateIntFilterViewModel<ICeilingUnderSlabSystem>(x => x.Lnw ?? 0);
            var floorCovering = filterFactory.CreateFloorCoveringFilter<ICeilingUnderSlabSystem>(x => x.FloorCovering);
            var flooring = filterFactory.CreateFlooringFilter<ICeilingUnderSlabSystem>(x => x.Flooring);
            // The filter receives the linings' display value rather than the linings object.
            var ceilingLinings = filterFactory.CreateLiningFilter<ICeilingUnderSlabSystem>(x => x.CeilingLinings.GetDisplayValue());
            var ceilingCavityMinDepth = filterFactory.CreateCavitySizeFilter<ICeilingUnderSlabSystem>(x => x.CeilingCavityMinDepth);
            // ?. keeps a null insulation type as null, so ToString is never called on it.
            var ceilingCavityInsulationType = filterFactory.CreateInsulationTypeFilter<ICeilingUnderSlabSystem>(x => x.CeilingCavityInsulationType?.ToString());

            // Parameters are bound by position, and rw, rwCtr and lnw are all int filters of the
            // same type. Reordering any of them against the view model's constructor would compile
            // silently and attach a filter to the wrong rating.
            return new CeilingUnderSlabSelectorViewModel(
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
                lnw,
                floorCovering,
                flooring,
                ceilingLinings,
                ceilingCavityMinDepth,
                ceilingCavityInsulationType);
        }
    }
}

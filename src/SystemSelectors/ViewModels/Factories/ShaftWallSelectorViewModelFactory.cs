/*
 * Builds the shaft wall system selector view model along with its filter view models, in the same
 * way as the masonry factory but with a smaller filter set. There are shaft side and room side
 * lining filters and a single set of cavity filters. Services are null-checked and stored once.
 * Each Create call makes a new set of filters bound by lambdas to IShaftWallSystem properties,
 * then passes them with the services to the view model constructor in a fixed order.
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
    public class ShaftWallSelectorViewModelFactory : IFactory<ShaftWallSelectorViewModel>
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorDataTransformer<IShaftWallSystemData, ShaftWallSystem> dataTransformer;
        private readonly IFentedorMetaDataTransformer<IShaftWallSystemMetaData, ShaftWallSystemTypeInfo> metaDataTransformer;
        private readonly ISystemSelectorFilterViewModelFactory filterFactory;
        private readonly ILogger logger;

        public ShaftWallSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorDataTransformer<IShaftWallSystemData, ShaftWallSystem> dataTransformer,
            IFentedorMetaDataTransformer<IShaftWallSystemMetaData, ShaftWallSystemTypeInfo> metaDataTransformer,
            ISystemSelectorFilterViewModelFactory filterFactory,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.dataTransformer = dataTransformer ?? throw new ArgumentNullException(nameof(dataTransformer));
            this.metaDataTransformer = metaDataTransformer ?? throw new ArgumentNullException(nameof(metaDataTransformer));
            this.filterFactory = filterFactory ?? throw new ArgumentNullException(nameof(filterFactory));
            // A null logger makes the ?. expression null and triggers the throw; otherwise the
            // ForContextEx result is stored and shared by every view model built.
            this.logger = logger?.ForContextEx<ShaftWallSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public ShaftWallSelectorViewModel Create()
        {
            // The sub-type filter is created with no AddItem calls, unlike the masonry factory's
            // fixed list of nine entries.
            var subTypeFilter = filterFactory.CreateSubTypeFilter<IShaftWallSystem>();
            var systemCodeFilter = filterFactory.CreateSystemCodeFilter<IShaftWallSystem>();
            var thicknessFilter = filterFactory.CreateDoubleFilterViewModel<IShaftWallSystem>(x => x.Thickness);
            var fireProtectionFilter = filterFactory.CreateFireProtectionFilter<IShaftWallSystem>(x => x.FireProtection);
            // The single FRL filter reads NonLoadBearingFrl, and shaft walls get no per-side FRL
            // filters.
            var frlFilter = filterFactory.CreateFrlFilter<IShaftWallSystem>(x => x.NonLoadBearingFrl);
            // GetValueOrDefault turns missing Rw and RwCtr values into 0, so a null rating and a
            // rating of 0 are the same to these int filters.
            var rwFilter = filterFactory.CreateIntFilterViewModel<IShaftWallSystem>(x => x.Rw.GetValueOrDefault());
            var rwCtrFilter = filterFactory.CreateIntFilterViewModel<IShaftWallSystem>(x => x.RwCtr.GetValueOrDefault());
            var impactSoundResistantFilter = filterFactory.CreateImpactSoundResistantFilter<IShaftWallSystem>(x => x.ImpactSoundResistant);
            var totalRValueFilter = filterFactory.CreateDoubleFilterViewModel<IShaftWallSystem>(x => x.TotalRValue);
            // Both lining filters work on the value GetDisplayValue gives for that side's lining
            // collection.
            var shaftSideLiningFilter = filterFactory.CreateLiningFilter<IShaftWallSystem>(x => x.ShaftSideLinings.GetDisplayValue());
            var roomSideLiningFilter = filterFactory.CreateLiningFilter<IShaftWallSystem>(x => x.RoomSideLinings.GetDisplayValue());
            var cavitySizeFilter = filterFactory.CreateCavitySizeFilter<IShaftWallSystem>(x => x.CavitySize);
            var cavityStudSizeFilter = filterFactory.CreateCavityStudSizeFilter<IShaftWallSystem>(x => x.CavityStudSize);
            // ?.ToString() gives null for a system with no cavity insulation type instead of
            // throwing.
            var insulationTypeFilter = filterFactory.CreateInsulationTypeFilter<IShaftWallSystem>(x => x.CavityInsulationType?.ToString());

            // The arguments are positional, and the two double filters, two int filters and two
            // lining filters each share a type. Swapping one of those pairs would compile yet hand
            // each filter to the wrong parameter.
            return new ShaftWallSelectorViewModel(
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
                impactSoundResistantFilter,
                totalRValueFilter, 
                shaftSideLiningFilter,
                roomSideLiningFilter,
                cavitySizeFilter, 
                cavityStudSizeFilter, 
                insulationTypeFilter);
        }
    }
}

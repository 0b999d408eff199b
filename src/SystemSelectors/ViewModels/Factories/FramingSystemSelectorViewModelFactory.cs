/*
 * Builds framing-system selector view models for a given system. The constructor null-checks and
 * keeps five collaborators. Each call to CreateFramingSystemSelectorViewModel passes those same
 * stored instances, together with the caller's system, to a new FramingSystemSelectorViewModel, so
 * every view model made by one factory shares them.
 */
using System;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data.Factories;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories;
using Fentedor.Revit.Web;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class FramingSystemSelectorViewModelFactory : IFramingSystemSelectorViewModelFactory
    {
        private readonly IFentedorApiClient client;
        private readonly IFentedorFramingSystemFactory framingSystemFactory;
        private readonly IFentedorFramingSystemTypeInfoFactory framingSystemTypeInfoFactory;
        private readonly IFramingSystemFilterViewModelFactory framingSystemFilterViewModelFactory;
        private readonly ILogger logger;

        public FramingSystemSelectorViewModelFactory(
            IFentedorApiClient client,
            IFentedorFramingSystemFactory framingSystemFactory,
            IFentedorFramingSystemTypeInfoFactory framingSystemTypeInfoFactory,
            IFramingSystemFilterViewModelFactory framingSystemFilterViewModelFactory,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.framingSystemFactory = framingSystemFactory ?? throw new ArgumentNullException(nameof(framingSystemFactory));
            this.framingSystemTypeInfoFactory = framingSystemTypeInfoFactory ?? throw new ArgumentNullException(nameof(framingSystemTypeInfoFactory));
            this.framingSystemFilterViewModelFactory = framingSystemFilterViewModelFactory ?? throw new ArgumentNullException(nameof(framingSystemFilterViewModelFactory));

            // When logger is null the null-conditional call yields null, so the throw covers that
            // case as well as a null result from ForContextEx. The logger returned by
            // ForContextEx, not the raw one, is the one view models receive.
            this.logger = logger?.ForContextEx<FramingSystemSelectorViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public IFramingSystemSelectorViewModel CreateFramingSystemSelectorViewModel(IFentedorSystem system)
        {
            // The system argument is passed through as given, with no null check at this point.
            return new FramingSystemSelectorViewModel(system, client, framingSystemFactory, framingSystemTypeInfoFactory, framingSystemFilterViewModelFactory, logger);
        }
    }
}

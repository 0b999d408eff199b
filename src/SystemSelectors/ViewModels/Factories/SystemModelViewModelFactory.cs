/*
 * Creates a system model view model for a given system, framing system and context, adding the URI
 * factory, API client and logger held from construction. The services are null-checked once and
 * shared by every view model built, while the per-call arguments are passed through unchecked.
 */
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web;
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class SystemModelViewModelFactory : ISystemModelViewModelFactory
    {
        private readonly IFentedorUriFactory uriFactory;
        private readonly IFentedorApiClient client;
        private readonly ILogger logger;

        public SystemModelViewModelFactory(
            IFentedorUriFactory uriFactory,
            IFentedorApiClient client,
            ILogger logger)
        {
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.logger = logger?.ForContextEx<SystemModelViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public SystemModelViewModel CreateViewModel(IFentedorSystem system, IFentedorFramingSystem framingSystem, ISystemModelViewModelContext context)
        {
            return new SystemModelViewModel(system, framingSystem, context, uriFactory, client, logger);
        }
    }
}

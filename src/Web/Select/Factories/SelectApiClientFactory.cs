/*
 * Builds SelectApiClient instances. Each one gets a newly created HttpClient aimed at the
 * configured base URI with a 30-second timeout, and shares the factory's URI factory and logger.
 * All three constructor arguments are required, and a null for any of them throws
 * ArgumentNullException.
 */
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Configuration;
using System.Net.Http;
using System;

namespace Fentedor.Revit.Web.Select.Factories
{
    public class SelectApiClientFactory : ISelectApiClientFactory
    {
        private readonly IFentedorWebConfiguration configuration;
        private readonly ISelectUriFactory uriFactory;
        private readonly Serilog.ILogger logger;

        public SelectApiClientFactory(IFentedorWebConfiguration configuration, ISelectUriFactory uriFactory, Serilog.ILogger logger)
        {
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            // The stored logger is whatever ForContextEx returns for this type; a null logger, or
            // a null result from that call, throws.
            this.logger = logger?.ForContextEx<SelectApiClientFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public SelectApiClient CreateClient()
            => new SelectApiClient(CreateHttpClient(), uriFactory, logger);

        private HttpClient CreateHttpClient()
        {
            // A new HttpClient is made on every call; nothing is cached between CreateClient
            // calls.
            var httpClient = new HttpClient
            {
                BaseAddress = configuration.GetBaseUri(),
                Timeout = TimeSpan.FromSeconds(30)
            };

            logger.Debug("HttpClient Created - Timeout: {Timeout}", httpClient.Timeout);

            return httpClient;
        }
    }
}

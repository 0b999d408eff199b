/*
 * Holds the shared dependencies for building FentedorApiClient and adds the one per-client piece,
 * an HttpClient. The constructor rejects any null dependency up front, so CreateClient cannot fail
 * on them later.
 */
using Serilog;
using Fentedor.Revit.Composition;
using System;
using System.Net.Http;
using Fentedor.Revit.Logging.Serilog;

namespace Fentedor.Revit.Web.Factories
{
    /// <summary>
    /// Creates one FentedorApiClient per call, each with its own HttpClient. All clients share the
    /// URI factory, resolver and logger.
    /// </summary>
    public class FentedorApiClientFactory : IFentedorApiClientFactory
    {
        private readonly IFentedorUriFactory uriFactory;
        private readonly IResolver resolver;
        private readonly ILogger logger;

        public FentedorApiClientFactory(
            IFentedorUriFactory uriFactory,
            IResolver resolver,
            ILogger logger)
        {
            this.uriFactory = uriFactory
                ?? throw new ArgumentNullException(nameof(uriFactory));

            this.resolver = resolver
                ?? throw new ArgumentNullException(nameof(resolver));

            // Clients receive this factory-scoped logger, so their log events carry whatever
            // context ForContextEx adds for this factory rather than for the client type.
            this.logger = logger?.ForContextEx<FentedorApiClientFactory>()
                ?? throw new ArgumentNullException(nameof(logger));
        }

        public FentedorApiClient CreateClient(IFentedorApiClientOptions options)
        {
            // options is passed through without a null check; the new HttpClient is handed to the
            // client and not kept by the factory.
            return new FentedorApiClient(
                this.CreateHttpClient(),
                options,
                this.uriFactory,
                this.resolver,
                this.logger);
        }

        private HttpClient CreateHttpClient()
        {
            // Requests that run longer than 30 seconds are cancelled by HttpClient and surface as
            // a TaskCanceledException.
            HttpClient client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(30)
            };

            this.logger.Debug(
                "HttpClient Created - Timeout: {Timeout}", client.Timeout);

            return client;
        }
    }
}

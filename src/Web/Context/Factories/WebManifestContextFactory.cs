/*
 * Creates WebManifestContext instances. Each gets a fresh HttpClient, the shared configuration and
 * this factory's logger, to which the context then applies ForContextEx for its own type.
 */
namespace Fentedor.Revit.Web.Context.Factories
{
    using System;
    using System.Net.Http;
    using Serilog;
    using Fentedor.Revit.Logging.Serilog;
    using Fentedor.Revit.Web.Configuration;

    public class WebManifestContextFactory : IWebManifestContextFactory
    {
        public WebManifestContextFactory(IFentedorWebConfiguration configuration, ILogger logger)
        {
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            // A null logger passes through the null-conditional call as null and reaches the ??
            // operator, which throws ArgumentNullException.
            this.logger = logger?.ForContextEx<WebManifestContextFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        private HttpClient CreateHttpClient()
        {
            // Each call builds a new HttpClient with a 30-second timeout, so contexts never share
            // a client or its settings; the timeout is logged at Debug level.
            var client = new HttpClient
            {
                Timeout = TimeSpan.FromSeconds(30),
            };

            this.logger.Debug("HttpClient Created - Timeout: {Timeout}", client.Timeout);

            return client;
        }

        public WebManifestContext CreateWebManifestContext()
            => new WebManifestContext(this.CreateHttpClient(), this.configuration, this.logger);

        private readonly IFentedorWebConfiguration configuration;

        private readonly ILogger logger;
    }
}

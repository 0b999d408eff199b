/*
 * Downloads the manifest XML from the configured manifest URI and caches it in memory.
 * GetManifestAsync then returns the same XDocument until a refresh is requested. Each download
 * logs its status, timing and URI, and the URI is also pushed as a log context property while the
 * request runs.
 */
namespace Fentedor.Revit.Web.Context
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Serilog;
    using Fentedor.Revit.Logging.Serilog;
    using Fentedor.Revit.Web.Configuration;
    using Serilog.Context;

    public class WebManifestContext : IWebManifestContext
	{
		public WebManifestContext(HttpClient client, IFentedorWebConfiguration configuration, ILogger logger)
		{
			this.client = client ?? throw new ArgumentNullException(nameof(client));
			this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
			this.logger = logger?.ForContextEx<WebManifestContext>() ?? throw new ArgumentNullException(nameof(logger));
		}

		private async Task<XDocument> DownloadManifestAsync(CancellationToken cancellationToken = default)
		{
			Uri manifestUri = this.configuration.GetManifestUri();
			XDocument xdocument;
			// The Uri property is attached to every log event written inside this block and
			// removed when the block's disposable is disposed.
			using (LogContext.PushProperty("Uri", manifestUri, false))
			{
                this.logger.Information("Retrieving manifest data - Uri: {Uri}", manifestUri);
				Stopwatch stopwatch = Stopwatch.StartNew();
				try
				{
					// ResponseHeadersRead makes GetAsync return as soon as the headers arrive, so
					// the status is logged before the body is read from the stream.
					using (HttpResponseMessage httpResponseMessage = await this.client
                               .GetAsync(manifestUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
					{
						this.logger.Information("Response received - Status: {StatusCode} - {Status}, Duration: {Duration}, Uri: {Uri}", (int)httpResponseMessage.StatusCode, httpResponseMessage.StatusCode, stopwatch.Elapsed, manifestUri);
						// A non-success status throws HttpRequestException after the status has
						// been logged, and nothing is cached.
						httpResponseMessage.EnsureSuccessStatusCode();
						this.logger.Information("Reading data from stream - Uri: {Uri}", manifestUri);
						using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync())
						{
							xdocument = XDocument.Load(stream);
						}
						stopwatch.Stop();
						this.logger.Information("Manifest data retrieved - Duration: {Duration}", stopwatch.Elapsed);						
					}

					return xdocument;
				}
				finally
				{
					// Stops timing on every exit path, including exceptions; calling Stop again
					// after a successful run has no effect.
					stopwatch.Stop();
				}
			}
		}

		public async Task<XDocument> GetManifestAsync(bool refresh = false, CancellationToken cancellationToken = default)
		{
			// Downloads on first use or when refresh is true. If the download throws, the field
			// keeps its previous document, because it is assigned only after the await completes.
			if (this.manifest == null || refresh)
			{
				this.manifest = await DownloadManifestAsync(cancellationToken);
			}

			return this.manifest;
		}

		private readonly HttpClient client;

		private readonly IFentedorWebConfiguration configuration;

		private readonly ILogger logger;

		private XDocument manifest;
	}
}

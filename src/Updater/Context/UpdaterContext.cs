/*
 * Reads update information from the web manifest and caches it in each instance.
 * GetUpdateInfoAsync fetches the manifest only when nothing is cached or a refresh is requested,
 * and passes the same refresh flag on to the manifest context. It then selects
 * /RevitAddInManifest/Application and lets GetUpdateInfo turn that element's attributes into an
 * UpdateInfo. A missing or unparseable Version, or a missing Url attribute, throws
 * UpdateCheckException; an empty Url or a bad ApiVersion only logs a warning.
 */
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Context;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Serilog;

namespace Fentedor.Revit.Updater.Context;

public class UpdaterContext : IUpdaterContext
{
    private readonly IWebManifestContext webManifestContext;
    private readonly ILogger logger;
    /// <summary>
    /// Cached result: null until the first successful call. It keeps its earlier value if a later
    /// refresh throws, because the assignment never runs.
    /// </summary>
    private IUpdateInfo updateInfo;

    public UpdaterContext(IWebManifestContext webManifestContext, ILogger logger)
    {
        this.webManifestContext = webManifestContext ?? throw new ArgumentNullException(nameof(webManifestContext));
        this.logger = logger?.ForContextEx<UpdaterContext>() ?? throw new ArgumentNullException(nameof(logger));
    }

    private IUpdateInfo GetUpdateInfo(XElement element)
    {
        logger.Debug("Reading application update info");

        var versionAttribute = element.Attribute("Version")
            ?? throw new UpdateCheckException("Application Version attribute not found");

        if (!Version.TryParse(versionAttribute.Value, out var version))
        {
            throw new UpdateCheckException("Failed to parse Application Version attribute");
        }

        var urlAttribute = element.Attribute("Url")
            ?? throw new UpdateCheckException("Application URL attribute not found");

        var updateUrl = urlAttribute.Value;

        if (updateUrl.IsNullOrWhiteSpace())
        {
            logger.Warning("Application URL not specified");
        }

        // ApiVersion is optional: an absent, blank or non-integer value leaves it null. For
        // example, "abc" logs a warning and yields null.
        int? apiVersion = null;
        var apiVersionAttribute = element.Attribute("ApiVersion");

        if (apiVersionAttribute != null && !apiVersionAttribute.Value.IsNullOrWhiteSpace())
        {
            if (int.TryParse(apiVersionAttribute.Value, out var value))
            {
                apiVersion = value;
            }
            else
            {
                logger.Warning("Failed to parse API Version - Value: {ApiVersion}", apiVersionAttribute.Value);
            }
        }

        return new UpdateInfo(version, updateUrl, apiVersion);
    }

    public async Task<IUpdateInfo> GetUpdateInfoAsync(bool refresh = false, CancellationToken cancellationToken = default)
    {
        if (updateInfo == null || refresh)
        {
            var manifest = await webManifestContext.GetManifestAsync(refresh, cancellationToken);
            var element = manifest.XPathSelectElement("/RevitAddInManifest/Application")
                ?? throw new Exception("Application element not found");

            updateInfo = GetUpdateInfo(element);
        }

        return updateInfo;
    }
}

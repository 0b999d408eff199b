using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Fentedor.Revit.Web.Context;

/// <summary>
/// Supplies the manifest.xml document, either from a cache or freshly fetched.
/// </summary>
public interface IWebManifestContext
{
    /// <summary>
    /// Gets the document for the manifest.xml file.
    /// </summary>
    /// <param name="refresh">True to force a refresh of the document, otherwise uses a cached version.</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>XML document</returns>
    Task<XDocument> GetManifestAsync(bool refresh = false, CancellationToken cancellationToken = new());
}

/*
 * Supplies the base, manifest, storage and calculation URLs as read-only strings.
 */
namespace Fentedor.Revit.Web.Configuration;

public interface IFentedorWebConfiguration
{
    string BaseUrl { get; }

    string ManifestUrl { get; }

    string StorageUrl { get; }

    string CalculateUrl { get; }
}

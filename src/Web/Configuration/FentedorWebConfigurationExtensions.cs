/*
 * Turns the configured URL strings into Uri objects. BaseUrl must be absolute. The calculate,
 * storage and manifest URLs may be absolute or relative, and each is passed to ResolveFrom with a
 * method that supplies its base. The manifest URL's base is the calculate URI, which is itself
 * based on BaseUrl, so a manifest lookup can run through the whole chain.
 */
namespace Fentedor.Revit.Web.Configuration
{
    using System;

    public static class FentedorWebConfigurationExtensions
    {
        /// <summary>
        /// Only an absolute BaseUrl is accepted; any Uri construction failure is rewrapped as
        /// FentedorWebConfigurationException with the original as its inner exception.
        /// </summary>
        public static Uri GetBaseUri(this IFentedorWebConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            if (configuration.BaseUrl.IsNullOrWhiteSpace())
            {
                throw new FentedorWebConfigurationException("BaseUrl not configured");
            }

            try
            {
                return new Uri(configuration.BaseUrl, UriKind.Absolute);
            }
            catch (Exception ex)
            {
                throw new FentedorWebConfigurationException("The configured BaseUrl is invalid", ex);
            }
        }

        public static Uri GetCalculateUri(this IFentedorWebConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // The base is passed as a method group, not a Uri, so GetBaseUri's checks and
            // exceptions only arise if ResolveFrom calls it. A null or malformed CalculateUrl
            // fails in the Uri constructor and is not wrapped in
            // FentedorWebConfigurationException.
            return new Uri(configuration.CalculateUrl, UriKind.RelativeOrAbsolute).ResolveFrom(configuration.GetBaseUri);
        }

        public static Uri GetManifestUri(this IFentedorWebConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            // The manifest URL is resolved against GetCalculateUri rather than GetBaseUri, so the
            // calculate setting affects where the manifest is fetched from.
            return new Uri(configuration.ManifestUrl, UriKind.RelativeOrAbsolute).ResolveFrom(configuration.GetCalculateUri);
        }

        public static Uri GetStorageUri(this IFentedorWebConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            return new Uri(configuration.StorageUrl, UriKind.RelativeOrAbsolute).ResolveFrom(configuration.GetBaseUri);
        }
    }
}

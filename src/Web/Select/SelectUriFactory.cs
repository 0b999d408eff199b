/*
 * Builds the web service's endpoint addresses as relative paths, or resolves them to absolute ones
 * when asked. Every public method forms a fixed relative path, adding a system or project number
 * where needed, and passes it through ResolveIfRequired. That helper uses the configured base
 * address for all paths except the model path, which is resolved against the calculate address
 * instead.
 */
using Fentedor.Revit.Web.Configuration;
using System;

namespace Fentedor.Revit.Web.Select
{
    public class SelectUriFactory : ISelectUriFactory
    {
        private readonly IFentedorWebConfiguration configuration;

        public SelectUriFactory(IFentedorWebConfiguration configuration)
        {
            // Rejects null here, so later configuration calls need no check.
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public Uri GetAuthenticationUri(UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri("api/login", UriKind.Relative), uriKind);
        }

        public Uri GetForgottenPasswordUri(UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri("password/reset", UriKind.Relative), uriKind);
        }

        public Uri GetModelUri(int systemId, UriKind uriKind = UriKind.Relative)
        {
            // The system number goes into the query string; for example, 42 gives
            // shared/getrevitstandardmodeljson.php?selectid=42 before any resolving.
            return ResolveIfRequired(new Uri($"shared/getrevitstandardmodeljson.php?selectid={systemId}", UriKind.Relative), uriKind, configuration.GetCalculateUri());
        }

        public Uri GetPrintSystemUri(int systemId, UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri($"printSystem/{systemId}", UriKind.Relative), uriKind);
        }

        public Uri GetProjectDetailsUri(int projectId, UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri($"api/projects/{projectId}", UriKind.Relative), uriKind);
        }

        public Uri GetProjectsUri(UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri("api/projects", UriKind.Relative), uriKind);
        }

        public Uri GetSignUpUri(UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri("register", UriKind.Relative), uriKind);
        }

        public Uri GetUserDetailsUri(UriKind uriKind = UriKind.Relative)
        {
            return ResolveIfRequired(new Uri("api/user/details", UriKind.Relative), uriKind);
        }

        /// <summary>
        /// When no baseUri is passed, the path is resolved against configuration.GetBaseUri().
        /// </summary>
        private Uri ResolveIfRequired(Uri uri, UriKind requestedUriKind, Uri baseUri = null)
        {
            // Relative, the default, and any other kind return the path untouched, so
            // configuration is read only for Absolute.
            if (requestedUriKind == UriKind.Absolute)
            {
                return uri.ResolveFrom(baseUri ?? configuration.GetBaseUri());
            }

            return uri;
        }

    }
}

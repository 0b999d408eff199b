/*
 * Builds absolute URIs for the Fentedor web endpoints from two bases held in configuration:
 * StorageUrl for the static .xml option files and GetCalculateUri() for the PHP scripts and
 * material families. Every public method resolves a relative path against one of these bases.
 * System-type and framing-code modified dates share one script and are told apart by the query
 * key.
 */
using Fentedor.Revit.Web.Configuration;
using System;

namespace Fentedor.Revit.Web
{
    public class FentedorUriFactory : IFentedorUriFactory
    {
        private readonly IFentedorWebConfiguration configuration;

        public FentedorUriFactory(IFentedorWebConfiguration configuration)
        {
            this.configuration = configuration
                ?? throw new ArgumentNullException(nameof(configuration));
        }

        public Uri GetSystemOptionsUri(SystemType systemType)
        {
            // SystemType values absent from SystemTypeWebKeyMap cannot be fetched and raise
            // NotImplementedException instead of producing a URI.
            if (!SystemTypeWebKeyMap.TryGetWebKey(systemType, out string webKey))
            {
                throw new NotImplementedException(
                    $"Web API key not defined for type {systemType}");
            }

            // The web key becomes the file name, so a key of sys1 with a base path of /files/
            // yields /files/sys1.xml.
            return this.GetUri(webKey + ".xml", this.configuration.StorageUrl);
        }

        public Uri GetSystemOptionsModifiedDateUri(SystemType systemType)
        {
            if (!SystemTypeWebKeyMap.TryGetWebKey(systemType, out string webKey))
            {
                throw new NotImplementedException(
                    $"Web API key not defined for type {systemType}");
            }

            // Same endpoint as framing codes; only the query key systemtype distinguishes the two.
            return this.GetModifiedDateUri("systemtype", webKey);
        }

        public Uri GetSystemDetailsUri(string systemId)
        {
            if (string.IsNullOrWhiteSpace(systemId))
            {
                throw new ArgumentException(
                    $"{nameof(systemId)} cannot be null or whitespace", nameof(systemId));
            }

            return this.GetUri(
                $"shared/getselectedsysteminfo.php?systemid={systemId}", 
                this.configuration.GetCalculateUri());
        }

        public Uri GetFramingSystemOptionsUri(string framingCode)
        {
            if (string.IsNullOrWhiteSpace(framingCode))
            {
                throw new ArgumentException(
                    $"{nameof(framingCode)} cannot be null or whitespace", nameof(framingCode));
            }

            return this.GetUri(framingCode + ".xml", this.configuration.StorageUrl);
        }

        public Uri GetFramingSystemOptionsModifiedDateUri(string framingCode)
        {
            if (string.IsNullOrWhiteSpace(framingCode))
            {
                throw new ArgumentException(
                    $"{nameof(framingCode)} cannot be null or whitespace", nameof(framingCode));
            }

            return this.GetModifiedDateUri("framingcode", framingCode);
        }

        public Uri GetSystemInformationUri(string systemId, string framingSystemId = null)
        {
            if (string.IsNullOrWhiteSpace(systemId))
            {
                throw new ArgumentException(
                    $"{nameof(systemId)} cannot be null or whitespace", nameof(systemId));
            }

            // id2 is appended only when framingSystemId is non-blank, giving id1=12 alone, or
            // id1=12&id2=34 for ids 12 and 34.
            string pars = ("id1=" + systemId)
                .AppendWhen(!framingSystemId.IsNullOrWhiteSpace(), "&id2=" + framingSystemId);

            return this.GetUri(
                "shared/printsiniatsysteminformation.php?" + pars, 
                this.configuration.GetCalculateUri());
        }

        public Uri GetModelUri(string systemId)
        {
            return this.GetUri(
                "shared/getrevitstandardmodeljson.php?siniatid=" + systemId,
                this.configuration.GetCalculateUri());
        }

        public Uri GetModelUri(string systemId, string framingSystemId)
        {
            // Unlike the one-argument overload, this adds framingid after siniatid in the same
            // query.
            return this.GetUri(
                $"shared/getrevitstandardmodeljson.php?siniatid="
                    + $"{systemId}&framingid={framingSystemId}",
                this.configuration.GetCalculateUri());
        }

        public Uri GetMaterialFamilyUri(string name)
        {
            return this.GetUri(
                $"Materials/RFA/{name}.rfa", 
                this.configuration.GetCalculateUri());
        }

        public Uri GetMaterialFamilyModifiedDateUri(string name)
        {
            return this.GetUri(
                "shared/getrfafilemodifieddate.php?filename=" + name,
                this.configuration.GetCalculateUri());
        }

        private Uri GetUri(string uriString, string baseUriString)
        {
            // StorageUrl must be an absolute URI string; a relative or malformed value throws
            // UriFormatException here.
            return this.GetUri(uriString, new Uri(baseUriString, UriKind.Absolute));
        }

        private Uri GetUri(string uriString, Uri baseUri)
        {
            // Standard URI resolution replaces the base's last path segment unless that segment
            // ends in a slash: base /data/ plus a.xml gives /data/a.xml, but base /data gives
            // /a.xml.
            return new Uri(baseUri, uriString);
        }

        private Uri GetModifiedDateUri(string key, string value)
        {
            // For key framingcode and value F1 this produces
            // shared/getsiniatdbmodifieddate.php?framingcode=F1, resolved against the calculate
            // base.
            return this.GetUri(
                $"shared/getsiniatdbmodifieddate.php?{key}={value}",
                this.configuration.GetCalculateUri());
        }
    }
}

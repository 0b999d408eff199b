using System;

namespace Fentedor.Revit.Web
{
    public static class UriExtensions
    {
        /// <summary>
        /// An absolute URI is returned as it is; a relative one is combined with the base URI.
        /// </summary>
        public static Uri ResolveFrom(this Uri uri, Uri baseUri)
        {
            if (uri.IsAbsoluteUri)
            {
                return uri;
            }

            return new Uri(baseUri, uri);
        }

        /// <summary>
        /// The base URI is only asked for when the URI is relative, so a base that is not
        /// configured matters only when it is needed.
        /// </summary>
        public static Uri ResolveFrom(this Uri uri, Func<Uri> baseUriFactory)
        {
            return uri.IsAbsoluteUri ? uri : uri.ResolveFrom(baseUriFactory());
        }
    }
}

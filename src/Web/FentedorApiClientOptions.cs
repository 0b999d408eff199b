/*
 * Holds plain option flags for FentedorApiClient, with fluent extension methods that set them on
 * the same instance and return it for chaining, as in new
 * FentedorApiClientOptions().AllowFetch().WithCache(path).
 */
namespace Fentedor.Revit.Web
{
    public class FentedorApiClientOptions : IFentedorApiClientOptions
    {
        public bool CacheData { get; set; }

        public string CachePath { get; set; }

        public bool FetchData { get; set; }

        public bool LoadCachedData { get; set; }

        public bool RequireModifiedDateCheck { get; set; }
    }

    public static class FentedorApiClientOptionsExtensions
    {
        public static FentedorApiClientOptions AllowFetch(
            this FentedorApiClientOptions options, 
            bool allow = true)
        {
            options.FetchData = allow;

            return options;
        }

        public static FentedorApiClientOptions WithCache(
            this FentedorApiClientOptions options, 
            string path)
        {
            // WithCache turns on both writing and loading of cached data together; set
            // LoadCachedData to false afterwards to cache without reading back.
            options.CacheData = true;
            options.CachePath = path;
            options.LoadCachedData = true;

            return options;
        }

        public static FentedorApiClientOptions WithModifiedDateCheck(
            this FentedorApiClientOptions options,
            bool required = true)
        {
            options.RequireModifiedDateCheck = required;

            return options;
        }
    }
}

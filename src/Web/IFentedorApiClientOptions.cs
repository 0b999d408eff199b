/*
 * Declares the switches for caching, fetching, loading cached data and modified-date checks, plus
 * the cache path.
 */
namespace Fentedor.Revit.Web
{
    public interface IFentedorApiClientOptions
    {
        bool CacheData { get; }
        string CachePath { get; }
        bool FetchData { get; }
        bool LoadCachedData { get; }
        bool RequireModifiedDateCheck { get; }
    }
}

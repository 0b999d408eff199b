/*
 * Fetches building-system option lists, system details, framing options, model data and material
 * family files over HTTP. XML and .rfa downloads are kept in a file cache, each beside a small
 * text file holding the server's modified date. Public methods build URIs through the URI factory
 * and pass them to one of three paths: GetXmlAsync (XML, cached, deserialized by a
 * resolver-supplied IDeserializer<T>), GetJsonAsync (JSON, never cached), or
 * GetMaterialFileAsync's own cache path. Both cached paths ask the modified-date endpoint, compare
 * its answer with the stored date, then reuse the file or download it through DownloadContentAsync
 * and rewrite or delete the date file. The options object decides whether cache files are read or
 * written and whether network fetches are allowed at all.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using Serilog.Context;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Extensions;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Deserializers;
using Fentedor.Revit.Web.Messages;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Fentedor.Revit.Web
{
    public class FentedorApiClient : IFentedorApiClient
    {
        /// <summary>
        /// Twelve digits, year through minute, with no separators. It is used to parse the server's
        /// modified-date reply and to write and read the cache date files, so all date comparisons
        /// happen at minute precision and seconds never survive storage.
        /// </summary>
        const string ModifiedDateFormat = "yyyyMMddHHmm";

        /// <summary>
        /// Owned by this instance: Dispose disposes it, so it must not be used elsewhere after this
        /// client is disposed.
        /// </summary>
        readonly HttpClient client;
        readonly IFentedorApiClientOptions options;
        readonly IFentedorUriFactory uriFactory;
        readonly IResolver resolver;
        readonly ILogger logger;

        public FentedorApiClient(
            HttpClient client,
            IFentedorApiClientOptions options,
            IFentedorUriFactory uriFactory,
            IResolver resolver,
            ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.options = options ?? throw new ArgumentNullException(nameof(options));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            this.resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
            // ForContextEx runs only on a non-null logger. A null logger, or a null returned by
            // ForContextEx, ends in ArgumentNullException.
            this.logger = logger?.ForContextEx<FentedorApiClient>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Dispose()
        {
            client.Dispose();
        }

        Task<T> DeserializeAsync<T>(Stream stream, CancellationToken cancellationToken)
        {
            // A deserializer is resolved afresh on every call, so each T passed to GetXmlAsync
            // needs an IDeserializer<T> registered with the resolver.
            return resolver.Resolve<IDeserializer<T>>().DeserializeAsync(stream, cancellationToken);
        }

        ISystemModelData DeserializeSystemModel(JObject obj)
        {
            // Serves as the JObject-to-model step for both GetModelAsync overloads.
            return obj.ToObject<SystemModelData>();
        }

        /// <summary>
        /// Buffers the whole body in memory so it can be checked for a textual error before
        /// anything touches disk. A body that starts with "ERROR: " after trimming throws
        /// FentedorWebException, and the target file is then never created or overwritten.
        /// </summary>
        async Task DownloadContentAsync(HttpContent content, string targetFileName, CancellationToken cancellationToken)
        {
            logger.Debug("Downloading content");
            var contentStopwatch = Stopwatch.StartNew();
            long contentLength;
            try
            {
                using (var contentStream = await content.ReadAsStreamAsync())
                using (var memStream = new MemoryStream())
                {
                    // Cancellation during this copy throws before the target file is opened, so an
                    // existing cache file is left untouched.
                    await contentStream.CopyToAsync(memStream, 16 * 1024, cancellationToken);

                    memStream.Seek(0, SeekOrigin.Begin); //reset stream for next read operation
                    contentLength = memStream.Length;

                    using (var reader = new StreamReader(memStream))
                    {
                        var text = await reader.ReadToEndAsync();
                        // Because . stops at a newline, only the rest of the first line becomes
                        // the message. For example, a body "ERROR: Not found" followed by a second
                        // line yields "Not found".
                        var m = Regex.Match(text.Trim(), @"^ERROR: (?<message>.*)");
                        if (m.Success)
                        {
                            throw new FentedorWebException(m.Groups["message"].Value);
                        }

                        // The reader left the position at the end; without this rewind the copy
                        // below would write an empty file.
                        memStream.Seek(0, SeekOrigin.Begin); //reset stream for next read operation

                        // FileMode.Create truncates any existing cache file, but this line is only
                        // reached once the error check has passed.
                        using (var cacheFileStream = new FileStream(targetFileName, FileMode.Create, FileAccess.Write))
                        {
                            await memStream.CopyToAsync(cacheFileStream, 16 * 1024, cancellationToken);
                            await cacheFileStream.FlushAsync(cancellationToken);
                        }
                    }
                }
            }
            finally
            {
                // Stopped in finally so a throw does not leave it running; the completion log
                // below is written only on success.
                contentStopwatch.Stop();
            }
            logger.Debug("Content downloaded - Duration: {Duration}, Length: {ContentLength}", contentStopwatch.Elapsed, contentLength);
        }

        /// <summary>
        /// Sends a GET with a JSON Accept header and reads the whole body as a string. A
        /// non-success status throws HttpRequestException before the body is read. Nothing here
        /// touches the cache.
        /// </summary>
        async Task<JObject> GetJsonAsync(Uri uri, CancellationToken cancellationToken = default)
        {
            // Every log event written inside this scope carries the Uri property.
            using (LogContext.PushProperty("Uri", uri.ResolveFrom(client.BaseAddress)))
            {
                var request = new HttpRequestMessage
                {
                    RequestUri = uri,
                    Method = HttpMethod.Get
                };
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                logger.Information("Retrieving data - Uri: {Uri}", uri.ResolveFrom(client.BaseAddress));
                var responseStopwatch = Stopwatch.StartNew();
                // SendAsync with no completion option waits for the full content, so this
                // stopwatch covers the download, unlike the ResponseHeadersRead calls elsewhere,
                // which time only the headers.
                using (var response = await client.SendAsync(request, cancellationToken))
                {
                    responseStopwatch.Stop();
                    logger.Information("Response received - Status: {StatusCode} - {Status}, Duration: {Duration}, Uri: {Uri}",
                        (int)response.StatusCode, response.StatusCode, responseStopwatch.Elapsed, uri.ResolveFrom(client.BaseAddress));
                    response.EnsureSuccessStatusCode();

                    var text = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<JObject>(text);
                }
            }
        }

        async Task<T> GetJsonAsync<T>(Uri uri, Func<JObject, T> deserializerFunc, CancellationToken cancellationToken = default)
        {
            var obj = await GetJsonAsync(uri, cancellationToken);
            return deserializerFunc.Invoke(obj);
        }

        /// <summary>
        /// Returns T from the cache file when the options and the modified-date check allow it;
        /// otherwise it downloads, optionally caches, and deserializes. The cache key must be
        /// non-blank. modifiedDateUri may be null, in which case no date is requested and no date
        /// file is written.
        /// </summary>
        async Task<T> GetXmlAsync<T>(Uri uri, string cacheFileName, bool refresh, CancellationToken cancellationToken, Uri modifiedDateUri = null)
        {
            if (string.IsNullOrWhiteSpace(cacheFileName))
            {
                throw new ArgumentException($"message", nameof(cacheFileName));
            }

            DateTime? modifiedDate = default(DateTime?);
            var isModifiedDateRetrieved = false;

            using (LogContext.PushProperty("Uri", uri))
            {
                // Rooted names are used as given. Relative names go under CachePath when it is
                // set, or else resolve against the process working directory. For example, key
                // "abc" with CachePath "C:\Cache" becomes "C:\Cache\abc", then "C:\Cache\abc.xml"
                // below.
                if (!cacheFileName.IsNullOrEmpty() && !Path.IsPathRooted(cacheFileName) && !options.CachePath.IsNullOrWhiteSpace())
                {
                    cacheFileName = Path.Combine(options.CachePath, cacheFileName);
                }
                if (!cacheFileName.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    cacheFileName += ".xml";
                }

                // The date file sits beside the XML file with a .txt extension, e.g.
                // "C:\Cache\abc.txt".
                var cacheMetaFileName = Path.ChangeExtension(cacheFileName, ".txt");

                // refresh, or LoadCachedData being off, skips the cache and goes straight to the
                // fetch.
                if (!refresh && options.LoadCachedData && File.Exists(cacheFileName))
                {
                    var useCachedData = true;

                    // When the check is required, the cache starts out rejected. It is accepted
                    // only if both dates are known and parse, and the server date is no later than
                    // the stored one. A missing modifiedDateUri, a missing date file or an
                    // unparseable stored date all lead to a download. When the check is not
                    // required, an existing file is used with no network call.
                    if (options.RequireModifiedDateCheck)
                    {
                        useCachedData = false;
                        if (modifiedDateUri != null)
                        {
                            modifiedDate = await GetModifiedDateAsync(modifiedDateUri, cancellationToken);
                            // Set even when the result is null, so the fetch below does not ask
                            // for the date a second time.
                            isModifiedDateRetrieved = true;
                        }
                        if (modifiedDate != null && File.Exists(cacheMetaFileName))
                        {
                            using (StreamReader reader = File.OpenText(cacheMetaFileName))
                            {
                                var text = await reader.ReadToEndAsync();
                                if (TryParseModifiedDate(text.Trim(), out var cachedModifiedDate))
                                {
                                    // A stored date equal to or later than the server's keeps the
                                    // cache; a server date just one minute later forces a
                                    // download.
                                    useCachedData = modifiedDate <= cachedModifiedDate;
                                }
                            }
                        }
                    }

                    if (useCachedData)
                    {
                        logger.Information("Loading cached data - File: {File}, Uri: {Uri}", cacheFileName, uri);
                        using (var stream = File.OpenRead(cacheFileName))
                        {
                            try
                            {
                                return await DeserializeAsync<T>(stream, cancellationToken);
                            }
                            catch (XmlException x)
                            {
                                logger.Warning(x, "Error deserializing cached data");
                            }
                        }
                    }
                }

                // Reached whenever the cache was skipped or unusable; with fetching disabled, the
                // call fails rather than returning nothing.
                if (!options.FetchData)
                {
                    throw new InvalidOperationException($"The requested data could not be fetched - uri: {uri}");
                }

                // The date is taken before the body is downloaded. If the server changes between
                // the two requests, the stored date is older than the content, so the next check
                // sees a newer server date and downloads again.
                if (modifiedDateUri != null && !isModifiedDateRetrieved)
                {
                    modifiedDate = await GetModifiedDateAsync(modifiedDateUri, cancellationToken);
                }

                logger.Information("Retrieving data - Uri: {Uri}", uri);
                var responseStopwatch = Stopwatch.StartNew();
                // ResponseHeadersRead returns once headers arrive, so the body is read later,
                // inside this using, while the response is still alive.
                using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    responseStopwatch.Stop();
                    logger.Information("Response received - Status: {StatusCode} - {Status}, Duration: {Duration}, Uri: {Uri}",
                        (int)response.StatusCode, response.StatusCode, responseStopwatch.Elapsed, uri);
                    response.EnsureSuccessStatusCode();

                    if (options.CacheData)
                    {
                        logger.Information("Caching data to file - File: {FileName}, Uri: {Uri}", cacheFileName, uri);
                        
                        var folder = Path.GetDirectoryName(cacheFileName);
                        if (folder != null && !Directory.Exists(folder))
                        {
                            logger.Debug("Creating directory {Directory}", folder);
                            Directory.CreateDirectory(folder);
                        }

                        // An "ERROR: " body throws here, leaving both the old XML file and the old
                        // date file as they were.
                        await DownloadContentAsync(response.Content, cacheFileName, cancellationToken);

                        // A successful download either records the date it was checked against or
                        // deletes a stale date file. Without a date file, the next check under
                        // RequireModifiedDateCheck cannot pass, so the data is downloaded again.
                        if (modifiedDate != null)
                        {
                            using (var writer = new StreamWriter(cacheMetaFileName, false))
                            {
                                await writer.WriteAsync(modifiedDate.Value.ToString(ModifiedDateFormat));
                            }
                        }
                        else if (File.Exists(cacheMetaFileName))
                        {
                            File.Delete(cacheMetaFileName);
                        }

                        logger.Information("Data cached to file - File: {FileName}", cacheFileName);

                        // Read back from disk because DownloadContentAsync has already consumed
                        // the response stream.
                        using (var stream = File.OpenRead(cacheFileName))
                        {
                            return await DeserializeAsync<T>(stream, cancellationToken);
                        }
                    }
                    else
                    {
                        logger.Information("Reading data from stream - Uri: {Uri}", uri);

                        // The body goes straight to the deserializer. The "ERROR: " text check in
                        // DownloadContentAsync runs only on the caching path.
                        using (var stream = await response.Content.ReadAsStreamAsync())
                        {
                            return await DeserializeAsync<T>(stream, cancellationToken);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the parsed date, or null when the body does not match the format. A non-success
        /// status throws, which aborts the calling method even when a usable cache file exists.
        /// </summary>
        async Task<DateTime?> GetModifiedDateAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (LogContext.PushProperty("Uri", uri))
            {
                logger.Information("Retrieving Modified Date - Uri: {Uri}", uri);
                var responseStopwatch = Stopwatch.StartNew();
                using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    responseStopwatch.Stop();
                    logger.Information("Response received - Status: {StatusCode} - {Status}, Duration: {Duration}, Uri: {Uri}",
                        (int)response.StatusCode, response.StatusCode, responseStopwatch.Elapsed, uri);
                    response.EnsureSuccessStatusCode();

                    var text = await response.Content.ReadAsStringAsync();
                    // The body is parsed untrimmed, so surrounding whitespace or a trailing
                    // newline makes the parse fail and null is returned.
                    if (TryParseModifiedDate(text, out var result))
                    {
                        logger.Information("Modified Date retrieved - Modified Date: {ModifiedDate}", result);
                        return result;
                    }

                    logger.Warning("Modified Date could not be parsed - Text: {ModfiiedDateText}", text);
                    return default;
                }
            }
        }

        bool TryParseModifiedDate(string text, out DateTime modifiedDate)
        {
            // A null provider means the current culture, and DateTimeStyles.None allows no
            // surrounding whitespace, which is why the callers trim the stored date text. The
            // parsed DateTime has Kind Unspecified.
            return DateTime.TryParseExact(text, ModifiedDateFormat, null, System.Globalization.DateTimeStyles.None, out modifiedDate);
        }

        /// <summary>
        /// Each typed getter pairs one SystemType with its data and metadata types; the same pairs
        /// appear in the switch of GetSystemOptionsAsync(SystemType). These methods are not async,
        /// so a missing web key throws at the call itself rather than inside the returned task.
        /// </summary>
        public Task<SystemOptionsResponse<InternalSteelStudWallSystemData, InternalSteelStudWallSystemMetaData>> GetInternalSteelStudWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Internal Steel Stud Partition Walls");
            return GetSystemOptionsAsync<SystemOptionsResponse<InternalSteelStudWallSystemData, InternalSteelStudWallSystemMetaData>>(SystemType.InternalSteelStudPartitionWall, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<MasonryWallSystemData, MasonryWallSystemMetaData>> GetMasonryWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Plasterboard with Masonry Walls");
            return GetSystemOptionsAsync<SystemOptionsResponse<MasonryWallSystemData, MasonryWallSystemMetaData>>(SystemType.PlasterboardWithMasonryWall, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<ExternalSteelWallSystemData, ExternalSteelWallSystemMetaData>> GetExternalSteelWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving External Steel Stud Walls");
            return GetSystemOptionsAsync<SystemOptionsResponse<ExternalSteelWallSystemData, ExternalSteelWallSystemMetaData>>(SystemType.ExternalSteelStudWall, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<ExternalStructuralWallSystemData, ExternalStructuralWallSystemMetaData>> GetExternalStructuralWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            // SystemType.ExternalSteelGirtWall maps to the ExternalStructuralWall data types.
            logger.Information("Retrieving External Steel Girt Walls");
            return GetSystemOptionsAsync<SystemOptionsResponse<ExternalStructuralWallSystemData, ExternalStructuralWallSystemMetaData>>(SystemType.ExternalSteelGirtWall, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<ShaftWallSystemData, ShaftWallSystemMetaData>> GetShaftWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Shaft Walls");
            return GetSystemOptionsAsync<SystemOptionsResponse<ShaftWallSystemData, ShaftWallSystemMetaData>>(SystemType.ShaftWall, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<CeilingUnderSlabSystemData, CeilingUnderSlabSystemMetaData>> GetCeilingUnderSlabSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Ceilings Under Slab");
            return GetSystemOptionsAsync<SystemOptionsResponse<CeilingUnderSlabSystemData, CeilingUnderSlabSystemMetaData>>(SystemType.CeilingUnderSlab, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<CeilingUnderRoofSystemData, CeilingUnderRoofSystemMetaData>> GetCeilingUnderRoofSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Ceilings Under Roof");
            return GetSystemOptionsAsync<SystemOptionsResponse<CeilingUnderRoofSystemData, CeilingUnderRoofSystemMetaData>>(SystemType.CeilingUnderRoof, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<CeilingUnderJoistSystemData, CeilingUnderJoistSystemMetaData>> GetCeilingUnderJoistSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Ceilings Under Joist");
            return GetSystemOptionsAsync<SystemOptionsResponse<CeilingUnderJoistSystemData, CeilingUnderJoistSystemMetaData>>(SystemType.CeilingUnderJoist, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<CeilingAttenuationClassSystemData, CeilingAttenuationClassSystemMetaData>> GetCeilingAttenuationClassSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Ceiling Attenuation Class Systems");
            return GetSystemOptionsAsync<SystemOptionsResponse<CeilingAttenuationClassSystemData, CeilingAttenuationClassSystemMetaData>>(SystemType.CeilingAttenuationClass, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<HorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystemMetaData>> GetHorizontalSteelStudCeilingSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            // SystemType.SteelStudCeiling maps to the HorizontalSteelStudCeiling data types, and
            // ShaftWallCeiling below to HorizontalShaftWall.
            logger.Information("Retrieving Steel Stud Ceilings");
            return GetSystemOptionsAsync<SystemOptionsResponse<HorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystemMetaData>>(SystemType.SteelStudCeiling, refresh, cancellationToken);
        }

        public Task<SystemOptionsResponse<HorizontalShaftWallSystemData, HorizontalShaftWallSystemMetaData>> GetHorizontalShaftWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken)
        {
            logger.Information("Retrieving Shaft Wall Ceilings");
            return GetSystemOptionsAsync<SystemOptionsResponse<HorizontalShaftWallSystemData, HorizontalShaftWallSystemMetaData>>(SystemType.ShaftWallCeiling, refresh, cancellationToken);
        }

        /// <summary>
        /// Returns a FileInfo for a local .rfa copy of the named material family, downloading it
        /// when the cached copy is absent or outdated. Unlike GetXmlAsync, this method consults
        /// neither refresh nor LoadCachedData nor RequireModifiedDateCheck. The file is always
        /// written to disk, because the result is a file path.
        /// </summary>
        public async Task<FileInfo> GetMaterialFileAsync(string name, string modifiedDate, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(name ?? ""))
            {
                throw new ArgumentException("name cannot be null or whitespace", nameof(name));
            }

            // The modifiedDate argument appears only in this log entry; freshness comes from the
            // server's modified-date endpoint.
            logger.Information("Retrieving Material - Name: {MaterialFamilyName}, Modified: {ModifiedDate}", name, modifiedDate);

            var uri = uriFactory.GetMaterialFamilyUri(name);
            var modifiedDateUri = uriFactory.GetMaterialFamilyModifiedDateUri(name);

            // For example, name "Brick" with CachePath "C:\Cache" gives
            // "C:\Cache\Materials\Brick", then "C:\Cache\Materials\Brick.rfa" below. A name
            // already ending in ".rfa" is not extended again.
            var cacheFileName = Path.Combine("Materials", name);
            DateTime? modifiedDateTime = default;
            var isModifiedDateRetrieved = false;

            using (LogContext.PushProperty("Uri", uri))
            {
                if (!options.CachePath.IsNullOrWhiteSpace())
                {
                    cacheFileName = Path.Combine(options.CachePath, cacheFileName);
                }
                if (!cacheFileName.EndsWith(".rfa", StringComparison.InvariantCultureIgnoreCase))
                {
                    cacheFileName += ".rfa";
                }

                // For the example above this is "C:\Cache\Materials\Brick-Info.txt".
                var cacheMetaFileName = Path.Combine(Path.GetDirectoryName(cacheFileName), Path.GetFileNameWithoutExtension(cacheFileName) + "-Info.txt");
                // The cached file is reused only if it exists, the server date parses, the info
                // file exists, and its date is no earlier than the server's. Every other case
                // falls through to a download.
                if (File.Exists(cacheFileName) && modifiedDateUri != null)
                {
                    modifiedDateTime = await GetModifiedDateAsync(modifiedDateUri, cancellationToken);
                    // Marked even when the date is null, so no second date request is made below.
                    isModifiedDateRetrieved = true;

                    if (modifiedDateTime != null && File.Exists(cacheMetaFileName))
                    {
                        using (StreamReader reader = File.OpenText(cacheMetaFileName))
                        {
                            var text = await reader.ReadToEndAsync();
                            if (TryParseModifiedDate(text.Trim(), out var result) && modifiedDateTime <= result)
                            {
                                logger.Information("Using cached data - File: {File}, Uri: {Uri}", cacheFileName, uri);
                                return new FileInfo(cacheFileName);
                            }
                        }
                    }
                }

                // Same rule as GetXmlAsync: when the cache is not usable and fetching is off, the
                // call throws.
                if (!options.FetchData)
                {
                    throw new InvalidOperationException($"The requested data could not be fetched - uri: {uri}");
                }

                if (modifiedDateUri != null && !isModifiedDateRetrieved)
                {
                    modifiedDateTime = await GetModifiedDateAsync(modifiedDateUri, cancellationToken);
                }

                logger.Information("Retrieving data - Uri: {Uri}", uri);
                var responseStopwatch = Stopwatch.StartNew();
                using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    responseStopwatch.Stop();
                    logger.Information("Response received - Status: {StatusCode} - {Status}, Duration: {Duration}, Uri: {Uri}",
                        (int)response.StatusCode, response.StatusCode, responseStopwatch.Elapsed, uri);
                    response.EnsureSuccessStatusCode();

                    logger.Information("Caching data to file - File: {FileName}, Uri: {Uri}", cacheFileName, uri);

                    var folder = Path.GetDirectoryName(cacheFileName);
                    if (folder != null && !Directory.Exists(folder))
                    {
                        logger.Debug("Creating directory {Directory}", folder);
                        Directory.CreateDirectory(folder);
                    }

                    // An "ERROR: " body throws here, before the info file is touched and before
                    // any existing .rfa is overwritten.
                    await DownloadContentAsync(response.Content, cacheFileName, cancellationToken);

                    // Mirrors GetXmlAsync: store the date checked against, or remove a stale info
                    // file so the next call downloads again.
                    if (modifiedDateTime != null)
                    {
                        using (var writer = new StreamWriter(cacheMetaFileName, false))
                        {
                            writer.Write(modifiedDateTime.Value.ToString(ModifiedDateFormat));
                        }
                    }
                    else if (File.Exists(cacheMetaFileName))
                    {
                        File.Delete(cacheMetaFileName);
                    }

                    logger.Information("Data cached to file - File: {FileName}", cacheFileName);

                    return new FileInfo(cacheFileName);
                }
            }
        }

        /// <summary>
        /// Model data comes as JSON and is never cached, so each call makes a network request.
        /// </summary>
        public async Task<ISystemModelData> GetModelAsync(string systemId, CancellationToken cancellationToken = default)
        {
            logger.Information("Retrieving Model - System ID: {SystemId}", systemId);
            return await GetJsonAsync(uriFactory.GetModelUri(systemId), DeserializeSystemModel, cancellationToken);
        }

        public async Task<ISystemModelData> GetModelAsync(string systemId, string framingSystemId, CancellationToken cancellationToken = default)
        {
            logger.Information("Retrieving Model - System ID: {SystemId}, Framing System ID: {FramingSystemId}", systemId, framingSystemId);
            return await GetJsonAsync(uriFactory.GetModelUri(systemId, framingSystemId), DeserializeSystemModel, cancellationToken);
        }

        /// <summary>
        /// Unlike the typed getters, this method is async, so a missing web key surfaces as a
        /// faulted task. The URIs are built before the key lookup, and the lookup runs before the
        /// switch, so an unmapped type fails with the key message.
        /// </summary>
        public async Task<ISystemOptionsResponse> GetSystemOptionsAsync(SystemType systemType, bool refresh = false, CancellationToken cancellationToken = default)
        {
            var uri = uriFactory.GetSystemOptionsUri(systemType);
            var modifiedDateUri = uriFactory.GetSystemOptionsModifiedDateUri(systemType);

            if (!SystemTypeWebKeyMap.TryGetWebKey(systemType, out var webKey))
            {
                throw new NotImplementedException($"Web API key not defined for type {systemType}");
            }

            // The switch picks the closed generic response type that GetXmlAsync needs for each
            // system. A type that has a web key but no case here reaches the default branch and
            // throws NotImplementedException.
            switch (systemType)
            {
                case SystemType.InternalSteelStudPartitionWall:
                    return await GetXmlAsync<SystemOptionsResponse<InternalSteelStudWallSystemData, InternalSteelStudWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.PlasterboardWithMasonryWall:
                    return await GetXmlAsync<SystemOptionsResponse<MasonryWallSystemData, MasonryWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.ExternalSteelStudWall:
                    return await GetXmlAsync<SystemOptionsResponse<ExternalSteelWallSystemData, ExternalSteelWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.ExternalSteelGirtWall:
                    return await GetXmlAsync<SystemOptionsResponse<ExternalStructuralWallSystemData, ExternalStructuralWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.ShaftWall:
                    return await GetXmlAsync<SystemOptionsResponse<ShaftWallSystemData, ShaftWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.CeilingUnderSlab:
                    return await GetXmlAsync<SystemOptionsResponse<CeilingUnderSlabSystemData, CeilingUnderSlabSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.CeilingUnderJoist:
                    return await GetXmlAsync<SystemOptionsResponse<CeilingUnderJoistSystemData, CeilingUnderJoistSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.CeilingUnderRoof:
                    return await GetXmlAsync<SystemOptionsResponse<CeilingUnderRoofSystemData, CeilingUnderRoofSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.CeilingAttenuationClass:
                    return await GetXmlAsync<SystemOptionsResponse<CeilingAttenuationClassSystemData, CeilingAttenuationClassSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.SteelStudCeiling:
                    return await GetXmlAsync<SystemOptionsResponse<HorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                case SystemType.ShaftWallCeiling:
                    return await GetXmlAsync<SystemOptionsResponse<HorizontalShaftWallSystemData, HorizontalShaftWallSystemMetaData>>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Shared by the typed getters. It trusts the caller to pass a T that matches systemType;
        /// nothing here checks the pairing.
        /// </summary>
        Task<T> GetSystemOptionsAsync<T>(SystemType systemType, bool refresh, CancellationToken cancellationToken)
        {
            var uri = uriFactory.GetSystemOptionsUri(systemType);
            var modifiedDateUri = uriFactory.GetSystemOptionsModifiedDateUri(systemType);

            if (!SystemTypeWebKeyMap.TryGetWebKey(systemType, out var webKey))
            {
                throw new NotImplementedException($"Web API key not defined for type {systemType}");
            }

            return GetXmlAsync<T>(uri, webKey, refresh, cancellationToken, modifiedDateUri);
        }

        /// <summary>
        /// No modified-date URI is passed, so with RequireModifiedDateCheck on, the cache is never
        /// reused and each call downloads. The cache file is keyed by systemId, e.g.
        /// "&lt;CachePath&gt;\&lt;systemId&gt;.xml".
        /// </summary>
        public Task<SystemDetailsData> GetSystemDetailsAsync(string systemId, bool refresh = false, CancellationToken cancellationToken = default)
        {
            logger.Information("Retrieving System Details - Id: {SystemId}", systemId);

            var uri = uriFactory.GetSystemDetailsUri(systemId);

            return GetXmlAsync<SystemDetailsData>(uri, systemId, refresh, cancellationToken);
        }

        /// <summary>
        /// The cache file is keyed by framingCode, and freshness uses that code's modified-date
        /// endpoint.
        /// </summary>
        public Task<FramingSystemOptionsResponse> GetFramingSystemOptionsAsync(string framingCode, bool refresh = false, CancellationToken cancellationToken = default)
        {
            logger.Information("Retrieving Framing Systems - Code: {FramingCode}", framingCode);

            var uri = uriFactory.GetFramingSystemOptionsUri(framingCode);
            var modifiedDateUri = uriFactory.GetFramingSystemOptionsModifiedDateUri(framingCode);

            return GetXmlAsync<FramingSystemOptionsResponse>(uri, framingCode, refresh, cancellationToken, modifiedDateUri);
        }
    }
}

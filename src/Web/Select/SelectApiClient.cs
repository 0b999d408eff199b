/*
 * Talks to the Select web API through one HttpClient that it owns and disposes. AuthenticateAsync
 * posts the user's email and password as JSON and returns the token found at success.token; the
 * other calls send that token as a Bearer header on a GET. Each request logs its resolved URI,
 * status and duration, throws after logging on a non-success status, and parses the body into a
 * JObject that a per-call function shapes into the returned data. Relative URIs depend on the
 * HttpClient's BaseAddress.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using Serilog.Context;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Security;
using Fentedor.Revit.Web.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.Web.Select
{
    /// <summary>
    /// Disposing this client disposes the HttpClient passed in, so that HttpClient must not be
    /// shared with other users.
    /// </summary>
    public class SelectApiClient : ISelectApiClient, IDisposable
    {
        private readonly HttpClient client;
        private readonly ISelectUriFactory uriFactory;
        private readonly ILogger logger;

        public SelectApiClient(
            HttpClient client, 
            ISelectUriFactory uriFactory, 
            ILogger logger)
        {
            this.client = client 
                ?? throw new ArgumentNullException(nameof(client));
            this.uriFactory = uriFactory 
                ?? throw new ArgumentNullException(nameof(uriFactory));
            // The stored logger is the one returned by ForContextEx for this type, not the
            // instance passed in.
            this.logger = logger?.ForContextEx<SelectApiClient>()
                ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Dispose()
        {
            this.client.Dispose();
        }

        public async Task<string> AuthenticateAsync(
            string userName, 
            SecureString password, 
            CancellationToken cancellationToken = default)
        {
            this.logger.Information("Authenticating");

            // A relative URI is sent as it is; HttpClient combines it with BaseAddress, which
            // therefore must be set.
            Uri uri = this.uriFactory.GetAuthenticationUri(UriKind.Relative);

            // Every log event written inside this scope gets a Uri property, provided the Serilog
            // logger is enriched from LogContext.
            using (LogContext.PushProperty("Uri", uri.ResolveFrom(this.client.BaseAddress)))
            {
                JObject data = new JObject
                {
                    ["email"] = userName,
                    ["password"] = password.GetString()
                };

                this.logger.Information("Retrieving data - Uri: {Uri}",
                    uri.ResolveFrom(this.client.BaseAddress));

                Stopwatch responseStopwatch = Stopwatch.StartNew();

                // The stopwatch covers the full exchange including the body, because
                // PostAsJsonAsync completes only after the response content has been read.
                using (HttpResponseMessage response =
                    await this.client.PostAsJsonAsync(uri, data, cancellationToken))
                {
                    responseStopwatch.Stop();

                    this.logger.Information(
                        "Response received - "
                        + "Status: {StatusCode} - {Status}, "
                        + "Duration: {Duration}, "
                        + "Uri: {Uri}",
                        (int)response.StatusCode,
                        response.StatusCode,
                        responseStopwatch.Elapsed,
                        uri.ResolveFrom(this.client.BaseAddress));

                    // Logging comes first so failed statuses are still recorded; a non-2xx status
                    // then throws HttpRequestException and the body is not parsed.
                    response.EnsureSuccessStatusCode();

                    JObject obj = JsonConvert.DeserializeObject<JObject>(
                        await response.Content.ReadAsStringAsync());

                    // A missing success object or token yields null through the null-conditional
                    // chain instead of throwing, and the check below turns that into
                    // SelectApiException.
                    string token = obj["success"]?["token"]?.Value<string>();

                    if (token == null)
                    {
                        throw new SelectApiException(
                            "Failed to retrieve token from login response");
                    }

                    return token;
                }
            }
        }

        private IProjectDetailData DeserializeProjectDetails(JObject obj)
        {
            // Only the object at response.project is mapped; a missing response or project
            // property gives null and then a SelectApiException.
            ProjectDetailData projectDetailData = obj["response"]?
                ["project"]?
                .ToObject<ProjectDetailData>();

            if (projectDetailData == null)
            {
                throw new SelectApiException(
                    "Invalid API response - unable to deserialize Project Details");
            }

            return projectDetailData;
        }

        private IList<IProjectData> DeserializeProjects(JObject obj)
        {
            // A missing projects property, or one that is not an array, fails the pattern and
            // falls through to the exception; an empty array yields an empty list.
            if (obj["projects"] is JArray jArray)
            {
                return jArray
                    .Select(x => x.ToObject<ProjectData>())
                    .Cast<IProjectData>()
                    .ToList();
            }

            throw new SelectApiException(
                "Invalid API response - unable to deserialize Projects");
        }

        private ISystemModelData DeserializeSystemModel(JObject obj)
        {
            // No property is checked here; any validation is left to ToObject and SystemModelData.
            return obj.ToObject<SystemModelData>();
        }

        private async Task<JObject> Get(
            Uri uri, 
            string authToken,
            CancellationToken cancellationToken = default)
        {
            // The token is checked before any request is built, so a blank token fails with
            // ArgumentException without any network traffic.
            if (authToken.IsNullOrWhiteSpace())
            {
                throw new ArgumentException(
                    "authToken cannot be null or whitespace", nameof(authToken));
            }

            using (LogContext.PushProperty("Uri", uri.ResolveFrom(this.client.BaseAddress)))
            {
                // Each request carries its own Accept and Authorization headers, so the shared
                // HttpClient's default headers stay unchanged between calls with different tokens.
                using (HttpRequestMessage request = new HttpRequestMessage
                {
                    RequestUri = uri,
                    Method = HttpMethod.Get
                })
                {
                    request.Headers.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    request.Headers.Authorization =
                        new AuthenticationHeaderValue("Bearer", authToken);

                    this.logger.Information("Retrieving data - Uri: {Uri}",
                        uri.ResolveFrom(this.client.BaseAddress));

                    Stopwatch responseStopwatch = Stopwatch.StartNew();

                    // SendAsync with no completion option waits for the whole body, so the logged
                    // duration includes the content download.
                    using (HttpResponseMessage response =
                        await this.client.SendAsync(request, cancellationToken))
                    {
                        responseStopwatch.Stop();

                        this.logger.Information(
                            "Response received - "
                            + "Status: {StatusCode} - {Status}, "
                            + "Duration: {Duration}, "
                            + "Uri: {Uri}",
                            (int)response.StatusCode,
                            response.StatusCode,
                            responseStopwatch.Elapsed,
                            uri.ResolveFrom(this.client.BaseAddress));

                        response.EnsureSuccessStatusCode();

                        // The body must be a JSON object; an array or other value at the top level
                        // makes DeserializeObject<JObject> throw.
                        return JsonConvert.DeserializeObject<JObject>(
                            await response.Content.ReadAsStringAsync());
                    }
                }
            }
        }

        private async Task<T> Get<T>(
            Uri uri,
            string authToken, 
            Func<JObject, T> deserializerFunc,
            CancellationToken cancellationToken = default)
        {
            // Fetching and shaping are split so each public call supplies only its URI and a
            // mapping function; exceptions from that function reach the caller unchanged.
            JObject jsonResult = await this.Get(uri, authToken, cancellationToken);

            return deserializerFunc.Invoke(jsonResult);
        }

        public async Task<ISystemModelData> GetModelAsync(
            int systemId, 
            string authToken,
            CancellationToken cancellationToken = default)
        {
            this.logger.Information("Retrieving Model - " +
                "System ID: {SystemId}", systemId);

            // Unlike the other calls, this URI is absolute, so BaseAddress plays no part in the
            // model request.
            Uri uri = this.uriFactory.GetModelUri(systemId, UriKind.Absolute);

            return await this.Get(uri, 
                authToken, 
                this.DeserializeSystemModel, 
                cancellationToken);
        }

        public async Task<IProjectDetailData> GetProjectDetailsAsync(
            int projectId, 
            string authToken,
            CancellationToken cancellationToken = default)
        {
            this.logger.Information(
                "Retrieving Project Details - Project ID: {ProjectId}", projectId);

            // The result comes from response.project in the body, as read by
            // DeserializeProjectDetails.
            Uri uri = this.uriFactory.GetProjectDetailsUri(projectId, UriKind.Relative);

            return await this.Get(uri,
                authToken,
                this.DeserializeProjectDetails,
                cancellationToken);
        }

        public async Task<IList<IProjectData>> GetProjectsAsync(
            string authToken, 
            CancellationToken cancellationToken = default)
        {
            this.logger.Information("Retrieving Projects");

            Uri uri = this.uriFactory.GetProjectsUri(UriKind.Relative);

            // Expects a top-level projects array; each item becomes a ProjectData.
            return await this.Get(uri, 
                authToken, 
                this.DeserializeProjects, 
                cancellationToken);
        }

        public async Task<IUserDetails> GetUserDetailsAsync(
            string authToken,
            CancellationToken cancellationToken = default)
        {
            this.logger.Information("Retrieving user details");

            // Repeats the request steps of Get inline, then reads success.email and success.name
            // directly from the parsed body.
            Uri uri = this.uriFactory.GetUserDetailsUri(UriKind.Relative);

            using (LogContext.PushProperty("Uri", uri.ResolveFrom(this.client.BaseAddress)))
            {
                using (HttpRequestMessage request = new HttpRequestMessage
                {
                    RequestUri = uri,
                    Method = HttpMethod.Get
                })
                {
                    request.Headers.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));
                    request.Headers.Authorization =
                        new AuthenticationHeaderValue("Bearer", authToken);

                    this.logger.Information("Retrieving data - Uri: {Uri}",
                        uri.ResolveFrom(this.client.BaseAddress));

                    Stopwatch responseStopwatch = Stopwatch.StartNew();

                    using (HttpResponseMessage response =
                        await this.client.SendAsync(request, cancellationToken))
                    {
                        responseStopwatch.Stop();

                        this.logger.Information(
                            "Response received - "
                            + "Status: {StatusCode} - {Status}, "
                            + "Duration: {Duration}, "
                            + "Uri: {Uri}",
                            (int)response.StatusCode,
                            response.StatusCode,
                            responseStopwatch.Elapsed,
                            uri.ResolveFrom(this.client.BaseAddress));

                        response.EnsureSuccessStatusCode();

                        JObject obj = JsonConvert.DeserializeObject<JObject>(
                            await response.Content.ReadAsStringAsync());

                        // A missing success object or field leaves Email or Name null instead of
                        // throwing, unlike the token read in AuthenticateAsync.
                        return new UserDetails
                        {
                            Email = obj["success"]?["email"]?.Value<string>(),
                            Name = obj["success"]?["name"]?.Value<string>()
                        };
                    }
                }
            }
        }
    }
}

// Stand-in for the maker's web services (catalogue, models, Select, update manifest): the HTTP
// server, written from the add-in's client code (FentedorApiClient, SelectApiClient,
// WebManifestContext and their callers).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Reply = (int Status, string ContentType, byte[] Body);

namespace WebServices
{
    /// <summary>
    /// Serves a data folder on http://127.0.0.1:{port}/ the way the add-in's web clients call it:
    /// option and framing XML files by key, modified dates from the files' last-write times,
    /// system details and models by id, material families, the update manifest, and the Select
    /// sign-in, user, projects and models with bearer tokens kept in memory, and the images and
    /// update file the data names.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        const string Systems = "/calculate/XML/Systems/";
        const string Materials = "/calculate/Materials/RFA/";
        const string Shared = "/calculate/shared/";
        const string Images = "/calculate/images/";
        const string Downloads = "/downloads/";

        readonly string dataFolder;
        readonly HttpListener listener = new HttpListener();
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        /// <param name="dataFolder">The folder holding calculate/ and select/.</param>
        /// <param name="port">The port on 127.0.0.1; 0 picks a free one.</param>
        public StandInServer(string dataFolder, int port)
        {
            this.dataFolder = dataFolder ?? throw new ArgumentNullException(nameof(dataFolder));
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUri = new Uri($"http://127.0.0.1:{port}/");
            listener.Prefixes.Add(BaseUri.ToString());
        }

        /// <summary>The Data folder copied beside this assembly.</summary>
        public static string DefaultDataFolder =>
            Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "Data");

        public Uri BaseUri { get; }

        /// <summary>When set, one line per request: method, raw URL and status.</summary>
        public TextWriter Log { get; set; }

        public void Start()
        {
            listener.Start();
            Task.Run(AcceptAsync);
        }

        public void Stop()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            listener.Close();
        }

        async Task AcceptAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Respond(context));
            }
        }

        void Respond(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                reply = Dispatch(context.Request);
            }
            catch (Exception ex)
            {
                reply = Text(500, ex.Message);
            }
            Log?.WriteLine($"{context.Request.HttpMethod} {context.Request.RawUrl} -> {reply.Status}");
            using (var response = context.Response)
            {
                response.KeepAlive = false;
                response.StatusCode = reply.Status;
                response.ContentType = reply.ContentType;
                if (reply.Status == 401)
                {
                    response.AddHeader("WWW-Authenticate", "Bearer");
                }
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
        }

        /// <summary>
        /// Paths and query values are percent-decoded from the raw URL; '+' stays a plus sign.
        /// </summary>
        Reply Dispatch(HttpListenerRequest request)
        {
            var parts = request.RawUrl.Split(new[] { '?' }, 2);
            var path = Uri.UnescapeDataString(parts[0]);
            var query = (parts.Length > 1 ? parts[1] : "")
                .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Split(new[] { '=' }, 2))
                .GroupBy(x => Uri.UnescapeDataString(x[0]))
                .ToDictionary(x => x.Key, x => Uri.UnescapeDataString(x.First().ElementAtOrDefault(1) ?? ""));
            var user = GetUser(request);
            string key;

            if (request.HttpMethod == "POST" && path == "/api/login")
            {
                return Login(request);
            }
            if (request.HttpMethod != "GET")
            {
                return NotFound();
            }

            switch (path)
            {
                case Shared + "getsiniatdbmodifieddate.php":
                    return query.TryGetValue("systemtype", out key) || query.TryGetValue("framingcode", out key)
                        ? ModifiedDate(DataFile("calculate/XML/Systems", key, ".xml"), key)
                        : NotFound();
                case Shared + "getrfafilemodifieddate.php":
                    return query.TryGetValue("filename", out key)
                        ? ModifiedDate(DataFile("calculate/Materials/RFA", key, ".rfa"), key)
                        : NotFound();
                case Shared + "getselectedsysteminfo.php":
                    return query.TryGetValue("systemid", out key) ? Details(key) : NotFound();
                case Shared + "getrevitstandardmodeljson.php":
                    if (query.TryGetValue("selectid", out key))
                    {
                        return SelectModel(user, key);
                    }
                    return query.TryGetValue("siniatid", out key)
                        ? Model(key, query.TryGetValue("framingid", out var framingId) ? framingId : null)
                        : NotFound();
                case "/calculate/RevitAddIn.manifest":
                    return FileReply(DataFile("calculate", "RevitAddIn", ".manifest"), "application/xml");
                case "/api/user/details":
                    return user == null ? Unauthorized() : UserDetails(user);
                case "/api/projects":
                    return user == null ? Unauthorized() : Projects(user);
            }

            if (path.StartsWith("/api/projects/", StringComparison.Ordinal))
            {
                return user == null ? Unauthorized() : ProjectDetails(user, path.Substring("/api/projects/".Length));
            }
            if (path.StartsWith(Systems, StringComparison.Ordinal) && path.EndsWith(".xml", StringComparison.Ordinal))
            {
                return FileReply(DataFile("calculate/XML/Systems", path.Substring(Systems.Length), ""), "application/xml");
            }
            if (path.StartsWith(Materials, StringComparison.Ordinal) && path.EndsWith(".rfa", StringComparison.Ordinal))
            {
                return FileReply(DataFile("calculate/Materials/RFA", path.Substring(Materials.Length), ""), "application/octet-stream");
            }
            if (path.StartsWith(Images, StringComparison.Ordinal) && path.EndsWith(".png", StringComparison.Ordinal))
            {
                return FileReply(DataFile("calculate/images", path.Substring(Images.Length), ""), "image/png");
            }
            if (path.StartsWith(Downloads, StringComparison.Ordinal))
            {
                return FileReply(DataFile("downloads", path.Substring(Downloads.Length), ""), "application/octet-stream");
            }
            return NotFound();
        }

        /// <summary>
        /// The file for a key in a data sub-folder, or null when the key is not a plain file name.
        /// </summary>
        string DataFile(string folder, string name, string extension)
        {
            if (name.Length == 0 || name == "." || name == ".." || name.IndexOfAny(new[] { '/', '\\', '\0' }) >= 0)
            {
                return null;
            }
            return Path.Combine(dataFolder, folder, name + extension);
        }

        /// <summary>
        /// The file's last write time (UTC) rounded up to the next whole minute, as 12 digits with
        /// no newline. An unknown key answers 200 "ERROR: ...": the client treats any body that is
        /// not a date as an unknown date and then asks for the data itself, which answers 404.
        /// </summary>
        static Reply ModifiedDate(string file, string key)
        {
            if (file == null || !File.Exists(file))
            {
                return Text(200, "ERROR: Unknown key " + key);
            }
            var time = File.GetLastWriteTimeUtc(file);
            var minute = new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerMinute);
            if (minute < time)
            {
                minute = minute.AddMinutes(1);
            }
            return Text(200, minute.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The catalogue record with the given id (FentedorSystem by SystemID, FentedorFrameSystem
        /// by FramingID) from any option or framing file; its parent holds the headings.
        /// </summary>
        XElement FindRecord(string elementName, string idName, string id)
        {
            return Directory.EnumerateFiles(Path.Combine(dataFolder, "calculate/XML/Systems"), "*.xml")
                .SelectMany(x => XDocument.Load(x).Root.Elements(elementName))
                .FirstOrDefault(x => (string)x.Element(idName) == id);
        }

        /// <summary>
        /// An address the data holds relative to the service (calculate/images/...), made absolute
        /// against the address the server listens on; any other value as it is.
        /// </summary>
        string Absolute(string value) =>
            value.StartsWith(Images.Substring(1), StringComparison.Ordinal) ? new Uri(BaseUri, value).AbsoluteUri : value;

        /// <summary>
        /// System details: the system's headings and record from its options file, plus the headings,
        /// values and notes of calculate/details/{id}.xml (comments, reports, images, notes) if
        /// present, with image addresses made absolute.
        /// </summary>
        Reply Details(string systemId)
        {
            var record = FindRecord("FentedorSystem", "SystemID", systemId);
            if (record == null)
            {
                return NotFound();
            }
            var file = DataFile("calculate/details", systemId, ".xml");
            var extra = File.Exists(file) ? XDocument.Load(file).Root : new XElement("FentedorSystemInformation");
            var document = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement("FentedorSystemInformation",
                    new XElement("SystemHeadings", record.Parent.Element("SystemHeadings").Elements(), extra.Element("SystemHeadings")?.Elements()),
                    new XElement("FentedorSystem", record.Elements(), extra.Element("FentedorSystem")?.Elements()),
                    new XElement("SystemNotes", extra.Element("SystemNotes")?.Elements())));
            foreach (var element in document.Descendants().Where(x => !x.HasElements))
            {
                element.Value = Absolute(element.Value);
            }
            return (200, "application/xml; charset=utf-8", Encoding.UTF8.GetBytes(document.Declaration + Environment.NewLine + document));
        }

        /// <summary>
        /// A system's model: calculate/models/{systemId}.json. With a framing id the model is made for that
        /// framing option: its id and name, and for walls the framing's Frame1Span as MaxHeight. A
        /// framing option of another framing code than the system's gives ValidModel false.
        /// </summary>
        Reply Model(string systemId, string framingId)
        {
            var model = ReadJson(DataFile("calculate/models", systemId, ".json")) as JObject;
            if (model == null)
            {
                return NotFound();
            }
            if (!string.IsNullOrEmpty(framingId))
            {
                var framing = FindRecord("FentedorFrameSystem", "FramingID", framingId);
                if (framing == null)
                {
                    return NotFound();
                }
                var framingCode = (string)FindRecord("FentedorSystem", "SystemID", systemId)?.Element("FramingCode");
                model["FramingSystemId"] = framingId;
                model["Name"] = $"{model["Name"]} ({framingId})";
                if (framingCode != (string)framing.Element("FramingCode"))
                {
                    model["ValidModel"] = false;
                    model["SystemError"] = $"Framing option {framingId} does not belong to system {systemId}";
                }
                else if (string.Equals((string)model["Type"], "Wall", StringComparison.OrdinalIgnoreCase)
                    && int.TryParse((string)framing.Element("Frame1Span"), out var span))
                {
                    model["MaxHeight"] = span;
                }
            }
            return Json(200, model);
        }

        /// <summary>
        /// A Select system's model: select/models/{id}.json, for a system of one of the signed-in user's projects.
        /// </summary>
        Reply SelectModel(string user, string selectId)
        {
            if (user == null)
            {
                return Unauthorized();
            }
            var owned = UserProjects(user)
                .SelectMany(x => (x["systems"] as JArray) ?? new JArray())
                .Any(x => (string)x["system"]?["ProjectSystemId"] == selectId);
            var model = owned ? ReadJson(DataFile("select/models", selectId, ".json")) : null;
            return model == null ? NotFound() : Json(200, model);
        }

        /// <summary>
        /// Select sign-in: checks {"email","password"} against select/users.json and issues a random token.
        /// </summary>
        Reply Login(HttpListenerRequest request)
        {
            JObject body = null;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                try
                {
                    body = JToken.Parse(reader.ReadToEnd()) as JObject;
                }
                catch (JsonException)
                {
                }
            }
            var email = (body?["email"] as JValue)?.Value as string;
            var password = (body?["password"] as JValue)?.Value as string;
            if (email == null || password == null)
            {
                return Text(400, "Expected a JSON object with the strings email and password");
            }
            var user = Users().FirstOrDefault(x =>
                string.Equals((string)x["email"], email, StringComparison.OrdinalIgnoreCase) && (string)x["password"] == password);
            if (user == null)
            {
                return Json(401, new JObject { ["error"] = "Unauthorised" });
            }
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            var token = string.Concat(bytes.Select(x => x.ToString("x2")));
            tokens[token] = (string)user["email"];
            return Json(200, new JObject { ["success"] = new JObject { ["token"] = token } });
        }

        /// <summary>The email of the token's user, or null.</summary>
        string GetUser(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? "";
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                && tokens.TryGetValue(header.Substring(7).Trim(), out var email) ? email : null;
        }

        Reply UserDetails(string email)
        {
            var user = Users().First(x => (string)x["email"] == email);
            return Json(200, new JObject { ["success"] = new JObject { ["name"] = user["name"], ["email"] = user["email"] } });
        }

        /// <summary>The user's Select projects without their systems.</summary>
        Reply Projects(string email)
        {
            var projects = UserProjects(email).ToList();
            projects.ForEach(x => x.Remove("systems"));
            return Json(200, new JObject { ["projects"] = new JArray(projects) });
        }

        /// <summary>A project of the user's with its systems, image addresses made absolute.</summary>
        Reply ProjectDetails(string email, string id)
        {
            var project = UserProjects(email).FirstOrDefault(x => (string)x["Id"] == id);
            if (project == null)
            {
                return NotFound();
            }
            foreach (var value in project.Descendants().OfType<JValue>().Where(x => x.Type == JTokenType.String))
            {
                value.Value = Absolute((string)value);
            }
            return Json(200, new JObject { ["response"] = new JObject { ["project"] = project } });
        }

        IEnumerable<JObject> Users() => ((JArray)ReadJson(DataFile("select", "users", ".json"))).Cast<JObject>();

        /// <summary>
        /// The "project" of each select/projects.json entry whose "owner" is the email, with
        /// ProjectSystemCounts set to the number of its systems.
        /// </summary>
        IEnumerable<JObject> UserProjects(string email) => ((JArray)ReadJson(DataFile("select", "projects", ".json")))
            .Where(x => string.Equals((string)x["owner"], email, StringComparison.OrdinalIgnoreCase))
            .Select(x => (JObject)x["project"])
            .Select(x =>
            {
                x["ProjectSystemCounts"] = ((x["systems"] as JArray) ?? new JArray()).Count;
                return x;
            });

        /// <summary>Reads a JSON file keeping date-like strings as written; null if missing.</summary>
        static JToken ReadJson(string file)
        {
            if (file == null || !File.Exists(file))
            {
                return null;
            }
            using (var reader = new JsonTextReader(File.OpenText(file)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        static Reply FileReply(string file, string contentType) =>
            file != null && File.Exists(file) ? (200, contentType, File.ReadAllBytes(file)) : NotFound();

        static Reply Json(int status, JToken body) =>
            (status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(body.ToString(Formatting.None)));

        static Reply Text(int status, string text) =>
            (status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));

        static Reply NotFound() => Text(404, "Not Found");

        static Reply Unauthorized() => Json(401, new JObject { ["error"] = "Unauthenticated" });
    }
}

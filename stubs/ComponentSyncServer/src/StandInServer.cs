// Stand-in for the component server that ComponentSync (parts 177, 178) synchronizes to: answers,
// on 127.0.0.1, the requests of ComponentSync.Core's ServerClient and of the
// Melnotro.Sdk.DxpAppServer clients it uses:
//   POST /servicediscovery/servicediscovery.asmx   SOAP GetServicesEndPoints, Login
//   POST /vault/vault.asmx                          SOAP GetVaultInfo, the vault's objects (StandInServer.Vault.cs)
//   GET  /vault/download/<revision GUID>            a revision's files (StandInServer.Vault.cs)
//   POST /eds/eds.asmx                              SOAP RegisterEventListener, ReadEvents, ProcessEvents, UnRegisterEventListener
//   POST /eis/api/v1/integration/plm/sync2plm/csv   multipart upload of the import zip
//   GET|DELETE /eis/api/v1/integration/plm/sync2plm import state / stop
//   GET  /eis/api/v1/integration/plm/logs/<request>/<task>
//   POST /search/v1.0/search                         the search service (StandInServer.Search.cs)
//   POST /inuse/v<version>/userstate, /states       the in-use service (StandInServer.InUse.cs)
//   POST /ids/ids.asmx                              SOAP QueryUsersDetails, the user directory (StandInServer.Users.cs)
//   POST /projects/projects.asmx, /vcs/vcs.asmx      projects and repositories (StandInServer.Projects.cs)
//   POST /partsdata/api/...                          the parts data service (StandInServer.PartsData.cs)
//   POST /platformapi/graphql                        the platform API, GraphQL (StandInServer.PlatformApi.cs)
//   GET|POST|PUT /mcadcs/...                         the collaboration service (StandInServer.Collaboration.cs)
//   /comments/v<version>/projects/...                the comments service, COMMENTS (StandInServer.Comments.cs)
// An uploaded zip is unpacked into <imports folder>/<request id>/ and imported at once: the
// event service then reports SUCCESS for it and the state is IDLE.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer : IDisposable
    {
        public const string UserName = "admin";
        public const string Password = "admin";
        private const string Ns = "urn:melnotro:dxpappserver";
        private static readonly XNamespace SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly List<string> pendingEvents = new List<string>();
        private readonly Dictionary<string, string> logs = new Dictionary<string, string>();
        private readonly string sessionId = Guid.NewGuid().ToString("N");
        private Thread thread;

        public StandInServer(int port, string importsFolder)
        {
            Port = port == 0 ? FreePort() : port;
            ImportsFolder = importsFolder;
            Directory.CreateDirectory(importsFolder);
            listener.Prefixes.Add(Address + "/");
        }

        public int Port { get; }

        public string Address => $"http://127.0.0.1:{Port}";

        /// <summary>Where each received import is unpacked, one folder per request id.</summary>
        public string ImportsFolder { get; }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath.TrimEnd('/');
                if (request.HttpMethod == "POST" && path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                {
                    HandleSoap(path, request, response);
                }
                else if (request.HttpMethod == "GET" && path.StartsWith("/vault/download/", StringComparison.Ordinal))
                {
                    HandleDownload(path.Substring("/vault/download/".Length), response);
                }
                else if (path.StartsWith("/search/", StringComparison.Ordinal))
                {
                    if (request.Headers["Authorization"] != "AFSSessionID " + sessionId)
                        Write(response, 401, "application/json", "{\"Message\":\"Invalid session\"}");
                    else
                        HandleSearch(path, request, response);
                }
                else if (path.StartsWith("/inuse/", StringComparison.Ordinal))
                {
                    if (request.Headers["Authorization"] != "AFSSessionID " + sessionId)
                        Write(response, 401, "application/json", "{\"Message\":\"Invalid session\"}");
                    else
                        HandleInUse(path, request, response);
                }
                else if (request.HttpMethod == "POST" && path.StartsWith(PartsDataPath + "/", StringComparison.Ordinal))
                {
                    HandlePartsData(path.Substring(PartsDataPath.Length), request, response);
                }
                else if (request.HttpMethod == "POST" && path == PlatformApiPath)
                {
                    HandlePlatformApi(request, response);
                }
                else if (path.StartsWith(CollaborationPath + "/", StringComparison.Ordinal))
                {
                    if (!InCollaborationSession(request))
                        Write(response, 401, "application/json", "{\"Message\":\"Invalid session\"}");
                    else
                        HandleCollaboration(path.Substring(CollaborationPath.Length), request, response);
                }
                else if (path.StartsWith(CommentsPath + "/", StringComparison.Ordinal))
                {
                    if (request.Headers["Authorization"] != "AFSSessionID " + sessionId)
                        Write(response, 401, "application/json", "{\"Message\":\"Invalid session\"}");
                    else
                        HandleComments(path.Substring(CommentsPath.Length), request, response);
                }
                else if (path.StartsWith("/eis/", StringComparison.Ordinal))
                {
                    if (request.Headers["Authorization"] != "AFSSessionID " + sessionId)
                        Write(response, 401, "application/json", "{\"Message\":\"Invalid session\"}");
                    else
                        HandleEis(path.Substring("/eis".Length), request, response);
                }
                else
                {
                    Write(response, 404, "text/plain", "Not found: " + path);
                }
            }
            catch (Exception ex)
            {
                try { Write(response, 500, "application/json", "{\"Message\":\"" + ex.Message.Replace("\"", "'") + "\"}"); }
                catch (Exception) { }
            }
        }

        private void HandleSoap(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            XDocument envelope;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                envelope = XDocument.Parse(reader.ReadToEnd());
            var operation = envelope.Root.Element(SoapNs + "Body").Elements().First();
            string Arg(string name) => (string)operation.Element(XName.Get(name, Ns));
            var name = operation.Name.LocalName;

            if (name != "GetServicesEndPoints" && name != "Login" && Arg("sessionId") != sessionId)
            {
                SoapFault(response, "Invalid session");
                return;
            }

            XElement result;
            switch (path.ToLowerInvariant() + "#" + name)
            {
                case "/servicediscovery/servicediscovery.asmx#GetServicesEndPoints":
                    result = Result(name,
                        EndPoint("VAULT", Address + "/vault/vault.asmx"),
                        EndPoint("EIS", Address + "/eis"),
                        EndPoint("EDS", Address + "/eds/eds.asmx"),
                        EndPoint("COMMENTS", Address + CommentsPath),
                        EndPoint("PROJECTS", Address + "/projects/projects.asmx"));
                    break;

                case "/servicediscovery/servicediscovery.asmx#Login":
                    if (Arg("userName") != UserName || Arg("password") != Password)
                    {
                        SoapFault(response, "Invalid user name or password");
                        return;
                    }
                    result = Result(name, new XElement(XName.Get("UserInfo", Ns),
                        new XElement(XName.Get("SessionId", Ns), sessionId),
                        new XElement(XName.Get("UserName", Ns), UserName),
                        Strings("Features", "Melnotro_AFS_CompSync_Client")));
                    break;

                case "/vault/vault.asmx#GetVaultInfo":
                    result = Result(name,
                        new XElement(XName.Get("GUID", Ns), VaultGuid),
                        new XElement(XName.Get("HRID", Ns), "Stand-in vault"),
                        new XElement(XName.Get("Name", Ns), "Stand-in vault"),
                        Strings("Parameters", "DBLibSyncSupport=True", "PLMCSVImportPartChoiceSupport=True", "PLMCSVKeepLifecycleStateSupport=True"));
                    break;

                case "/eds/eds.asmx#RegisterEventListener":
                case "/eds/eds.asmx#UnRegisterEventListener":
                case "/eds/eds.asmx#ProcessEvents":
                    result = Result(name);
                    break;

                case "/eds/eds.asmx#ReadEvents":
                    string[] events;
                    lock (sync)
                    {
                        events = pendingEvents.ToArray();
                        pendingEvents.Clear();
                    }
                    result = Result(name, events.Select((content, i) => new XElement(XName.Get("EDSQueueMessage", Ns),
                        new XElement(XName.Get("ID", Ns), Guid.NewGuid().ToString("N")),
                        new XElement(XName.Get("Content", Ns), content))));
                    break;

                default:
                    string fault = null;
                    result = HandleVault(path.ToLowerInvariant() + "#" + name, name, Arg, operation)
                        ?? HandleUsers(path.ToLowerInvariant() + "#" + name, name, Arg, operation)
                        ?? HandleProjects(path.ToLowerInvariant() + "#" + name, name, Arg)
                        ?? HandleSharing(path.ToLowerInvariant() + "#" + name, name, Arg, out fault);
                    if (result == null)
                    {
                        SoapFault(response, fault);
                        return;
                    }
                    break;
            }

            var reply = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs.NamespaceName),
                new XElement(SoapNs + "Body", new XElement(XName.Get(name + "Response", Ns), result)));
            Write(response, 200, "text/xml; charset=utf-8", reply.ToString(SaveOptions.DisableFormatting));
        }

        private void HandleEis(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            const string plm = "/api/v1/integration/plm";
            if (request.HttpMethod == "POST" && path == plm + "/sync2plm/csv")
            {
                var zip = ReadMultipartFile(request);
                var requestId = Guid.NewGuid().ToString("N");
                var taskId = Guid.NewGuid().ToString("N");
                var folder = Path.Combine(ImportsFolder, requestId);
                Directory.CreateDirectory(folder);
                using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                    archive.ExtractToDirectory(folder);

                var rows = Directory.GetFiles(folder, "*.csv").Sum(f => Math.Max(0, File.ReadAllLines(f).Length - 1));
                var log = $"Import {requestId}: {rows} components read from {Directory.GetFiles(folder, "*.csv").Length} CSV files.\nImport finished.";
                var message = Convert.ToBase64String(Encoding.Default.GetBytes(log));
                lock (sync)
                {
                    logs[requestId + "/" + taskId] = log;
                    pendingEvents.Add($"{{\"Action\":\"Sync2Plm\",\"RequestId\":\"{requestId}\",\"TaskId\":\"{taskId}\",\"Status\":\"SUCCESS\",\"Message\":\"{message}\",\"Version\":\"1\"}}");
                }
                Write(response, 200, "application/json", $"{{\"TaskId\":\"{taskId}\",\"RequestId\":\"{requestId}\"}}");
            }
            else if (path == plm + "/sync2plm" && request.HttpMethod == "GET")
            {
                Write(response, 200, "application/json", $"{{\"PlmInstanceId\":\"stand-in-plm\",\"StartedAt\":\"{DateTime.UtcNow:o}\",\"State\":\"IDLE\"}}");
            }
            else if (path == plm + "/sync2plm" && request.HttpMethod == "DELETE")
            {
                Write(response, 200, "application/json", "{}");
            }
            else if (request.HttpMethod == "GET" && path.StartsWith(plm + "/logs/", StringComparison.Ordinal))
            {
                string log;
                lock (sync)
                    logs.TryGetValue(path.Substring((plm + "/logs/").Length), out log);
                if (log == null)
                    Write(response, 404, "application/json", "{\"Message\":\"No such import\"}");
                else
                    Write(response, 200, "text/plain", log);
            }
            else
            {
                Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
            }
        }

        /// <summary>
        /// The content of the first file part of a multipart/form-data body.
        /// </summary>
        private static byte[] ReadMultipartFile(HttpListenerRequest request)
        {
            var boundary = request.ContentType.Split(';').Select(p => p.Trim())
                .First(p => p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase)).Substring("boundary=".Length).Trim('"');
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            var partStart = IndexOf(body, delimiter, 0);
            while (partStart >= 0)
            {
                var headersStart = partStart + delimiter.Length + 2;
                var headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headersStart);
                if (headersEnd < 0)
                    break;
                var headers = Encoding.UTF8.GetString(body, headersStart, headersEnd - headersStart);
                var contentStart = headersEnd + 4;
                var next = IndexOf(body, delimiter, contentStart);
                if (next < 0)
                    break;
                if (headers.IndexOf("filename=", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    var length = next - 2 - contentStart;
                    var content = new byte[length];
                    Buffer.BlockCopy(body, contentStart, content, 0, length);
                    return content;
                }
                partStart = next;
            }
            throw new InvalidDataException("No file in the upload");
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (var i = start; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        private static XElement Result(string operation, params object[] content) =>
            new XElement(XName.Get(operation + "Result", Ns), content);

        private static XElement EndPoint(string kind, string url) =>
            new XElement(XName.Get("EndPointInfo", Ns),
                new XElement(XName.Get("ServiceKind", Ns), kind),
                new XElement(XName.Get("ServiceUrl", Ns), url));

        private static XElement Strings(string name, params string[] values) =>
            new XElement(XName.Get(name, Ns), values.Select(v => new XElement(XName.Get("string", Ns), v)));

        private static void SoapFault(HttpListenerResponse response, string text)
        {
            var fault = new XElement(SoapNs + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNs.NamespaceName),
                new XElement(SoapNs + "Body", new XElement(SoapNs + "Fault",
                    new XElement("faultcode", "soap:Server"), new XElement("faultstring", text))));
            Write(response, 500, "text/xml; charset=utf-8", fault.ToString(SaveOptions.DisableFormatting));
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }
}

// The collaboration service (MCADCS) of the server stand-in (REST, JSON, in the signed-in session,
// given as "Authorization: AFSSessionID <id>" or "SessionID: <id>"):
//   GET  /mcadcs/domains                                         the design domains (guid, description)
//   GET  /mcadcs/projects/<p>/revisions?offset=&count=&domain=    a page of the project's design revisions,
//                                                                newest first, with their total
//   POST /mcadcs/projects/<p>/revisions?domain=&comment=          the body is a new revision's design; answers
//                                                                the notification of the new revision
//   GET  /mcadcs/revisions/<id>/design                            a revision's design
//   GET  /mcadcs/projects/<p>/issues?collaboration=<revision>     the issues of a revision
//   POST /mcadcs/projects/<p>/changeapplications                 a change application ({Application, Items}); answers its id
//   GET  /mcadcs/projects/<p>/changeapplications?collaboration=   the applications of a revision's changes
//   GET  /mcadcs/projects/<p>/changeapplications/<id>/items       an application's items
//   GET|PUT /mcadcs/models/<hash>?name=                          a 3D body model: its id, or 404; stored from the body
//   POST /mcadcs/components/resolve                              of the company component ids given, those it knows
// Domains, issues and known components are added through AddCollaboration*.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        public const string CollaborationPath = "/mcadcs";

        private readonly List<JObject> collaborationDomains = new List<JObject>();
        private readonly List<JObject> revisions = new List<JObject>();
        private readonly Dictionary<string, byte[]> designs = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly List<JObject> issues = new List<JObject>();
        private readonly List<JObject> changeApplications = new List<JObject>();
        private readonly Dictionary<string, byte[]> models = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> components = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Adds a design domain to the collaboration service.</summary>
        public void AddCollaborationDomain(string guid, string description)
        {
            lock (sync)
                collaborationDomains.Add(new JObject(new JProperty("Guid", guid), new JProperty("Description", description)));
        }

        /// <summary>Adds an issue (level: Info, Warning, Error ...) to a revision of a project.</summary>
        public void AddCollaborationIssue(string projectId, string revisionId, string level, string message)
        {
            lock (sync)
                issues.Add(new JObject(new JProperty("ProjectId", projectId), new JProperty("Collaboration", revisionId),
                    new JProperty("Level", level), new JProperty("Message", message)));
        }

        /// <summary>Makes a company component id known to the service.</summary>
        public void AddCollaborationComponent(string companyComponentId)
        {
            lock (sync)
                components.Add(companyComponentId);
        }

        /// <summary>The 3D body models uploaded, by their file's hash.</summary>
        public IDictionary<string, byte[]> CollaborationModels
        {
            get { lock (sync) return new Dictionary<string, byte[]>(models); }
        }

        private bool InCollaborationSession(HttpListenerRequest request) =>
            request.Headers["Authorization"] == "AFSSessionID " + sessionId || request.Headers["SessionID"] == sessionId;

        private void HandleCollaboration(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            var parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var query = request.QueryString;
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            string Json(JToken token) => token.ToString(Newtonsoft.Json.Formatting.None);
            lock (sync)
            {
                var method = request.HttpMethod;
                var key = method + " " + string.Join("/", parts.Select((p, i) => i % 2 == 1 && parts[0] != "components" ? "*" : p));
                switch (key)
                {
                    case "GET domains":
                        Write(response, 200, "application/json", Json(new JArray(collaborationDomains.ToArray<object>())));
                        return;
                    case "GET projects/*/revisions":
                    {
                        var all = revisions.Where(r => (string)r["ProjectID"] == parts[1] && (query["domain"] == null || (string)r["Domain"] == query["domain"]))
                            .Reverse().ToList();
                        var offset = int.TryParse(query["offset"], out var o) ? o : 0;
                        var page = all.Skip(offset).Take(int.TryParse(query["count"], out var c) ? c : int.MaxValue);
                        Write(response, 200, "application/json", Json(new JObject(new JProperty("Total", all.Count), new JProperty("Revisions", new JArray(page.ToArray<object>())))));
                        return;
                    }
                    case "POST projects/*/revisions":
                    {
                        var id = Guid.NewGuid().ToString();
                        var revision = new JObject(new JProperty("ProjectID", parts[1]), new JProperty("ID", id), new JProperty("Timestamp", DateTime.UtcNow),
                            new JProperty("UserID", SessionUserGuid), new JProperty("Comment", query["comment"] ?? ""), new JProperty("Domain", query["domain"]),
                            new JProperty("Compressed", false), new JProperty("DesignUrl", Address + CollaborationPath + "/revisions/" + id + "/design"));
                        revisions.Add(revision);
                        designs[id] = body;
                        Write(response, 200, "application/json", Json(new JArray(new JObject(new JProperty("Category", "COLLABORATION"),
                            new JProperty("ChannelName", parts[1]), new JProperty("Data", revision.ToString(Newtonsoft.Json.Formatting.None))))));
                        return;
                    }
                    case "GET revisions/*/design":
                        if (designs.TryGetValue(parts[1], out var design))
                        {
                            response.StatusCode = 200;
                            response.ContentType = "application/octet-stream";
                            response.ContentLength64 = design.Length;
                            response.OutputStream.Write(design, 0, design.Length);
                            response.OutputStream.Close();
                            return;
                        }
                        break;
                    case "GET projects/*/issues":
                        Write(response, 200, "application/json", Json(new JArray(issues
                            .Where(i => (string)i["ProjectId"] == parts[1] && (string)i["Collaboration"] == query["collaboration"]).ToArray<object>())));
                        return;
                    case "POST projects/*/changeapplications":
                    {
                        var posted = JObject.Parse(Encoding.UTF8.GetString(body));
                        var application = (JObject)posted["Application"];
                        var id = Guid.NewGuid().ToString();
                        application["ID"] = id;
                        application["CreatedAt"] = DateTime.UtcNow;
                        application["UserId"] = SessionUserGuid;
                        changeApplications.Add(new JObject(new JProperty("ProjectId", parts[1]), new JProperty("Application", application), new JProperty("Items", posted["Items"])));
                        Write(response, 200, "application/json", Json(new JValue(id)));
                        return;
                    }
                    case "GET projects/*/changeapplications":
                        Write(response, 200, "application/json", Json(new JArray(changeApplications
                            .Where(a => (string)a["ProjectId"] == parts[1] && (string)a["Application"]["CollaborationGuid"] == query["collaboration"])
                            .Select(a => a["Application"]).ToArray<object>())));
                        return;
                    case "GET projects/*/changeapplications/*/items":
                        var found = changeApplications.FirstOrDefault(a => (string)a["ProjectId"] == parts[1] && (string)a["Application"]["ID"] == parts[3]);
                        if (found != null)
                        {
                            Write(response, 200, "application/json", Json(found["Items"]));
                            return;
                        }
                        break;
                    case "GET models/*":
                        if (models.ContainsKey(parts[1]))
                        {
                            Write(response, 200, "application/json", Json(new JValue(parts[1])));
                            return;
                        }
                        break;
                    case "PUT models/*":
                        models[parts[1]] = body;
                        Write(response, 200, "application/json", Json(new JValue(parts[1])));
                        return;
                    case "POST components/resolve":
                        Write(response, 200, "application/json", Json(new JArray(JArray.Parse(Encoding.UTF8.GetString(body))
                            .Select(t => (string)t).Where(components.Contains).ToArray<object>())));
                        return;
                }
            }
            Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
        }
    }
}

// The in-use service of the server stand-in (REST, JSON, in the signed-in session):
//   POST /inuse/v<version>/userstate   the session user's usage of projects (edited, viewed, observed
//                                      and closed documents); answers those projects' states
//   POST /inuse/v<version>/states      the states of the projects asked for
// A project's state is its version (counted up on each change) and, per document, who uses it
// and how (0 view, 1 edit). The session user is SessionUserGuid; tests add other users' usages.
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
        public const string SessionUserGuid = "7A1D0C4E-0000-4000-8000-00000000AD01";

        private readonly Dictionary<string, Dictionary<string, Dictionary<string, int>>> inUse =
            new Dictionary<string, Dictionary<string, Dictionary<string, int>>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> inUseVersions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Records that a user views (0) or edits (1) a document of a project.</summary>
        public void SetDocumentUsage(string projectGuid, string relativePath, string userGuid, int action)
        {
            lock (sync)
                SetUsage(projectGuid, relativePath, userGuid, action);
        }

        private void SetUsage(string projectGuid, string relativePath, string userGuid, int? action)
        {
            if (!inUse.TryGetValue(projectGuid, out var documents))
                inUse[projectGuid] = documents = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
            if (!documents.TryGetValue(relativePath, out var users))
                documents[relativePath] = users = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            if (action == null ? !users.Remove(userGuid) : users.TryGetValue(userGuid, out var old) && old == action)
                return;
            if (action != null)
                users[userGuid] = action.Value;
            inUseVersions[projectGuid] = (inUseVersions.TryGetValue(projectGuid, out var version) ? version : 0) + 1;
        }

        private void HandleInUse(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            JObject body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = JObject.Parse(reader.ReadToEnd());
            var projects = (body["Projects"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            var userState = path.EndsWith("/userstate", StringComparison.OrdinalIgnoreCase);
            if (request.HttpMethod != "POST" || !userState && !path.EndsWith("/states", StringComparison.OrdinalIgnoreCase))
            {
                Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
                return;
            }

            var states = new JArray();
            lock (sync)
            {
                foreach (var project in projects)
                {
                    var guid = (string)project["Guid"];
                    if (userState)
                    {
                        void Use(string list, int? action)
                        {
                            foreach (var document in (project[list] as JArray ?? new JArray()).Select(d => (string)d))
                                SetUsage(guid, document, SessionUserGuid, action);
                        }
                        Use("ViewedDocuments", 0);
                        Use("ObservedDocuments", 0);
                        Use("EditedDocuments", 1);
                        Use("ClosedDocuments", null);
                    }
                    states.Add(InUseState(guid));
                }
            }
            Write(response, 200, "application/json", new JObject(new JProperty("Projects", states)).ToString());
        }

        private JObject InUseState(string projectGuid)
        {
            var version = inUseVersions.TryGetValue(projectGuid, out var v) ? v : 0;
            var documents = inUse.TryGetValue(projectGuid, out var d) ? d : new Dictionary<string, Dictionary<string, int>>();
            return new JObject(
                new JProperty("Guid", projectGuid),
                new JProperty("Version", version.ToString()),
                new JProperty("VersionDateTime", DateTime.UtcNow),
                new JProperty("Documents", new JArray(documents.Select(doc => new JObject(
                    new JProperty("RelativePath", doc.Key),
                    new JProperty("Version", version.ToString()),
                    new JProperty("Usages", new JArray(doc.Value.Select(u => new JObject(
                        new JProperty("Action", u.Value),
                        new JProperty("UserGuid", u.Key),
                        new JProperty("LastUpdatedAt", DateTime.UtcNow))))))))));
        }
    }
}

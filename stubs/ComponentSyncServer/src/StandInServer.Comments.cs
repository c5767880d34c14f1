// The comments service of the server stand-in (REST, JSON, in the signed-in session), as the
// comments data provider's client (Melnotro.Sdk.DxpAppServer's CommentsServiceClientSM) calls it;
// the discovery names it COMMENTS:
//   GET|POST /comments/v<version>/projects/<project>/threads               a project's threads / a new thread
//   GET|PATCH /comments/v<version>/projects/<project>/threads/<thread>     a thread / its fields replaced (JSON patch)
//   POST /comments/v<version>/projects/<project>/threads/<thread>/comments a comment added to a thread
//   PUT  /comments/v<version>/projects/<project>/threads/<thread>/comments/<comment>  a comment's text changed
//   GET|PUT /comments/v<version>/projects/<project>/usersettings           the session user's settings
// Threads are kept in memory per project, numbered from 1, made and changed by the session user
// (SessionUserGuid); a comment's mentions are added and removed as its operations say. An unknown thread or comment is answered 404, a patch of a field a thread
// does not have 400.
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
        public const string CommentsPath = "/comments";

        private readonly Dictionary<string, List<JObject>> commentThreads = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, JArray> commentUserSettings = new Dictionary<string, JArray>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The threads the comments service holds for a project, as it answers them.</summary>
        public IList<JObject> GetCommentThreads(string projectGuid)
        {
            lock (sync)
                return commentThreads.TryGetValue(projectGuid, out var threads) ? threads.Select(t => (JObject)t.DeepClone()).ToList() : new List<JObject>();
        }

        private void HandleComments(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            // v<version>/projects/<project>/...
            var parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length < 4 || !parts[0].StartsWith("v", StringComparison.Ordinal) || parts[1] != "projects")
            {
                Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
                return;
            }
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var project = parts[2];
            var method = request.HttpMethod;
            var now = DateTime.UtcNow;
            string answer = null;
            int status = 200;
            lock (sync)
            {
                if (!commentThreads.TryGetValue(project, out var threads))
                    commentThreads[project] = threads = new List<JObject>();
                var thread = parts.Length > 4 && parts[3] == "threads" ? threads.FirstOrDefault(t => string.Equals((string)t["Guid"], parts[4], StringComparison.OrdinalIgnoreCase)) : null;

                if (parts.Length == 4 && parts[3] == "usersettings" && method == "GET")
                    answer = (commentUserSettings.TryGetValue(project, out var settings) ? settings : new JArray()).ToString();
                else if (parts.Length == 4 && parts[3] == "usersettings" && method == "PUT")
                {
                    var stored = commentUserSettings.TryGetValue(project, out var old) ? old : commentUserSettings[project] = new JArray();
                    foreach (var setting in JArray.Parse(body).OfType<JObject>())
                    {
                        stored.OfType<JObject>().FirstOrDefault(s => (string)s["Name"] == (string)setting["Name"])?.Remove();
                        stored.Add(setting);
                    }
                    answer = string.Empty;
                }
                else if (parts.Length == 4 && parts[3] == "threads" && method == "GET")
                    answer = new JArray(threads).ToString();
                else if (parts.Length == 4 && parts[3] == "threads" && method == "POST")
                {
                    var request1 = JObject.Parse(body);
                    var first = NewComment(request1, now);
                    thread = new JObject
                    {
                        ["Guid"] = Guid.NewGuid().ToString(),
                        ["EntityId"] = project,
                        ["ThreadNumber"] = threads.Count == 0 ? 1 : threads.Max(t => (int)t["ThreadNumber"]) + 1,
                        ["Status"] = 0,
                        ["AssignedTo"] = request1["AssignedTo"],
                        ["CreatedAt"] = now,
                        ["CreatedBy"] = SessionUserGuid,
                        ["ModifiedAt"] = now,
                        ["ModifiedBy"] = SessionUserGuid,
                        ["Data"] = request1["Data"],
                        ["Drawing"] = request1["Drawing"],
                        ["Properties"] = request1["Properties"] as JObject ?? new JObject(),
                        ["Comments"] = new JArray(first),
                    };
                    threads.Add(thread);
                    answer = thread.ToString();
                }
                else if (thread == null)
                    status = 404;
                else if (parts.Length == 5 && method == "GET")
                    answer = thread.ToString();
                else if (parts.Length == 5 && method == "PATCH")
                {
                    foreach (var operation in JArray.Parse(body).OfType<JObject>())
                    {
                        var field = ((string)operation["path"] ?? string.Empty).Trim('/').Split('/');
                        if ((string)operation["op"] != "replace")
                            status = 400;
                        else if (field.Length == 2 && field[0] == "Properties")
                            thread["Properties"][field[1]] = operation["value"];
                        else if (field.Length == 1 && field[0] == "Status" && int.TryParse((string)operation["value"], out var resolved))
                            thread["Status"] = resolved;
                        else if (field.Length == 1 && (field[0] == "Data" || field[0] == "Drawing" || field[0] == "AssignedTo"))
                            thread[field[0]] = operation["value"];
                        else
                            status = 400;
                    }
                    if (status == 400)
                        answer = "{\"Message\":\"A thread has no such field\"}";
                    else
                    {
                        thread["ModifiedAt"] = now;
                        thread["ModifiedBy"] = SessionUserGuid;
                        answer = string.Empty;
                    }
                }
                else if (parts.Length == 6 && parts[5] == "comments" && method == "POST")
                {
                    var comment = NewComment(JObject.Parse(body), now);
                    ((JArray)thread["Comments"]).Add(comment);
                    answer = comment.ToString();
                }
                else if (parts.Length == 7 && parts[5] == "comments" && method == "PUT")
                {
                    var comment = ((JArray)thread["Comments"]).OfType<JObject>().FirstOrDefault(c => string.Equals((string)c["Guid"], parts[6], StringComparison.OrdinalIgnoreCase));
                    if (comment == null)
                        status = 404;
                    else
                    {
                        var changed = JObject.Parse(body);
                        comment["Text"] = changed["Text"];
                        comment["ModifiedAt"] = now;
                        comment["ModifiedBy"] = SessionUserGuid;
                        foreach (var mention in (changed["Mentions"] as JArray ?? new JArray()).OfType<JObject>())
                        {
                            var kept = (JArray)comment["Mentions"];
                            kept.OfType<JObject>().FirstOrDefault(m => string.Equals((string)m["MentionGuid"], (string)mention["MentionGuid"], StringComparison.OrdinalIgnoreCase))?.Remove();
                            if ((string)mention["OperationType"] != "remove")
                                kept.Add(new JObject { ["MentionGuid"] = mention["MentionGuid"], ["MentionType"] = mention["MentionType"] });
                        }
                        answer = string.Empty;
                    }
                }
                else
                    status = 404;
            }
            Write(response, status, "application/json", answer ?? "{\"Message\":\"Not found\"}");
        }

        /// <summary>A comment made from a new thread's or comment's text, mentions and images.</summary>
        private static JObject NewComment(JObject request, DateTime now) => new JObject
        {
            ["Guid"] = Guid.NewGuid().ToString(),
            ["Text"] = request["Text"],
            ["CreatedAt"] = now,
            ["CreatedBy"] = SessionUserGuid,
            ["ModifiedAt"] = now,
            ["ModifiedBy"] = SessionUserGuid,
            ["Mentions"] = Mentions(request["Mentions"] as JArray),
            ["Images"] = new JArray((request["Images"] as JArray ?? new JArray()).OfType<JObject>().Select(i => new JObject { ["Guid"] = i["Guid"] })),
        };

        /// <summary>The mentions a new comment keeps: those not removed.</summary>
        private static JArray Mentions(JArray operations) =>
            new JArray((operations ?? new JArray()).OfType<JObject>().Where(m => (string)m["OperationType"] != "remove")
                .Select(m => new JObject { ["MentionGuid"] = m["MentionGuid"], ["MentionType"] = m["MentionType"] }));
    }
}

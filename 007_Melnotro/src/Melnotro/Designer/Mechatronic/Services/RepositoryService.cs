/*
 * Carries out the designer's repository operations as REST calls to the connection's collaboration
 * service. Request builds each call with the connection's proxy and its vault session id. Send
 * either writes a JSON body or streams raw content, then reads the answer as JSON. One overload of
 * Send returns the status code, and the other throws on any status of 400 or above. Every revision
 * query goes through Page, which asks for one window of a project's revisions by offset, optional
 * count and optional domain. No state is kept between calls, and each method talks only to the
 * connection passed to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Logging;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Sdk.DxpAppServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FileInfo = Melnotro.Designer.Mechatronic.Contracts.FileInfo;

namespace Melnotro.Designer.Mechatronic.Services
{
    /// <summary>
    /// The designer's repository (006's IRepositoryService, which the user actions, the panel
    /// models, the platform's board design service and the collaboration panel's messages import and
    /// no file implemented; written from their calls): the design revisions of a project on the
    /// connection's collaboration service (REST, JSON, in the vault session), newest first, per
    /// domain or all; a push uploads a design as a new revision and answers the notifications the
    /// service sends; a revision's design is downloaded from its DesignUrl (the user actions do it).
    /// The last good revision is the newest one that has no error among its issues. Change
    /// applications and their items, issues, 3D body models and company component ids are the
    /// service's too. What no file asks of it (child projects, 3D model downloads, local
    /// components, previews, files up and down) is not supported.
    /// </summary>
    [Export(typeof(IRepositoryService))]
    public class RepositoryService : IRepositoryService
    {
        /// <summary>
        /// Shape of one revisions answer. GetRevisionCount reads Total from a page asked with count
        /// 0, so Total is taken as the size of the whole list, while Revisions holds only the
        /// requested window.
        /// </summary>
        private class RevisionsPage
        {
            public int Total { get; set; }

            /// <summary>
            /// Initialised so that an answer without a Revisions member still gives an empty list,
            /// which FirstOrDefault and the foreach in GetLastGoodRevision rely on.
            /// </summary>
            public List<DesignRevisionData> Revisions { get; set; } = new List<DesignRevisionData>();
        }

        private static HttpWebRequest Request(ServerConnectionData connection, string method, string path)
        {
            if (string.IsNullOrEmpty(connection?.CollaborationServiceUrl))
            {
                throw new InformationMessageException("The server has no collaboration service.");
            }

            var request = (HttpWebRequest)WebRequest.Create(connection.CollaborationServiceUrl.TrimEnd('/') + path);
            request.Method = method;
            request.Proxy = ClientUtils.GetClientWebProxy(request.RequestUri);
            request.Headers.Add("SessionID", connection.VaultSessionID);
            return request;
        }

        /// <summary>The answer's status, and its body read as T (default where the service refused it).</summary>
        private static T Send<T>(ServerConnectionData connection, string method, string path, out HttpStatusCode statusCode, object body = null, Stream content = null)
        {
            var request = Request(connection, method, path);
            // When both are given, only body is written and the content type is JSON; content is
            // ignored.
            if (body != null || content != null)
            {
                request.ContentType = body != null ? "application/json" : "application/octet-stream";
                // The request stream is disposed before GetResponse is called, because
                // HttpWebRequest sends the body only once that stream is closed.
                using (var stream = request.GetRequestStream())
                {
                    if (body != null)
                    {
                        // Serialised with Json.NET's default settings; Encoding.UTF8.GetBytes
                        // writes no byte order mark.
                        var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        // Copies from the stream's current position to its end. The caller keeps
                        // ownership of the stream and disposes it.
                        content.CopyTo(stream);
                    }
                }
            }

            HttpWebResponse response;
            // HttpWebRequest raises WebException for error statuses. The filter catches only
            // exceptions that carry an HTTP response, so connection failures and timeouts still
            // propagate to the caller.
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse refused)
            {
                // The refused response is closed to release its connection. default(T) is null for
                // reference types, which is why callers fall back with ??.
                statusCode = refused.StatusCode;
                refused.Close();
                return default;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                statusCode = response.StatusCode;
                // Json.NET returns null for an empty body, and a body that is not JSON throws from
                // Json.NET.
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Throwing overload: a refusal that the other overload turned into default becomes a
        /// WebException here. For example, a 404 on an issues query reads "refused GET
        /// /projects/p/issues?collaboration=c (404 NotFound)".
        /// </summary>
        private static T Send<T>(ServerConnectionData connection, string method, string path, object body = null, Stream content = null)
        {
            T result = Send<T>(connection, method, path, out HttpStatusCode statusCode, body, content);
            if ((int)statusCode >= 400)
            {
                throw new WebException($"The collaboration service refused {method} {path} ({(int)statusCode} {statusCode}).");
            }
            return result;
        }

        /// <summary>
        /// Null becomes an empty segment rather than an exception. Reserved characters are
        /// percent-encoded, e.g. "a b/c" becomes "a%20b%2Fc", so an id cannot split the path.
        /// </summary>
        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);

        private static RevisionsPage Page(ServerConnectionData connection, string projectId, RepositoryDomain? domain, int offset, int? count, out HttpStatusCode statusCode)
        {
            // The domain is printed by its enum member name. With offset 0, count 1 and a domain
            // set, the path is "/projects/p/revisions?offset=0&count=1&domain=Name". A null count
            // leaves count out of the query.
            string query = $"/projects/{Escape(projectId)}/revisions?offset={offset}" + (count != null ? $"&count={count}" : "") + (domain != null ? $"&domain={domain}" : "");
            // A refused or empty answer gives an empty page with Total 0, so callers never receive
            // null from Page.
            return Send<RevisionsPage>(connection, "GET", query, out statusCode) ?? new RevisionsPage();
        }

        /// <summary>
        /// Throwing variant, used by the listing methods. GetLastRevision and GetLastGoodRevision
        /// use the status-returning overload and never throw on status here.
        /// </summary>
        private static RevisionsPage Page(ServerConnectionData connection, string projectId, RepositoryDomain? domain, int offset, int? count)
        {
            var page = Page(connection, projectId, domain, offset, count, out HttpStatusCode statusCode);
            if ((int)statusCode >= 400)
            {
                throw new WebException($"The collaboration service refused the revisions of project {projectId} ({(int)statusCode} {statusCode}).");
            }
            return page;
        }

        /// <summary>
        /// Asks for the single revision at offset 0. The result is null both when there is none and
        /// when the call is refused; statusCode tells the two apart.
        /// </summary>
        public DesignRevisionData GetLastRevision(ServerConnectionData serverConnection, string projectId, RepositoryDomain? domain, out HttpStatusCode statusCode) =>
            Page(serverConnection, projectId, domain, 0, 1, out statusCode).Revisions.FirstOrDefault();

        /// <summary>
        /// latestOnly overrides limitCount with 1. Otherwise a null limitCount sends no count at
        /// all.
        /// </summary>
        public IEnumerable<DesignRevisionData> GetRevisions(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain, bool latestOnly, int? limitCount = null) =>
            Page(serverConnection, project.ID, domain, 0, latestOnly ? 1 : limitCount).Revisions;

        public int GetRevisionCount(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain) =>
            GetRevisionCount(serverConnection, project.ID, domain);

        /// <summary>
        /// Count 0 asks for no revisions, only the Total.
        /// </summary>
        public int GetRevisionCount(ServerConnectionData serverConnection, string projectID, RepositoryDomain? domain) =>
            Page(serverConnection, projectID, domain, 0, 0).Total;

        public IEnumerable<DesignRevisionData> GetRevisions(ServerConnectionData serverConnection, ProjectData project, RepositoryDomain? domain, int offset, int count) =>
            Page(serverConnection, project.ID, domain, offset, count).Revisions;

        /// <summary>Each model the service does not hold yet (by its file's hash) is uploaded from its file.</summary>
        public void Push3dBodyModels(ServerConnectionData serverConnection, List<Board3dBodyModelData> models)
        {
            // Models without a file hash are skipped entirely and their ModelIdOnServer is left as
            // it was. The hash also serves as the model's resource key.
            foreach (var model in models.Where(m => !string.IsNullOrEmpty(m.ModelFileHash)))
            {
                string path = "/models/" + Escape(model.ModelFileHash);
                // The GET probe stores the id the service answers with. A refusal sets the id to
                // null, and any status other than 200 OK leads to an upload.
                model.ModelIdOnServer = Send<string>(serverConnection, "GET", path, out HttpStatusCode statusCode);
                if (statusCode == HttpStatusCode.OK)
                {
                    continue;
                }

                string file = model.ModelFilePath;
                // When a save method is given, the model is written to a fresh temporary file
                // whose name is a new GUID plus the model's extension. ModelFilePath is not used
                // in that case.
                if (model.ModelSaveMethod != null)
                {
                    file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + model.ModelFileExtension);
                    model.ModelSaveMethod(file);
                }
                try
                {
                    using (var stream = File.OpenRead(file))
                    {
                        // The file is streamed as application/octet-stream with the display name
                        // in the query. The returned id replaces the probe's result, and a refusal
                        // throws.
                        model.ModelIdOnServer = Send<string>(serverConnection, "PUT", path + "?name=" + Escape(model.ModelDisplayName), content: stream);
                    }
                }
                finally
                {
                    // The temporary file is removed even when the upload throws. A file at
                    // ModelFilePath is never deleted.
                    if (model.ModelSaveMethod != null)
                    {
                        File.Delete(file);
                    }
                }
            }
        }

        public void PushMissing3dBodies(ServerConnectionData serverConnection, List<Board3dBodyModelData> models) => Push3dBodyModels(serverConnection, models);

        public void DownloadMissing3dBodyModels(ServerConnectionData serverConnection, List<Board3dBodyModelData> models, string targetComponentsProjectFolder, string targetProjectFolder) =>
            throw new NotSupportedException("No file of the designer downloads 3D body models.");

        /// <summary>
        /// The design stream is posted raw, with the domain and the escaped comment in the query. A
        /// refusal throws, and an empty answer gives no notifications.
        /// </summary>
        public IEnumerable<NotificationMessage> PushDesign(ServerConnectionData serverConnection, string managedProjectId, RepositoryDomain domain, string comment, Stream design) =>
            Send<List<NotificationMessage>>(serverConnection, "POST", $"/projects/{Escape(managedProjectId)}/revisions?domain={domain}&comment={Escape(comment)}", content: design)
            ?? new List<NotificationMessage>();

        public string Ensure3dModelsVaultFolderIsCreated(ServerConnectionData serverConnection) =>
            throw new NotSupportedException("No file of the designer asks for the 3D models' vault folder.");

        public IEnumerable<BoardComponentType> ReplaceByLocalComponents(IEnumerable<BoardComponentType> sourceComponentTypes, ServerSettingsLazyCache serverSettingsCache) =>
            throw new NotSupportedException("No file of the designer replaces components by local ones.");

        /// <summary>A component type is unresolved without a company component id or with one the service does not know.</summary>
        public void ValidateComponentTypeCCIDs(ServerConnectionData serverConnection, IEnumerable<BoardComponentType> componentTypes, ServerSettingsLazyCache serverSettingsCache, out List<BoardComponentType> unresolvedComponentTypes)
        {
            // Materialised once because the types are enumerated twice.
            var types = componentTypes.ToList();
            var ids = types.Where(t => t.HasCCID).Select(t => t.CompanyComponentId).Distinct().ToList();
            // No request is sent when no type has an id. The service answers with the subset of
            // ids it knows, compared case-insensitively, so "ab12" matches "AB12". A null answer
            // leaves every type unresolved.
            var known = new HashSet<string>(ids.Any() ? Send<List<string>>(serverConnection, "POST", "/components/resolve", ids) ?? new List<string>() : new List<string>(),
                StringComparer.OrdinalIgnoreCase);
            // Keeps the input order and duplicates. Types without an id are always unresolved.
            unresolvedComponentTypes = types.Where(t => !t.HasCCID || !known.Contains(t.CompanyComponentId)).ToList();
        }

        public IWebProxy GetWebProxy(string url) => ClientUtils.GetClientWebProxy(url);

        public byte[] GetPreview(ServerConnectionData connection, string projectId, string revision) =>
            throw new NotSupportedException("No file of the designer asks for a revision's preview.");

        public List<ChangeApplication> GetChangesApplications(ServerConnectionData serverConnection, string projectId, string collaborationID) =>
            Send<List<ChangeApplication>>(serverConnection, "GET", $"/projects/{Escape(projectId)}/changeapplications?collaboration={Escape(collaborationID)}")
            ?? new List<ChangeApplication>();

        public List<ChangeApplicationItem> GetChangeApplicationItems(ServerConnectionData serverConnection, string projectId, ChangeApplication application) =>
            Send<List<ChangeApplicationItem>>(serverConnection, "GET", $"/projects/{Escape(projectId)}/changeapplications/{Escape(application.ID)}/items")
            ?? new List<ChangeApplicationItem>();

        /// <summary>The id the service gives the application.</summary>
        public string PutApplyChanges(ServerConnectionData serverConnection, ProjectData project, ChangeApplication application, IEnumerable<ChangeApplicationItem> items) =>
            Send<string>(serverConnection, "POST", $"/projects/{Escape(project.ID)}/changeapplications",
                new JObject(new JProperty("Application", JObject.FromObject(application)), new JProperty("Items", JArray.FromObject(items.ToList()))));

        public List<IssueDescriptor> GetIssues(ServerConnectionData serverConnection, string projectId, string collaborationID) =>
            Send<List<IssueDescriptor>>(serverConnection, "GET", $"/projects/{Escape(projectId)}/issues?collaboration={Escape(collaborationID)}")
            ?? new List<IssueDescriptor>();

        public List<ProjectData> GetChildProjects(ServerConnectionData serverConnection, string projectId) =>
            throw new NotSupportedException("Child projects are asked for by MCAD hosts only.");

        /// <summary>
        /// The newest revision of the domain is the last one (its issues given); the last good one is
        /// the newest whose issues hold no error. None without revisions.
        /// </summary>
        public DesignRevisionData GetLastGoodRevision(ServerConnectionData serverConnection, string projectid, RepositoryDomain? domain, out List<IssueDescriptor> issues,
            out DesignRevisionData lastRevision, out HttpStatusCode statusCode)
        {
            // Asks for the whole list without a count. A refused call gives an empty page, so the
            // method returns null with statusCode set and lastRevision null instead of throwing.
            var revisions = Page(serverConnection, projectid, domain, 0, null, out statusCode).Revisions;
            lastRevision = revisions.FirstOrDefault();
            issues = new List<IssueDescriptor>();
            foreach (var revision in revisions)
            {
                // The revision's ID is passed as the collaboration id. Issues are fetched one
                // revision at a time until a good one is found, so a clean newest revision costs
                // one call. A refused issues call throws WebException even though statusCode is an
                // out parameter.
                var revisionIssues = GetIssues(serverConnection, projectid, revision.ID);
                // Reference comparison with the first element, so this holds only on the first
                // pass. Whenever there are revisions, issues are always those of the newest one.
                if (revision == lastRevision)
                {
                    issues = revisionIssues;
                }
                // Only Error level counts. For example, with [R3, R2, R1] where R3 has an error
                // and R2 has only warnings, the method returns R2, lastRevision is R3 and issues
                // are R3's.
                if (!revisionIssues.Any(i => i.Level == LogEntry.Status.Error))
                {
                    return revision;
                }
            }
            // Reached when the list is empty or every revision has an error.
            return null;
        }

        public IEnumerable<NotificationMessage> UploadData(IEnumerable<FileInfo> filesToUpload, UiProgressData progressData, ServerConnectionData serverEnvironmentConnection, ProjectData projectData,
            string commentText) =>
            throw new NotSupportedException("No file of the designer uploads files.");

        public IEnumerable<FileInfo> DownloadData(ServerConnectionData serverConnection, string projectId) =>
            throw new NotSupportedException("No file of the designer downloads files.");
    }
}

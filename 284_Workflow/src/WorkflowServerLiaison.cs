/*
 * Builds every address of the vault's workflow service from the URL the vault reports, and talks
 * to that service. JSON requests for process definitions, release data and release notices go
 * through one shared JsonSender, while attachments use a fresh HTTP client per call. Vault and
 * WorkflowAddress are looked up again on every use, so each address and session handle follows
 * whichever vault is connected at the moment of the call. The Populate methods fill the three
 * definition lists and, as a side effect of each reply, AngularTasklist, so callers read those
 * properties after calling them. Page addresses carry the session handle in the query string and
 * are handed to the caller or the browser popup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using DXP;
using Newtonsoft.Json;
using Workflow.Log;
using Workflow.Model;
using Workflow.Util;
using Workflow.ViewModels;

namespace Workflow
{
    /// <summary>
    /// The plug-in's link to the workflow service of the connected vault: the vault itself, the
    /// service's addresses (task list, start pages, results), its process definitions and
    /// attachments. Written from its callers: without a connected vault there is no address.
    /// </summary>
    public class WorkflowServerLiaison
    {
        /// <summary>
        /// Key under which the vault reports the workflow service's URL through GetServiceURL.
        /// </summary>
        private const string WorkflowServiceName = "WORKFLOW";
        /// <summary>
        /// Path prefix shared by every page and JSON endpoint that DesignerAddress builds; it is
        /// placed directly after the trimmed service address.
        /// </summary>
        private const string DesignerEntry = "/v1.0/melnotroDesigner";

        public WorkflowServerLiaison()
        {
            // The one sender for all JSON calls; AttachmentClient copies its user agent header, so
            // attachment requests identify themselves the same way.
            JsonSender = new JsonSender { UserAgentHeader = "Melnotro Designer" };
        }

        /// <summary>The enterprise vault the user is connected to, or null.</summary>
        public IEDMS_Vault Vault
        {
            get
            {
                // Fetched on every read, so the vault follows the current server connection; no
                // server manager means no vault.
                IEDMS_DXPServerManager serverManager = Edms.GetDxpServerManager();
                return serverManager == null ? null : IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverManager);
            }
        }

        /// <summary>The workflow service's address, or null without a vault or service.</summary>
        public Uri WorkflowAddress
        {
            get
            {
                string url = Vault?.GetServiceURL(WorkflowServiceName);
                // Trailing slashes are cut because every path appended later starts with one: a
                // reported URL ending in "wf/" becomes one ending in "wf", and appending
                // "/v1.0/..." then gives a single slash between them.
                return string.IsNullOrEmpty(url) ? null : new Uri(url.TrimEnd('/'));
            }
        }

        public JsonSender JsonSender { get; }

        /// <summary>Set from the service's reply when it shows the newer task list.</summary>
        public string AngularTasklist { get; private set; }

        /// <summary>
        /// Definitions of the projectCreation kind; empty until PopulateProjectCreations runs, and
        /// replaced as a whole by each call rather than added to.
        /// </summary>
        public IList<ProcessDefinitionDto> ProjectCreations { get; private set; } = new List<ProcessDefinitionDto>();

        /// <summary>
        /// Definitions of the projectActivity kind, filled the same way by
        /// PopulateProjectActivities.
        /// </summary>
        public IList<ProcessDefinitionDto> ProjectActivities { get; private set; } = new List<ProcessDefinitionDto>();

        /// <summary>
        /// Definitions of the partRequest kind, filled the same way by PopulatePartRequests.
        /// </summary>
        public IList<ProcessDefinitionDto> PartRequests { get; private set; } = new List<ProcessDefinitionDto>();

        /// <summary>
        /// Joins by plain string concatenation, so path must begin with a slash and carry its own
        /// query string; WorkflowAddress, and with it the vault, is read again for every address
        /// built.
        /// </summary>
        public Uri CustomWorkflowAddress(string path) => new Uri(WorkflowAddress + path);

        /// <summary>
        /// The flat args list is read as name, value, name, value and turned into the query by
        /// UriHelper.CreateUrlParams; with no args, no question mark is added. Example: page
        /// "tasklist" with the pair "sessionId", handle gives the designer prefix, then
        /// "/tasklist?", then what CreateUrlParams makes of that pair.
        /// </summary>
        private Uri DesignerAddress(string page, params string[] args) =>
            CustomWorkflowAddress($"{DesignerEntry}/{page}" + (args.Length == 0 ? "" : "?" + UriHelper.CreateUrlParams(args)));

        public Uri TasklistAddress(string sessionHandle) => DesignerAddress("tasklist", "sessionId", sessionHandle);

        public Uri StartPartRequestAddress(string sessionHandle, string processDefinitionId) =>
            DesignerAddress("startPartRequest", "sessionId", sessionHandle, "processDefinitionId", processDefinitionId);

        public Uri StartCreateProjectAddress(string sessionHandle, string processDefinitionId, string defaultProjectLocation) =>
            DesignerAddress("startCreateProject", "sessionId", sessionHandle, "processDefinitionId", processDefinitionId,
                "defaultProjectLocation", defaultProjectLocation);

        /// <summary>
        /// managedProjectGUID is sent under the parameter name projectGUID, as in
        /// StartProjectActivityAddress.
        /// </summary>
        public Uri StartCloneProjectAddress(string sessionHandle, string processDefinitionId, string managedProjectGUID, string defaultProjectLocation) =>
            DesignerAddress("startCloneProject", "sessionId", sessionHandle, "processDefinitionId", processDefinitionId,
                "projectGUID", managedProjectGUID, "defaultProjectLocation", defaultProjectLocation);

        /// <summary>
        /// Six values become six name/value pairs, and the order of the pairs here is their order
        /// in the query string.
        /// </summary>
        public Uri StartConvertProjectAddress(string sessionHandle, string processDefinitionId, string projectFileName, string defaultProjectLocation,
            string projectRepositoryPath, string externalRepositoryPath) =>
            DesignerAddress("startConvertProject", "sessionId", sessionHandle, "processDefinitionId", processDefinitionId,
                "projectFileName", projectFileName, "defaultProjectLocation", defaultProjectLocation,
                "projectRepositoryPath", projectRepositoryPath, "externalRepositoryPath", externalRepositoryPath);

        public Uri StartProjectActivityAddress(string sessionHandle, string processDefinitionId, string managedProjectGUID) =>
            DesignerAddress("startProjectActivity", "sessionId", sessionHandle, "processDefinitionId", processDefinitionId,
                "projectGUID", managedProjectGUID);

        /// <summary>
        /// Unlike the start pages, this carries no session handle: only the process id identifies
        /// the result page.
        /// </summary>
        public Uri SupplierSearchResultAddress(string processId) => DesignerAddress("supplierSearchResult", "processId", processId);

        /// <summary>
        /// Each Populate call makes one request and also refreshes AngularTasklist from that reply.
        /// </summary>
        public void PopulateProjectCreations() => ProjectCreations = GetProcessDefinitions("projectCreation");

        public void PopulateProjectActivities() => ProjectActivities = GetProcessDefinitions("projectActivity");

        public void PopulatePartRequests() => PartRequests = GetProcessDefinitions("partRequest");

        private IList<ProcessDefinitionDto> GetProcessDefinitions(string kind)
        {
            // Without a session handle or a service address no request is made, and the caller
            // gets an empty list rather than null.
            string sessionHandle = Vault?.GetSessionHandle();
            if (string.IsNullOrEmpty(sessionHandle) || WorkflowAddress == null)
            {
                return new List<ProcessDefinitionDto>();
            }
            // Blocking GET of the definitions of one kind (projectCreation, projectActivity or
            // partRequest), with the session in the query string.
            var response = JsonSender.GetJson(DesignerAddress("processDefinitions", "sessionId", sessionHandle, "kind", kind).AbsoluteUri);
            // Overwritten on every request, so the value comes from the most recent definitions
            // reply, whichever kind it was for.
            AngularTasklist = response.AngularTasklist;
            // A body of JSON null deserializes to null, which is turned into an empty list, so the
            // Populate methods never set their list to null through this path.
            return JsonConvert.DeserializeObject<List<ProcessDefinitionDto>>(response.Body) ?? new List<ProcessDefinitionDto>();
        }

        public ReleaserProcessDto DownloadReleaserProcesData(string processDefinitionId)
        {
            // Unlike GetProcessDefinitions, this sends the request without checking for a session
            // or an address; the body is deserialized as it is, so a JSON null body gives null.
            var response = JsonSender.GetJson(DesignerAddress("releaserProcess", "sessionId", Vault?.GetSessionHandle(), "processDefinitionId", processDefinitionId).AbsoluteUri);
            return JsonConvert.DeserializeObject<ReleaserProcessDto>(response.Body);
        }

        /// <summary>Tells the service that the release of the project's activity produced the items.</summary>
        public void OnProjectReleaseSuccess(string managedProjectGUID, string projectReleaseActivityId, List<string> releasedItems, BrowserPopupViewModel browserPopupViewModel)
        {
            Logger.Debug("Project {0} released by activity {1}", managedProjectGUID, projectReleaseActivityId);
            // Anonymous object whose JSON names are projectGUID, activityId and releasedItems; the
            // last name is taken from the parameter's name.
            string payload = JsonConvert.SerializeObject(new { projectGUID = managedProjectGUID, activityId = projectReleaseActivityId, releasedItems });
            JsonSender.PostJson(DesignerAddress("projectReleased", "sessionId", Vault?.GetSessionHandle()).AbsoluteUri, payload);
            // The notice is posted first, then the popup opens the task page, which is addressed
            // by the activity id alone under the parameter id, with no session handle.
            browserPopupViewModel.NavigateTo(DesignerAddress("task", "id", projectReleaseActivityId).AbsoluteUri);
        }

        private HttpClient AttachmentClient()
        {
            // A new client on every call, built by HttpClientFactory with the same user agent that
            // the JSON requests use.
            var client = new HttpClientFactory { UserAgentHeader = JsonSender.UserAgentHeader }.BuildHttpClient();
            // Attachment requests carry the session in a sessionId header, where the designer
            // pages carry it in the query string.
            client.DefaultRequestHeaders.Add("sessionId", Vault?.GetSessionHandle());
            return client;
        }

        /// <summary>Uploads the stream as an attachment of the owner under path; returns the service's message.</summary>
        public async Task<string> UploadAttachment(string owner, string path, string name, Stream stream)
        {
            // The client and the multipart content are disposed when the call ends, and disposing
            // the StreamContent also disposes the caller's stream.
            using (var client = AttachmentClient())
            using (var content = new MultipartFormDataContent { { new StreamContent(stream), "file", name } })
            {
                // Owner and path are URL-encoded into the address; the file goes as the form part
                // named "file", with name as its file name.
                var response = await client.PostAsync(CustomWorkflowAddress($"/attachments/{HttpUtility.UrlEncode(owner)}?path={HttpUtility.UrlEncode(path)}"), content);
                // Any non-success status throws HttpRequestException, so a returned string always
                // comes from a successful reply.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<Stream> DownloadAttachment(string owner, string path, string fileName, bool asBinary)
        {
            var client = AttachmentClient();
            // Every value is URL-encoded, and binary is written as the bool's text, "True" or
            // "False".
            var response = await client.GetAsync(CustomWorkflowAddress(
                $"/attachments/{HttpUtility.UrlEncode(owner)}?path={HttpUtility.UrlEncode(path)}&name={HttpUtility.UrlEncode(fileName)}&binary={asBinary}"));
            response.EnsureSuccessStatusCode();
            // The whole reply body is copied into memory, so the returned stream stays readable
            // without the response.
            var stream = new MemoryStream();
            await response.Content.CopyToAsync(stream);
            return stream;
        }
    }
}

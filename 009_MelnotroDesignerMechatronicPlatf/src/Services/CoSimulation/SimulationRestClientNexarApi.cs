/*
 * Implements the simulation client interface on top of a GraphQL service. Revisions are read and
 * written through NexarQueries calls, and only file transfers use plain RestSharp requests. State
 * is per instance and built lazily: the first call resolves the main and file-upload endpoints and
 * fetches an access token, later calls reuse them, and each project id is mapped to the service's
 * id once and cached. Tokens come from the portal session in cloud mode or from the stored user
 * name and password on premise, and are renewed when they expire or the portal session changes.
 * The sessionId arguments are not used, and instances are shared per workspace through the static
 * ForWorkspace factory.
 */
using System;
using Newtonsoft.Json;
using Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel;
using System.Linq;
using Melnotro.Designer.Mechatronic.Platform.Services.Nexar;
using System.Collections.Generic;
using DXP;
using RestSharp.Extensions;
using RestSharp;
using System.Net;
using System.Text;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation
{
    public class SimulationRestClientNexarApi : ISimulationRestClient
    {
        /// <summary>
        /// Option names read on premise to override DefaultMainPort and DefaultFileUploadPort.
        /// </summary>
        public const string NexarMainPortOption = "MelmedexCollaboration.NexarMainPort";
        public const string NexarFileUploadPortOption = "MelmedexCollaboration.NexarFileUploadPort";
        public const int DefaultMainPort = 5001;
        public const int DefaultFileUploadPort = 9001;
        /// <summary>
        /// MainUrl serves only the temporary client that looks up the workspace's own endpoints;
        /// TokenUrl issues cloud-mode tokens.
        /// </summary>
        public const string MainUrl = "https://api.nexar.com/graphql";
        public const string FileUploadUrl = "https://api.nexar.com/graphql/file/upload";
        public const string TokenUrl = "https://identity.nexar.com/connect/token";
        /// <summary>
        /// Client credentials sent as HTTP Basic authentication on cloud token requests.
        /// </summary>
        private const string ClientId = "<client-id>";
        private const string ClientSecret = "<client-secret>";
        private const string MelmedexEDBDomainName = "MelmedexEDB";
        private const string PCBEDBDomainName = "PCBEDB";

        /// <summary>
        /// Endpoints resolved on first use; a null MainUrl means not yet resolved, and once set
        /// they stay for the life of the instance.
        /// </summary>
        private (string MainUrl, string FileUploadUrl) nexarUrls;
        /// <summary>
        /// Cached token, replaced by CheckUserToken; UploadFile reads it directly, so it has to be
        /// refreshed first.
        /// </summary>
        private NexarAccessToken userToken;
        private string workspaceUrl;
        private string userName;
        private string password;
        private bool isOnPermise;
        /// <summary>
        /// Resolves the endpoints once, then returns a new client with a current token on each
        /// call. On premise the URLs are set before CheckUserToken runs, which matters because the
        /// on-premise login posts to nexarUrls.MainUrl.
        /// </summary>
        private NexarClient GetNexarClient()
        {
            if (nexarUrls.MainUrl == null)
            {
                if (isOnPermise)
                {
                    nexarUrls.MainUrl = GetMainUrlFromSettings();
                    nexarUrls.FileUploadUrl = GetFileUploadUrlFromSettings();
                }
                else
                {
                    // Cloud mode asks the service at the fixed main URL for this workspace's
                    // endpoint pair and stores the pair whole.
                    var tempNexarClient = new NexarClient(MainUrl, CheckUserToken());
                    nexarUrls = NexarQueries.QueryNexarWorkspaceUrl(tempNexarClient, workspaceUrl);
                }
            }
            return new NexarClient(nexarUrls.MainUrl, CheckUserToken());
        }

        /// <summary>
        /// Per-instance cache from project ids to the service's project ids; entries are never
        /// removed.
        /// </summary>
        private Dictionary<string, string> afsProjectIdToNexarId = new Dictionary<string, string>();
        
        public SimulationRestClientNexarApi(string workspaceUrl, string userName, string password, bool isOnPermise)
        {
            this.workspaceUrl = workspaceUrl;
            this.userName = userName;
            this.password = password;
            this.isOnPermise = isOnPermise;
        }

        private string GetMainUrlFromSettings()
        {
            int port = DefaultMainPort;
            var options = GlobalVars.Client.GetInternalOptions();
            if (options != null && options.OptionExists(NexarMainPortOption))
            {
                port = options.ReadInteger(NexarMainPortOption);
            }
            var address = new Uri(workspaceUrl);
            return $"{address.Scheme}://{address.Host}:{port}/graphql";
        }

        private string GetFileUploadUrlFromSettings()
        {
            int port = DefaultFileUploadPort;
            var options = GlobalVars.Client.GetInternalOptions();
            if (options != null && options.OptionExists(NexarFileUploadPortOption))
            {
                port = options.ReadInteger(NexarFileUploadPortOption);
            }
            var address = new Uri(workspaceUrl);
            return $"{address.Scheme}://{address.Host}:{port}/file/upload";
        }

        public int GetRevisionsCount(string sessionId, string projectId)
        {
            var nexarClient = GetNexarClient();
            string nexarProjectId = GetNexarProjectId(nexarClient, workspaceUrl, projectId);
            try
            {
                // Only the query is guarded: failures resolving the client or the project id
                // propagate, while a failing count query yields -1. The result sums TotalCount
                // over both domains.
                var simRevisions = NexarQueries.QuerySimRevisionCount(nexarClient, nexarProjectId, new[] { MelmedexEDBDomainName, PCBEDBDomainName });
                return simRevisions.Select(x => x.Value.TotalCount).Sum();
            }
            catch
            {
                return -1;
            }
        }

        public SimulationPullResponse[] GetRevisionsDetails(string sessionId, string projectId)
        {
            var nexarClient = GetNexarClient();
            string nexarProjectId = GetNexarProjectId(nexarClient, workspaceUrl, projectId);
            // Unlike the count, errors propagate here. Each domain's nodes are converted with that
            // domain as Domain, and ProjectID keeps the caller's project id rather than the
            // service's.
            var simRevisions = NexarQueries.QuerySimRevisions(nexarClient, nexarProjectId, new[] { MelmedexEDBDomainName, PCBEDBDomainName });
            return simRevisions.SelectMany(x =>
                x.Value.Nodes.Select(n => ConvertToSimulationPullResponse(x.Key, projectId, n))).ToArray();
        }

        public void PushDataToEcad(string sessionId, string projectId, string designRevisionId, string commentText, string[] filesToUpload, string[] fileTypes)
        {
            PushDataToImpl(sessionId, projectId, MelmedexEDBDomainName,
                designRevisionId, commentText, filesToUpload, fileTypes);
        }

        public void PushDataToSimulation(string sessionId, string projectId, string designRevisionId, string commentText, string[] filesToUpload, string[] fileTypes)
        {
            PushDataToImpl(sessionId, projectId, PCBEDBDomainName,
                designRevisionId, commentText, filesToUpload, fileTypes);
        }

        public SimulationPullResponse PullDataFromSimulation(string sessionId, string projectId)
        {
            return PullDataFromImpl(sessionId, projectId, MelmedexEDBDomainName);
        }

        /// <summary>
        /// Authenticates with the bearer token rather than the session id; a non-OK status throws
        /// the raw response body as the message, without the parsing V1 does.
        /// </summary>
        public void DownloadFile(string sessionId, string downloadUrl, string downloadPath)
        {
            var restClient = new RestClient(downloadUrl);
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Bearer " + CheckUserToken());
            var response = restClient.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new WebException(response.Content);
            response.RawBytes.SaveAs(downloadPath);
        }

        public SimulationPullResponse PullDataFromImpl(string sessionId, string projectId, string domain)
        {
            var nexarClient = GetNexarClient();
            string nexarProjectId = GetNexarProjectId(nexarClient, workspaceUrl, projectId);
            var revision = NexarQueries.PullLatestRevisionForDomain(nexarClient, nexarProjectId, domain);
            // A domain with no revision gives null rather than an exception.
            if (revision == null)
                return null;
            return ConvertToSimulationPullResponse(domain, projectId, revision);
        }

        public void PushDataToImpl(string sessionId, string projectId, string domain, string designRevisionId,
            string commentText, string[] filesToUpload, string[] fileTypes)
        {
            if (filesToUpload == null || filesToUpload.Length == 0)
                throw new ArgumentException("Empty file list to upload");
            if (fileTypes == null || (fileTypes.Length != filesToUpload.Length))
                throw new ArgumentException("File types must match files to upload list");

            // Files are uploaded one by one first and pushed together by id afterwards; if an
            // upload throws, no push is made for this call.
            var uploadedFiles = new SimFile[filesToUpload.Length];
            for (int i = 0; i < filesToUpload.Length; i++)
            {
                string fileId = UploadFile(filesToUpload[i], fileTypes[i]);
                // Each entry keeps the upload id, the bare file name and the type at the same
                // index.
                uploadedFiles[i] = new SimFile { FileId = fileId, FileName = System.IO.Path.GetFileName(filesToUpload[i]), FileType = fileTypes[i] };
            }
            var nexarClient = GetNexarClient();
            string nexarProjectId = GetNexarProjectId(nexarClient, workspaceUrl, projectId);
            NexarQueries.PushFiles(nexarClient, nexarProjectId, "wip", designRevisionId, domain, commentText, uploadedFiles);

        }

        private string CheckUserToken()
        {
            // A new token is fetched when none is cached, when it has expired, or when the portal
            // session id differs from the one it was issued for.
            if (userToken == null || userToken.IsExpired() || userToken.SessionId != GetCurrentGSID())
            {
                userToken = GetUserToken(ClientId, ClientSecret);
            }
            return userToken.Token;
        }

        private string GetCurrentGSID()
        {
            var client = GlobalVars.Client;
            // Null when there is no client or no portal.
            return client?.GetDXPPortal()?.PortalSessionHandle();
        }

        private NexarAccessToken GetUserToken(string clientId, string clientSecret)
        {
            // In on-premise mode token is obtained using user name and password.
            if (isOnPermise)
            {
                return GetUserTokenOnPrem();
            }
            string gsid = GetCurrentGSID();
            // Cloud tokens are exchanged for the portal session id, so without one no token can be
            // requested.
            if (string.IsNullOrEmpty(gsid))
                throw new Exception("Cannot get Nexar access token beacuse of empty global session Id");
            var restClient = new RestClient(TokenUrl);
            var request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Basic " + EncodeAuthenticationHeader(clientId, clientSecret));
            // Form-encoded token request using the gsid grant type and three scopes.
            string requestPayload = $"grant_type=gsid&gsid={gsid}&scope=openid+user.access+design.domain";
            request.AddParameter("application/x-www-form-urlencoded", requestPayload, ParameterType.RequestBody);
            var response = restClient.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new WebException(response.Content);
            var userToken = JsonConvert.DeserializeObject<NexarAccessToken>(response.Content);
            // Stamped with the session id it was issued for, so CheckUserToken can detect a
            // changed session.
            userToken.SessionId = gsid;
            return userToken;
        }

        private NexarAccessToken GetUserTokenOnPrem()
        {
            // Logs in without a token; nexarUrls.MainUrl is already set because GetNexarClient
            // resolves it before asking for a token.
            var client = new NexarClient(nexarUrls.MainUrl, null);
            string token = NexarQueries.AuthorizeByCredentials(client, userName, password);
            // Lifetime is set to 86400 seconds, one day, and the current portal session id is
            // recorded as in cloud mode.
            return new NexarAccessToken
            {
                Token = token,
                SessionId = GetCurrentGSID(),
                ExpiresInSec = 86400
            };
        }

        private string EncodeAuthenticationHeader(string clientId, string clientSecret)
        {
            // HTTP Basic value: base64 of the UTF-8 text 'id:secret', e.g. 'a' and 'b' give
            // 'YTpi'.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + clientSecret));
        }

        private string UploadFile(string fileToUpload, string fileType)
        {
            // Called for its side effects: it resolves FileUploadUrl and refreshes userToken, and
            // the next lines read both.
            var nexarClient = GetNexarClient();
            var restClient = new RestClient(nexarUrls.FileUploadUrl);
            var request = new RestRequest(Method.POST);
            // The upload endpoint takes the token in a 'token' header, and the file type is used
            // as the form field name.
            request.AddHeader("token", userToken.Token);
            request.AddFile(fileType, fileToUpload);
            var response = restClient.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                throw new WebException(response.Content);
            // The body is the new file id as a JSON string; trimming the quotes turns "abc" into
            // abc.
            return response.Content?.Trim('"');
        }

        private string GetNexarProjectId(NexarClient client, string afsWorkspaceUrl, string afsProjectId)
        {
            // Both ids are required before the cache lookup; a miss queries the service once and
            // stores whatever it answers.
            if (string.IsNullOrEmpty(afsWorkspaceUrl))
                throw new ArgumentNullException("Workspace URL not set");
            if (string.IsNullOrEmpty(afsProjectId))
                throw new ArgumentNullException("Project Id not set");
            if (afsProjectIdToNexarId.TryGetValue(afsProjectId, out string nexarProjectId))
                return nexarProjectId;
            nexarProjectId = NexarQueries.QueryNexarProjectId(client, afsWorkspaceUrl, afsProjectId);
            afsProjectIdToNexarId[afsProjectId] = nexarProjectId;
            return nexarProjectId;
        }

        private SimulationPullResponse ConvertToSimulationPullResponse(string domain, string projectId, DesProjectCollaborationSimulationRevision revision) 
        {
            // Metadata is parsed straight from the revision's JSON string, and CreatedBy keeps
            // only the user name.
            var result = new SimulationPullResponse
            {
                Domain = domain,
                ProjectID = projectId,
                CreatedAt = revision.CreatedAt,
                CreatedBy = revision.CreatedBy.UserName,
                FilesUrlInfo = revision.Files.Select(f => new FileUrlInfo { FileType = f.FileTypeName, FileUrl = f.DownloadUrl }).ToList(),
                Metadata = JsonConvert.DeserializeObject<SimulationPullMetadata>(revision.Metadata)
            };
            // DataURL is the first file's URL, or null when the revision has no files.
            result.DataURL = result.FilesUrlInfo?.FirstOrDefault()?.FileUrl;
            return result;
        }

        /// <summary>
        /// Static cache without locking, shared by all callers; a cached client is replaced when
        /// different credentials are given for its URL.
        /// </summary>
        private static Dictionary<string, ISimulationRestClient> nexarWorkspaceClients = new Dictionary<string, ISimulationRestClient>();

        /// <summary>
        /// Keyed by workspace URL alone; a cached client with a matching user name and password is
        /// returned even if isOnPermise differs.
        /// </summary>
        internal static ISimulationRestClient ForWorkspace(string workspaceUrl, string userName, string password, bool isOnPermise)
        {
            if (!nexarWorkspaceClients.TryGetValue(workspaceUrl, out ISimulationRestClient client)
                || (client is SimulationRestClientNexarApi cached && (cached.userName != userName || cached.password != password)))
            {
                client = new SimulationRestClientNexarApi(workspaceUrl, userName, password, isOnPermise);
                nexarWorkspaceClients[workspaceUrl] = client;
            }
            return client;
        }
    }
}

/*
 * Wraps four HTTP calls to one service: a JSON post, a status poll, a file download and a
 * multipart upload of two local files. Every URL joins the service address, a fixed path prefix
 * and an endpoint name. Every send goes through Util.Resillience.ExecuteResillient, whose delegate
 * receives the cancellation token and passes it on. A non-success status code does not throw here:
 * ExtractErrorMessage turns the body into text, which is wrapped in an EisResult, so callers
 * branch on Success. The two GET calls carry the session id in an Authorization header, while the
 * POST calls carry theirs inside the JSON body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Workflow.Log;

namespace Workflow.Clients
{
    public class EisClient
    {
        private readonly HttpClient client;
        private readonly string serviceUrl;

        /// <summary>
        /// Nothing is inserted between serviceUrl and this prefix, so serviceUrl should not end in
        /// a slash. For a serviceUrl of {base}, PollStatus with request R1 and task T1 calls
        /// {base}/api/v1/integration/plm/exportstatus/R1/T1.
        /// </summary>
        private const string PlmEndpointBase = "/api/v1/integration/plm/";
        private const string ExportProjectStructureEndpoint = "exportprojectstructure";
        private const string PollStatusEndpoint = "exportstatus";
        private const string DownloadProjectEndpoint = "exportfiles";
        private const string SaveResultsEndpoint = "savepublishresults";

        public EisClient(Util.HttpClientFactory httpClientFactory, string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
            client = httpClientFactory.BuildHttpClient();
            // Set once, before any request; HttpClient refuses property changes after its first
            // send. It then applies to every send, retries included.
            client.Timeout = System.TimeSpan.FromMinutes(5);
        }

        public async Task<EisResult> ExportProjectStructure(ExportProjectStructureParams publishData)
        {
            string url = serviceUrl + PlmEndpointBase + ExportProjectStructureEndpoint;
            // Serialized once, outside the retry delegate, so every attempt posts the same text.
            string serializedParams = Util.JavaJsonConvert.SerializeObject(publishData);

            Logger.Debug("Invoking {0} with data: \n{1}", url, serializedParams);
            // The content object is created inside the delegate, so each retry attempt posts a
            // new instance.
            var response = await Util.Resillience.ExecuteResillient(ct =>
            {
                var content = new StringContent(serializedParams);
                // Replacing the header drops the charset=utf-8 that StringContent adds to its
                // default text/plain type; the body itself stays UTF-8.
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                return client.PostAsync(url, content, ct);
            });

            if (!response.IsSuccessStatusCode)
            {
                string errorResponse = await response.Content.ReadAsStringAsync();
                return EisResult.CreateError(ExtractErrorMessage(errorResponse));
            }

            return EisResult.CreateSuccess();
        }

        public async Task<EisResult<PollStatusResponse>> PollStatus(string sessionId, string requestId, string taskId)
        {
            string url = serviceUrl + PlmEndpointBase + PollStatusEndpoint + "/" + requestId + "/" + taskId;
            Logger.Debug("Invoking {0}", url);
            // The request message is built inside the delegate, so each retry sends a new
            // instance.
            var response = await Util.Resillience.ExecuteResillient(ct =>
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                // Set on each new message, because headers belong to the message, not to the
                // shared client.
                SetAuthorizationHeader(request, sessionId);
                return client.SendAsync(request, ct);
            });

            if (!response.IsSuccessStatusCode)
            {
                string errorResponse = await response.Content.ReadAsStringAsync();
                return EisResult<PollStatusResponse>.CreateError(ExtractErrorMessage(errorResponse));
            }

            string responseString = await response.Content.ReadAsStringAsync();
            // The body is parsed only after a success code. Callers read IsCompleted on the parsed
            // object to learn whether the task is idle.
            var pollResponse = Util.JavaJsonConvert.DeserializeObject<PollStatusResponse>(responseString);

            Logger.Debug("Poll response: {0}", pollResponse.State);
            return EisResult<PollStatusResponse>.CreateSuccess(pollResponse);
        }

        public async Task<EisResult> DownloadProject(string sessionId, string resultLocalPath, string requestId, string taskId)
        {
            string url = serviceUrl + PlmEndpointBase + DownloadProjectEndpoint + "/" + requestId + "/" + taskId;
            Logger.Debug("Invoking " + url);
            var response = await Util.Resillience.ExecuteResillient(ct =>
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                SetAuthorizationHeader(request, sessionId);
                // ResponseHeadersRead lets SendAsync return once headers arrive, so the body is
                // streamed into the file below rather than buffered in memory first.
                return client.SendAsync(
                    request,
                    HttpCompletionOption.ResponseHeadersRead,
                    ct);
            });

            if (!response.IsSuccessStatusCode)
            {
                string errorResponse = await response.Content.ReadAsStringAsync();
                return EisResult.CreateError(ExtractErrorMessage(errorResponse));
            }

            // Both using blocks dispose the content and the file even if copying throws.
            // FileMode.Create truncates an existing file at resultLocalPath or creates a new one.
            using (var inputStream = response.Content)
            using (var outputStream = new System.IO.FileStream(resultLocalPath, System.IO.FileMode.Create))
            {
                await inputStream.CopyToAsync(outputStream);
            }

            return EisResult.CreateSuccess();
        }

        public async Task<EisResult> SaveResults(SaveResultsParams publishData, string saveFile, string statusFile)
        {
            string url = serviceUrl + PlmEndpointBase + SaveResultsEndpoint;
            string serializedParams = Util.JavaJsonConvert.SerializeObject(publishData);
            // Both files are read fully before any request, so a missing file throws here and
            // nothing is sent; every attempt reuses these bytes.
            byte[] saveBytes = System.IO.File.ReadAllBytes(saveFile);
            byte[] statusBytes = System.IO.File.ReadAllBytes(statusFile);

            Logger.Debug("Invoking {0} with data: \n{1}", url, serializedParams);
            // The multipart body is built inside the delegate, so each attempt gets new content
            // objects around the same bytes. File parts carry only the file name: a saveFile of
            // work/out.xml is sent as out.xml.
            var response = await Util.Resillience.ExecuteResillient(ct => client.PostAsync(url, new MultipartFormDataContent
            {
                { new StringContent(serializedParams, Encoding.UTF8, "application/json"), "savePublishResultsRequest" },
                { new ByteArrayContent(saveBytes), "save", System.IO.Path.GetFileName(saveFile) },
                { new ByteArrayContent(statusBytes), "status", System.IO.Path.GetFileName(statusFile) }
            }, ct));

            if (!response.IsSuccessStatusCode)
            {
                string errorResponse = await response.Content.ReadAsStringAsync();
                return EisResult.CreateError(ExtractErrorMessage(errorResponse));
            }

            return EisResult.CreateSuccess();
        }

        private void SetAuthorizationHeader(HttpRequestMessage request, string sessionId)
        {
            // The value is the scheme word, a space, then the id, so sessionId S1 gives
            // "AFSSessionID S1".
            request.Headers.Add("Authorization", "AFSSessionID " + sessionId);
        }

        /// <summary>
        /// Returns Message from a parsed error body when it is non-empty. A body that fails to
        /// parse, a null parse result (whose Message access throws) or an empty Message all fall
        /// through to the raw body text.
        /// </summary>
        private string ExtractErrorMessage(string content)
        {
            try
            {
                var errObject = Util.JavaJsonConvert.DeserializeObject<EisErrorResponse>(content);
                if (!string.IsNullOrEmpty(errObject.Message))
                {
                    return errObject.Message;
                }
            }
            catch
            {
                // ignored
            }

            return content;
        }
    }

    /// <summary>
    /// Fields of the JSON export request; SaveResultsParams repeats all of them except
    /// WorkDirectory.
    /// </summary>
    public class ExportProjectStructureParams
    {
        public string RequestId { get; set; }
        public string TaskId { get; set; }
        public string ManagedProjectId { get; set; }
        public string PlmInstanceId { get; set; }
        public string WorkDirectory { get; set; }
        public List<string> VaultItemIds { get; set; }
        public string UserSessionId { get; set; }
        public string PublishTemplateId { get; set; }
        public string VaultUserId { get; set; }
        public string VaultSessionId { get; set; }
    }

    public class PollStatusParams
    {
        public string RequestId { get; set; }
        public string TaskId { get; set; }
    }

    public class SaveResultsParams
    {
        public string RequestId { get; set; }
        public string TaskId { get; set; }
        public string ManagedProjectId { get; set; }
        public string PlmInstanceId { get; set; }
        public List<string> VaultItemIds { get; set; }
        public string UserSessionId { get; set; }
        public string PublishTemplateId { get; set; }
        public string VaultUserId { get; set; }
        public string VaultSessionId { get; set; }
    }

    public class PollStatusResponse
    {
        public string State { get; set; }
        public string TaskId { get; set; }
        public string RequestId { get; set; }

        /// <summary>
        /// Compares State to IDLE ignoring case, so "idle" also counts and any other value does
        /// not. State must be non-null, since Equals is called on it.
        /// </summary>
        public bool IsCompleted => State.Equals("IDLE", System.StringComparison.OrdinalIgnoreCase);
    }

    public class SaveResultsResponse
    {
        public string TaskId { get; set; }
        public string RequestId { get; set; }
    }

    public class EisErrorResponse
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Instances come only from CreateSuccess, which leaves Error null, or CreateError, which sets
    /// Success false, because the constructor is private.
    /// </summary>
    public class EisResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }

        private EisResult(bool success, string error)
        {
            Success = success;
            Error = error;
        }

        public static EisResult CreateSuccess()
        {
            return new EisResult(true, null);
        }

        public static EisResult CreateError(string error)
        {
            return new EisResult(false, error);
        }
    }

    /// <summary>
    /// Same shape as EisResult, plus a payload. CreateError sets Data to default(T), which is null
    /// for a reference type such as PollStatusResponse.
    /// </summary>
    public class EisResult<T>
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public T Data { get; set; }

        private EisResult(bool success, string error, T data)
        {
            Success = success;
            Error = error;
            Data = data;
        }

        public static EisResult<T> CreateSuccess(T data)
        {
            return new EisResult<T>(true, null, data);
        }

        public static EisResult<T> CreateError(string error)
        {
            return new EisResult<T>(false, error, default(T));
        }
    }
}

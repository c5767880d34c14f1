/*
 * Talks to the server's Eis HTTP endpoints for one synchronization run. It uploads a zipped CSV
 * payload, then tracks, cancels and fetches logs for the import task that the upload creates.
 * StartCsvImport must succeed first: it stores the upload response (request and task ids) and
 * creates a status checker, and until both exist CheckImportStatus and LoadImportLogs throw
 * InvalidOperationException. The isCloud flag picks the checker: the cloud variant polls the
 * status endpoint over HTTP, and the on-premises variant reads notifications from an Eds event
 * queue. Every request authenticates with the session id passed to the constructor, and Dispose
 * lets the checker release what it holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using Melnotro.Sdk.DxpAppServer;
using static DXP.Utils;
using Newtonsoft.Json;
using NLog;

namespace ComponentSync.Core.Execution
{
    public class ComponentSyncServerClient : IComponentSyncServerClient
    {
        /// <summary>
        /// Uses the same logger name as the factory, so both classes write to one NLog logger.
        /// </summary>
        private static readonly Logger log = LogManager.GetLogger("ComponentSyncExecutor");

        /// <summary>
        /// Each suffix is appended to the Eis service URL found by discovery.
        /// </summary>
        private const string EisCsvImportUrlSuffix = "/api/v1/integration/plm/sync2plm/csv";
        private const string EisLogsUrlSuffix = "/api/v1/integration/plm/logs";
        /// <summary>
        /// One URL serves three purposes: the GET that reads the PLM instance id, the DELETE that
        /// stops the import, and the cloud checker's status polling.
        /// </summary>
        private const string EisStatusUrlSuffix = "/api/v1/integration/plm/sync2plm";
        /// <summary>
        /// Passed unchanged to ReadEvents when the on-premises checker reads its event queue.
        /// </summary>
        private const string ApplicationGuid = "FD510EF7-DD62-4ACD-AC92-483B3DBA73C2";

        private readonly string sessionId;
        private readonly ServiceDiscovery serviceDiscovery;
        private readonly bool isCloud;
        /// <summary>
        /// Stays null until an upload succeeds, and so does csvImportEisResponse;
        /// CheckThatImportStarted relies on both.
        /// </summary>
        private StatusChecker statusChecker;
        private EisResponse csvImportEisResponse;
        /// <summary>
        /// Limits StopImport to a single attempt that reaches the server.
        /// </summary>
        private bool stopRequestSent;
        /// <summary>
        /// Filled from the status endpoint after the upload and sent in the stop request; it stays
        /// null if that lookup fails.
        /// </summary>
        private string plmInstanceId;

        /// <summary>
        /// Only stores its arguments; no network call happens until StartCsvImport.
        /// </summary>
        public ComponentSyncServerClient(string sessionId, ServiceDiscovery serviceDiscovery, bool isCloud, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            this.sessionId = sessionId;
            this.serviceDiscovery = serviceDiscovery;
            this.isCloud = isCloud;
            IsKeepLifecycleStateSupported = isKeepLifecycleStateSupported;
            IsPartChoicesSyncSupported = isPartChoicesSyncSupported;
        }

        public void Dispose()
        {
            statusChecker?.Dispose();
        }

        /// <summary>
        /// If discovery found no Eis endpoint, the ?. makes this the bare suffix. The factory
        /// refuses to build a client in that case.
        /// </summary>
        private string EisCsvImportUrl => serviceDiscovery.Eis?.ServiceUrl + EisCsvImportUrlSuffix;
        private string EisLogsUrl => serviceDiscovery.Eis.ServiceUrl + EisLogsUrlSuffix;
        private string EisStatusUrl => serviceDiscovery.Eis.ServiceUrl + EisStatusUrlSuffix;

        public bool IsKeepLifecycleStateSupported { get; }

        public bool IsPartChoicesSyncSupported { get; }

        /// <summary>
        /// Runs two blocking requests in order. A failed upload throws SynchronizationException,
        /// while a failed status lookup afterwards is only logged, so the import still counts as
        /// started.
        /// </summary>
        public void StartCsvImport(string zipFilePath)
        {
            using (var httpClient = new HttpClient())
            {
                // Every request in this class sends the session id in this same Authorization
                // header form.
                httpClient.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + sessionId);

                using (var requestContent = new MultipartFormDataContent())
                {
                    // FileMode.Open throws if the zip file does not exist, before any request is
                    // sent.
                    var fileContent = new StreamContent(new FileStream(zipFilePath, FileMode.Open));
                    fileContent.Headers.Add("Content-Type", "application/octet-stream");

                    // The server receives the file under the form field name "file", with the
                    // local file name as the part's file name.
                    requestContent.Add(fileContent, "file", Path.GetFileName(zipFilePath));

                    // .Result blocks the calling thread until the response arrives.
                    using (var httpResponseMessage = httpClient.PostAsync(EisCsvImportUrl, requestContent).Result)
                    {
                        string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
                        if (!httpResponseMessage.IsSuccessStatusCode)
                        {
                            var errorObj = JsonConvert.DeserializeObject<EisErrorResponse>(responseContent);
                            // Uses the Message field of a JSON error body when there is one.
                            // Otherwise it uses the raw body; an empty body, for example,
                            // deserializes to null.
                            string errorMessage = "Failed to upload data to the server: \n" + (errorObj?.Message ?? responseContent);
                            log.Fatal(errorMessage);
                            throw new SynchronizationException(errorMessage);
                        }

                        // These request and task ids key the logs URL and the on-premises
                        // notification matching.
                        csvImportEisResponse = JsonConvert.DeserializeObject<EisResponse>(responseContent);
                        if (isCloud)
                        {
                            // The cloud checker gets the status URL and polls it; the on-premises
                            // checker instead reaches Eds through serviceDiscovery.
                            statusChecker = new CloudStatusChecker(serviceDiscovery, csvImportEisResponse, sessionId, EisStatusUrl);
                        }
                        else
                        {
                            statusChecker = new OnPremStatusChecker(serviceDiscovery, csvImportEisResponse, sessionId);
                        }
                    }
                }
            }

            // Get the PLM instance ID from the sync2plm status endpoint
            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + sessionId);

                // Runs only after the upload succeeded and statusChecker exists.
                using (var httpResponseMessage = httpClient.GetAsync(EisStatusUrl).Result)
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        var status = JsonConvert.DeserializeObject<EisStatusResponse>(httpResponseMessage.Content.ReadAsStringAsync().Result);
                        this.plmInstanceId = status.PlmInstanceId;
                    }
                    else
                    {
                        string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
                        var errorObj = JsonConvert.DeserializeObject<EisErrorResponse>(responseContent);
                        // Only logged: plmInstanceId keeps its previous value (null on a first
                        // run), and StopImport sends that value.
                        log.Error("Error retrieving Csv import task status: " + (errorObj?.Message ?? responseContent));
                    }
                }
            }
        }

        /// <summary>
        /// Sends a DELETE with a JSON body to the status URL. It does not check that an import
        /// started, and it never throws: every exception is logged and swallowed.
        /// </summary>
        public void StopImport()
        {
            if (stopRequestSent)
            {
                return;
            }

            try
            {
                log.Info("Sending canceallation request to server...");

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + sessionId);

                    using (var stopRequestMessage = new HttpRequestMessage(HttpMethod.Delete, EisStatusUrl))
                    {
                        // The same session id fills both the user and the vault session fields.
                        var data = new EisStopRequest
                        {
                            PlmInstanceId = plmInstanceId,
                            UserSessionId = sessionId,
                            VaultSessionId = sessionId
                        };

                        stopRequestMessage.Content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");

                        var httpResponseMessage = httpClient.SendAsync(stopRequestMessage).Result;
                        if (httpResponseMessage.IsSuccessStatusCode)
                        {
                            log.Info("Operation stopped on server.");
                        }
                        else
                        {
                            string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
                            var errorObj = JsonConvert.DeserializeObject<EisErrorResponse>(responseContent);
                            string errorMessage = "Failed stop Csv import operation: " + (errorObj?.Message ?? responseContent);
                            log.Error(errorMessage);
                        }

                        // Set whether or not the server accepted the stop, so a rejected stop is
                        // not retried. If an exception is thrown before this line, the flag stays
                        // false and a later call tries again.
                        stopRequestSent = true;
                    }                   
                }
            }
            catch (Exception ex)
            {
                log.Error($"Unexpected error occured while trying to stop synchronization:\n{ex}");
            }
        }

        /// <summary>
        /// Delegates to whichever checker StartCsvImport created.
        /// </summary>
        public ComponentSyncTaskStatus CheckImportStatus(out string errorMessage)
        {
            CheckThatImportStarted();

            return statusChecker.CheckImportStatus(out errorMessage);
        }

        /// <summary>
        /// Requests logs/{RequestId}/{TaskId}; for example, RequestId "r1" and TaskId "t7" give
        /// ".../api/v1/integration/plm/logs/r1/t7". GetStringAsync fails on a non-success status,
        /// and .Result surfaces that failure wrapped in an AggregateException.
        /// </summary>
        public string LoadImportLogs()
        {
            CheckThatImportStarted();

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + sessionId);

                return httpClient.GetStringAsync(EisLogsUrl + "/" + csvImportEisResponse.RequestId + "/" + csvImportEisResponse.TaskId).Result;
            }
        }

        /// <summary>
        /// Both fields are set together in StartCsvImport, so either one being null means no upload
        /// has completed.
        /// </summary>
        private void CheckThatImportStarted()
        {
            if (statusChecker == null || csvImportEisResponse == null)
            {
                throw new InvalidOperationException("CSV import operation hasn't been started.'");
            }
        }

        /// <summary>
        /// Body of a successful upload response.
        /// </summary>
        private class EisResponse
        {
            public string TaskId { get; set; }
            public string RequestId { get; set; }
        }

        /// <summary>
        /// Content of one Eds event message. Message holds Base64-encoded text, and Status decides
        /// success or failure.
        /// </summary>
        private class EisNotification
        {
            public string Action { get; set; }
            public string RequestId { get; set; }
            public string Status { get; set; }
            public string Message { get; set; }
            public string Version { get; set; }
            public string TaskId { get; set; }
        }

        /// <summary>
        /// State drives the cloud checker's result, and PlmInstanceId feeds the stop request.
        /// </summary>
        private class EisStatusResponse
        {
            public string PlmInstanceId { get; set; }
            public string StartedAt { get; set; }
            public string State { get; set; }
        }

        /// <summary>
        /// The JsonProperty names give the stop body camelCase keys.
        /// </summary>
        private class EisStopRequest
        {
            [JsonProperty("plmInstanceId")]
            public string PlmInstanceId { get; set; }

            [JsonProperty("userSessionId")]
            public string UserSessionId { get; set; }

            [JsonProperty("vaultSessionId")]
            public string VaultSessionId { get; set; }
        }

        /// <summary>
        /// Only Message is read; when it is missing, callers fall back to the raw response body.
        /// </summary>
        private class EisErrorResponse
        {
            public string Message { get; set; }
        }

        /// <summary>
        /// Holds what both checkers share. The constructor throws ArgumentNullException for a null
        /// discovery, a null upload response or a blank session id, so an upload body that
        /// deserializes to null makes StartCsvImport throw here.
        /// </summary>
        private abstract class StatusChecker : IDisposable
        {
            protected readonly ServiceDiscovery ServiceDiscovery;
            protected readonly EisResponse CsvImportEisResponse;
            protected readonly string SessionId;

            protected StatusChecker(ServiceDiscovery serviceDiscovery, EisResponse csvImportEisResponse, string sessionId)
            {
                ServiceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
                CsvImportEisResponse = csvImportEisResponse ?? throw new ArgumentNullException(nameof(csvImportEisResponse));
                if (string.IsNullOrWhiteSpace(sessionId))
                {
                    throw new ArgumentNullException(nameof(sessionId));
                }

                SessionId = sessionId;
            }

            public abstract ComponentSyncTaskStatus CheckImportStatus(out string errorMessage);

            public abstract void Dispose();
        }

        /// <summary>
        /// Learns the import result from notifications that the server posts to an Eds channel,
        /// instead of polling HTTP.
        /// </summary>
        private class OnPremStatusChecker : StatusChecker
        {
            private const string ChannelName = "ManagedFlowsChannel";
            private const string ListenerName = "ClientComponentSync";

            private EDSClient edsClient;

            public OnPremStatusChecker(ServiceDiscovery serviceDiscovery, EisResponse csvImportEisResponse, string sessionId) 
                : base(serviceDiscovery, csvImportEisResponse, sessionId)
            {
            }

            /// <summary>
            /// Does nothing if CheckImportStatus never ran. Errors while unregistering are logged,
            /// not thrown.
            /// </summary>
            public override void Dispose()
            {
                try
                {
                    edsClient?.UnRegisterEventListener(ListenerName, new List<string> { ChannelName });
                }
                catch (Exception ex)
                {
                    log.Error($"An error occured while unregistering event listener:\n{ex}");
                }
            }

            /// <summary>
            /// On the first call it creates the Eds client and registers the listener; later calls
            /// reuse them. Each call reads one batch of events and marks every message in it as
            /// processed, whether or not the message belongs to this import.
            /// </summary>
            public override ComponentSyncTaskStatus CheckImportStatus(out string errorMessage)
            {
                errorMessage = null;

                if (edsClient == null)
                {
                    edsClient = new EDSClient(ServiceDiscovery.Eds.ServiceUrl) { SessionID = SessionId };

                    log.Info("Registering event listener ClientComponentSync to ManagedFlowsChannel");
                    edsClient.RegisterEventListener(ListenerName, new List<string> { ChannelName });
                }

                EisNotification eisStatus = null;
                EDSQueueMessageList messages = edsClient.ReadEvents(10, ListenerName, ApplicationGuid, ListenerName, Environment.MachineName);
                var messagesToProcess = new List<string>();
                foreach (var message in messages)
                {
                    var eisNotification = JsonConvert.DeserializeObject<EisNotification>(message.Content);
                    // A notification counts only if both its RequestId and its TaskId match the
                    // upload response. If several in one batch match, the last one wins.
                    if (eisNotification.RequestId == CsvImportEisResponse.RequestId && eisNotification.TaskId == CsvImportEisResponse.TaskId)
                    {
                        eisStatus = eisNotification;
                    }

                    messagesToProcess.Add(message.ID);
                }

                if (messagesToProcess.Count > 0)
                {
                    // Skipped for an empty batch, so ProcessEvents is never called with an empty
                    // list.
                    edsClient.ProcessEvents(messagesToProcess);
                }

                if (eisStatus != null)
                {
                    // The message is decoded before Status is checked, so a success notification
                    // also needs valid Base64 in Message.
                    var decodedBytes = Convert.FromBase64String(eisStatus.Message);
                    var message = EncodingDefault.GetString(decodedBytes);

                    // Exact, case-sensitive match: any other status string, including "success",
                    // is reported as Failed, with the decoded message as the error.
                    if (eisStatus.Status == "SUCCESS")
                    {
                        return ComponentSyncTaskStatus.Success;
                    }
                    else
                    {
                        errorMessage = message;
                        return ComponentSyncTaskStatus.Failed;
                    }
                }

                // No matching notification in this batch means the import is still running.
                return ComponentSyncTaskStatus.InProgress;
            }
        }

        /// <summary>
        /// Polls the Eis status endpoint on each call. The request carries no task id, so the
        /// result reflects the server's sync state as a whole.
        /// </summary>
        private class CloudStatusChecker : StatusChecker
        {
            private readonly string eisStatusUrl;

            public CloudStatusChecker(ServiceDiscovery serviceDiscovery, EisResponse csvImportEisResponse, string sessionId, string statusUrl) 
                : base(serviceDiscovery, csvImportEisResponse, sessionId)
            {
                eisStatusUrl = statusUrl;
            }

            public override ComponentSyncTaskStatus CheckImportStatus(out string errorMessage)
            {
                errorMessage = null;

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + SessionId);

                    using (var httpResponseMessage = httpClient.GetAsync(eisStatusUrl).Result)
                    {
                        if (httpResponseMessage.IsSuccessStatusCode)
                        {
                            var status = JsonConvert.DeserializeObject<EisStatusResponse>(httpResponseMessage.Content.ReadAsStringAsync().Result);
                            // The comparison ignores case: RUNNING maps to InProgress and IDLE to
                            // Success. Any other state also maps to InProgress.
                            if (status.State.ToUpperInvariant() == "RUNNING")
                            {
                                return ComponentSyncTaskStatus.InProgress;
                            }
                            else if (status.State.ToUpperInvariant() == "IDLE")
                            {
                                return ComponentSyncTaskStatus.Success;
                            }

                            return ComponentSyncTaskStatus.InProgress;
                        }
                        // Any non-success HTTP status reports Failed, with the server's message as
                        // the error.
                        string responseContent = httpResponseMessage.Content.ReadAsStringAsync().Result;
                        var errorObj = JsonConvert.DeserializeObject<EisErrorResponse>(responseContent);
                        errorMessage = "Server returned error while checking status: \n" + (errorObj?.Message ?? responseContent);
                        return ComponentSyncTaskStatus.Failed;
                    }
                }     
            }

            /// <summary>
            /// Holds nothing that needs releasing, because each check creates and disposes its own
            /// HttpClient.
            /// </summary>
            public override void Dispose()
            {
            }
        }
    }
}

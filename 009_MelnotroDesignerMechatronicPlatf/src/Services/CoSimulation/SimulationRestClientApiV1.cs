/*
 * Talks to the simulation REST service through RestSharp, one HTTP request per call, with the
 * session id sent raw in the Authorization header. Public methods pick a domain and delegate to
 * protected virtual Impl methods, so a subclass can replace a single step; V2 replaces only the
 * push. Revision counts and details query both domains and join the results, while push and pull
 * target one domain. Non-OK responses go through RaiseWebException, which always throws a
 * WebException whose text comes from ParseErrorMessage; the count request instead turns any
 * unparsable body into -1. No state is kept beyond the base URL set in the constructor.
 */
using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel;
using RestSharp;
using RestSharp.Extensions;
using System.IO.Compression;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation
{
    // V1 of WFServer API. It doesn't support multiple files in a single request
    internal class SimulationRestClientApiV1 : ISimulationRestClient
    {
        /// <summary>
        /// Domain names go into request paths and push bodies: PushDataToEcad and
        /// PullDataFromSimulation use MelmedexEDB, PushDataToSimulation uses PCBEDB, and both
        /// revision queries use both.
        /// </summary>
        protected const string MelmedexEDBDomainName = "MelmedexEDB";
        protected const string PCBEDBDomainName = "PCBEDB";

        /// <summary>
        /// Every route is appended to this base with no separator, so it has to end in a slash once
        /// the constructor strips the service file name.
        /// </summary>
        protected readonly string ApiUrl;
        /// <summary>
        /// Message prefixes; RaiseWebException appends '. ' and the parsed server error, and push
        /// validation appends its own reason.
        /// </summary>
        protected readonly string ErrorGetRevisionCount = "Cannot get revision count";
        protected readonly string ErrorGetRevisionDetails = "Cannot get revision details";
        protected readonly string ErrorPullData = "Cannot pull data";
        protected readonly string ErrorPushData = "Cannot push data";
        protected readonly string ErrorDownloadFile = "Cannot download file";
        protected readonly string ErrorUploadFile = "Cannot upload file";
        protected readonly string ErrorGetUserToken = "Cannot get user token";
        protected readonly string ErrorGetNexarProjectId = "Cannot get NEXAR project Id";

        public SimulationRestClientApiV1(string apiUrl)
        {
            // Removes the service file name wherever it appears, so an endpoint URL ending in
            // 'McadService.svc' becomes its folder and the REST routes below resolve beside it.
            this.ApiUrl = apiUrl.Replace("McadService.svc", string.Empty);
        }

        /// <summary>
        /// Adds the two domains' counts, e.g. 3 and 5 give 8; if either request fails to return a
        /// number, -1 is returned instead of a partial sum.
        /// </summary>
        public int GetRevisionsCount(string sessionId, string projectId) 
        {
            int countMelmedex = GetRevisionsCountImpl(sessionId, projectId, MelmedexEDBDomainName);
            int countDesignEDB = GetRevisionsCountImpl(sessionId, projectId, PCBEDBDomainName);
            if (countMelmedex < 0 || countDesignEDB < 0)
                return -1;
            return countMelmedex + countDesignEDB;
        }

        /// <summary>
        /// Revisions of the Melmedex domain come first, followed by the PCB domain ones, with no
        /// merged ordering.
        /// </summary>
        public SimulationPullResponse[] GetRevisionsDetails(string sessionId, string projectId)
        {
            var detailsMelmedex = GetRevisionsDetailsImpl(sessionId, projectId, MelmedexEDBDomainName);
            var detailsDesignEDB = GetRevisionsDetailsImpl(sessionId, projectId, PCBEDBDomainName);
            // A null result from either domain counts as empty, so the returned array is never
            // null.
            return (detailsMelmedex ?? Array.Empty<SimulationPullResponse>())
                .Concat(detailsDesignEDB ?? Array.Empty<SimulationPullResponse>()).ToArray();
        }

        /// <summary>
        /// Which version's PushDataToImpl runs decides the upload rules: V1 takes exactly one file
        /// and ignores fileTypes, while V2 needs one type per file.
        /// </summary>
        public void PushDataToEcad(string sessionId, string projectId, string designRevisionId, string commentText,
            string[] filesToUpload, string[] fileTypes)
        {
            PushDataToImpl(sessionId, projectId, MelmedexEDBDomainName,
                designRevisionId, commentText, filesToUpload, fileTypes);
        }

        public void PushDataToSimulation(string sessionId, string projectId, string designRevisionId,
            string commentText, string[] filesToUpload, string[] fileTypes)
        {
            PushDataToImpl(sessionId, projectId, PCBEDBDomainName,
                designRevisionId, commentText, filesToUpload, fileTypes);
        }

        /// <summary>
        /// Reads the work-in-progress revision of the MelmedexEDB domain only.
        /// </summary>
        public SimulationPullResponse PullDataFromSimulation(string sessionId, string projectId)
        {
            return PullDataFromImpl(sessionId, projectId,  MelmedexEDBDomainName);
        }

        /// <summary>
        /// downloadUrl is used as given and not joined to ApiUrl, so it has to be an absolute URL.
        /// </summary>
        public void DownloadFile(string sessionId, string downloadUrl, string downloadPath) 
        {
            DownloadFileImpl(sessionId, downloadUrl, downloadPath);
        }

        /// <summary>
        /// The status code is not checked here: any body that Int32.TryParse accepts is taken as
        /// the count, and anything else, including an error body or an empty one, yields -1.
        /// </summary>
        protected virtual int GetRevisionsCountImpl(string sessionId, string projectId, string domain)
        {
            var client = new RestClient($"{ApiUrl}api/v1.0/Simulation/revisionscount/{projectId}/{domain}");
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", sessionId ?? "");
            if (Int32.TryParse(client.Execute(request).Content, out int result))
                return result;
            return -1;
        }

        protected virtual SimulationPullResponse[] GetRevisionsDetailsImpl(string sessionId, string projectId, string domain)
        {
            var client = new RestClient($"{ApiUrl}api/v1.0/Simulation/revisions/{projectId}/{domain}/0/10000");
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", sessionId ?? "");
            var response = client.Execute(request);
            // RaiseWebException always throws, so a non-OK status never reaches the deserializer.
            if (response.StatusCode != HttpStatusCode.OK)
                RaiseWebException(response, ErrorGetRevisionDetails);
            // An empty or 'null' body gives a null array, which is returned as is and turned into
            // an empty one by GetRevisionsDetails.
            var results = JsonConvert.DeserializeObject<SimulationPullResponse[]>(response.Content);
            foreach (var spr in results ?? Array.Empty<SimulationPullResponse>()) 
            {
                // Metadata arrives as an embedded JSON string in MetadataStr and is parsed into
                // the typed Metadata object; revisions without it keep Metadata unset.
                if (!string.IsNullOrEmpty(spr.MetadataStr)) 
                {
                    spr.Metadata = JsonConvert.DeserializeObject<SimulationPullMetadata>(spr.MetadataStr);
                }
            }
            return results;
        }

        protected virtual SimulationPullResponse PullDataFromImpl(string sessionId, string projectId, string domain)
        {
            var client = new RestClient($"{ApiUrl}api/v1.0/Simulation/pull/{projectId}/{domain}/wip");
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", sessionId ?? "");
            var response = client.Execute(request);

            // The status is checked before the body is deserialized, so a non-JSON error body
            // raises the WebException.
            if (response.StatusCode != HttpStatusCode.OK)
                RaiseWebException(response, ErrorPullData);
            var spResponse = JsonConvert.DeserializeObject<SimulationPullResponse>(response.Content);
            // Same second-stage parse of the embedded metadata string as in the revision details.
            if (!string.IsNullOrEmpty(spResponse.MetadataStr))
                spResponse.Metadata = JsonConvert.DeserializeObject<SimulationPullMetadata>(spResponse.MetadataStr);
            return spResponse;
        }

        protected virtual void PushDataToImpl(string sessionId, string projectId, string domain, string designRevisionId,
            string commentText, string[] filesToUpload, string[] fileTypes) 
        {
            // Validation runs before any request, so a bad file list throws ArgumentException
            // without contacting the server.
            if (filesToUpload == null || filesToUpload.Length == 0)
                throw new ArgumentException(ErrorPushData + ". Empty file list to upload");
            // fileTypes is not read in V1; the single file is sent under the form field
            // 'requestFile'.
            if (filesToUpload.Length > 1)
                throw new ArgumentException(ErrorPushData + ". API V1 supports only one file to upload");
            var client = new RestClient(ApiUrl + "api/v1.0/Simulation/push");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", sessionId ?? "");
            request.AddFile("requestFile", filesToUpload.First() ?? "");
            // Doubled braces in the interpolated string emit single ones, so projectId p1, domain
            // PCBEDB, revision r7 and comment Hi give {"ProjectID": "p1", "Domain":"PCBEDB",
            // "Metadata":{ "projectType":"wip", "Revision":"r7", "Comment":"Hi"}}. The comment
            // passes through JsonConvert.ToString, which adds the quotes and escapes inner
            // characters such as a quote.
            var pushRequest = $"{{\"ProjectID\": \"{projectId}\", " +
                $"\"Domain\":\"{domain}\", " +
                $"\"Metadata\":{{ " +
                $"\"projectType\":\"wip\", " +
                $"\"Revision\":\"{designRevisionId}\", " +
                $"\"Comment\":{JsonConvert.ToString(commentText)}}}}}";
            // The JSON travels as the form field 'requestJson' alongside the file part of the same
            // multipart POST.
            request.AddParameter("requestJson", pushRequest);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                RaiseWebException(response, ErrorPushData);
        }

        protected virtual void DownloadFileImpl(string sessionId, string downloadUrl, string downloadPath) 
        {
            var restClient = new RestClient(downloadUrl);
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", sessionId ?? "");
            var response = restClient.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                RaiseWebException(response, ErrorDownloadFile);
            // SaveAs from RestSharp.Extensions writes the raw response bytes to downloadPath.
            response.RawBytes.SaveAs(downloadPath);
        }

        /// <summary>
        /// Always throws, and no caller returns after calling it. For 'Cannot pull data' and the
        /// body {"status":404,"title":"Not Found"}, the message is 'Cannot pull data. 404 Not
        /// Found'. Trim drops the trailing space when the parsed error text is empty.
        /// </summary>
        protected virtual void RaiseWebException(IRestResponse response, string message) 
        {
            throw new WebException((message + ". " + ParseErrorMessage(response.Content))?.Trim());
        }

        /// <summary>
        /// Expects a problem-details style JSON body with "status" and "title", e.g. status 404 and
        /// title "Not Found" give "404 Not Found"; falls back to the raw text when both are
        /// missing. A non-JSON body is returned as is.
        /// </summary>
        protected virtual string ParseErrorMessage(string errorJsonStr) 
        {
            JObject json;
            try
            {
                json = JObject.Parse(errorJsonStr);
            }
            catch (JsonReaderException)
            {
                return errorJsonStr;
            }
            var error = json.SelectToken("title")?.ToString();
            var status = json.SelectToken("status")?.ToString();
            if (string.IsNullOrEmpty(error) && string.IsNullOrEmpty(status))
                return errorJsonStr;
            // With only one field present, Trim removes the spare space, e.g. status 500 alone
            // gives '500'.
            return (status + " " + error).Trim();
        }
    }
}

/*
 * Talks to the SelsaRix file storage HTTP API: it uploads a file as a multipart POST and builds
 * the matching download URL. Both operations identify a file by a tag made of the document id, a
 * hyphen and the URL-escaped file name. The link from GetDownloadLink therefore points at what
 * UploadFile stored for the same id and name.
 */
using Newtonsoft.Json;
using RestSharp;
using System.Text.RegularExpressions;
using System;
using System.IO;
using SelsaRix.InternalLogger;

namespace SelsaRix.UploaderStorage.SelsaRixStorage
{
    class SelsaRixStorageAPI : BaseAPI
    {
        private const string MULTIPART_FILETEXT = "parts";
        private const string FILEUPLOAD_ENDPOINT = "/v2/api/files/cloud/multi";
        private const string FILEDOWNLOAD_ENDPOINT = "/v2/api/files/cloud";

        private readonly string accessToken;

        public SelsaRixStorageAPI(string baseUrl, string token) : base(baseUrl, token)
        {
            this.accessToken = token;
        }

        public string GetDownloadLink(string fileName, string documentId)
        {
            // For documentId "B42" and fileName "my part.pdf", the tag is "B42-my%20part.pdf",
            // giving BaseUrl + "/v2/api/files/cloud/B42-my%20part.pdf".
            var fileTag = $"{documentId}" + "-" + Uri.EscapeDataString(fileName);
            return string.Format("{0}{1}/{2}", BaseUrl, FILEDOWNLOAD_ENDPOINT, fileTag);
        }

        public SelsaRixStorageResponse UploadFile(byte[] content, string fileName, string documentId, string displayFileName = null)
        {
            var fileTag = $"{documentId}" + "-" + Uri.EscapeDataString(fileName);
            // The access token travels in the query string, not in a header.
            var restRequest = new RestRequest($"{FILEUPLOAD_ENDPOINT}/{fileTag}?token={accessToken}", Method.POST);
            restRequest.AddHeader("Accept", "application/json, text/plain, */*");
            restRequest.AddHeader("Content-Type", "multipart/form-data");
            string displayName = fileName;
            if (!string.IsNullOrEmpty(displayFileName))
            {
                displayName = displayFileName;
            }
            // The form part is named "parts". The display name changes only the attached file
            // name, while the content type still follows the real file name.
            restRequest.AddFile(MULTIPART_FILETEXT, content, displayName, GetContentType(fileName));
            try
            {
                return ExecuteRequest<SelsaRixStorageResponse>(restRequest);
            }
            catch(APIException ex)
            {
                // Storage-limit errors are recognised from the inner exception message: the first
                // bracketed value is read as capacity and the second as remaining. "[100]"
                // followed by "[20]" gives 100 and 20, and because 20 < 100 an
                // InsufficientStorageException is thrown. A missing or non-numeric value rethrows
                // the original exception.
                string message = ex?.InnerException?.Message;
                if (!string.IsNullOrEmpty(message))
                {
                    Match match = Regex.Match(message, @"\[([^]]*)\]");
                    string capacityString = match.Groups[1].Value;
                    string remainingString = match.NextMatch().Groups[1].Value;
                    bool isCapacityParsable = int.TryParse(capacityString, out int capacity);
                    bool isAvailableParsable = int.TryParse(remainingString, out int remaining);
                    if (isCapacityParsable && isAvailableParsable && remaining < capacity)
                    {
                        Log.Error("SelsaRixStorageAPI().UploadFile. Message " + message);
                        throw new InsufficientStorageException();
                    }
                }
                throw ex;
            }
        }

        /// <summary>
        /// Returns "application/pdf" for a .pdf extension in any letter case and
        /// "application/octet-stream" for everything else, including names without an extension.
        /// </summary>
        private string GetContentType(string fileName)
        {
            string fileExt = "octet-stream";
            if (Path.GetExtension(fileName).Equals(".pdf", StringComparison.InvariantCultureIgnoreCase))
            {
                fileExt = "pdf";
            }
            return "application/" + fileExt;
        }
    }

    /// <summary>
    /// Carries the "status" and "keys" fields of the upload response JSON.
    /// </summary>
    public class SelsaRixStorageResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("keys")]
        public string[] Keys { get; set; }
    }
}

/*
 * Calls the Microsoft Graph v1.0 drive endpoints under /me/drive. The app root folder gives the
 * starting item, and its id is used as parentId to list children, create folders and upload
 * content. Small files go up in one PUT. Large files use a session from CreateUploadSession, and
 * UploadChunk is called once per byte range with the session URL. Only the final chunk returns the
 * finished item, and DeleteSession discards the session. Session calls use a plain RestClient
 * without the token; the other calls go through InitRequest and ExecuteRequest.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using SelsaRix.InternalLogger;
using SelsaRix.UploaderStorage.OneDrive.Models;
using RestSharp;

namespace SelsaRix.UploaderStorage.OneDrive
{
    public class OneDriveAPI : BaseAPI
    {
        private const string BASE_URL = "https://graph.microsoft.com/v1.0";

        private const string APPROOT_ENDPOINT = @"/me/drive/special/approot";
        /// <summary>
        /// Addresses items by path: the parent id is followed by :/name:. The {parentId} and
        /// {fileName} placeholders are filled in with StringBuilder.Replace.
        /// </summary>
        private const string FILEUPLOAD_ENDPOINT = @"/me/drive/items/{parentId}:/{fileName}:/content";
        private const string CHILDRENS_ENDPOINT = @"/me/drive/items/{parentId}/children";
        private const string UPLOADSESSION_ENDPOINT = @"/me/drive/items/{parentId}:/{fileName}:/createUploadSession";

        public OneDriveAPI(string token) : base(BASE_URL, token) { }

        public OneDriveItem GetAppRootFolder()
        {
            var request = InitRequest(APPROOT_ENDPOINT, Method.GET);
            return ExecuteRequest<OneDriveItem>(request);
        }

        public List<OneDriveItem> GetItems(string parentId, string name = null)
        {
            var endpoint = new StringBuilder(CHILDRENS_ENDPOINT)
                .Replace("{parentId}", parentId);

            if (name != null)
            {
                // This is a prefix match, so "a" also returns "abc". Single quotes are doubled for
                // OData, so O'Neil becomes startswith(name, 'O''Neil').
                endpoint.Append($"?$filter=startswith(name, '{name.Replace("'", "''")}')");
            }

            var request = InitRequest(endpoint.ToString(), Method.GET);
            var result = ExecuteRequest<OneDriveChildrenSet>(request);

            // A missing reply or value list gives null rather than an empty list, so callers have
            // to check for null.
            if (result == null || result.Value == null)
            {
                return null;
            }

            return result.Value;
        }

        public OneDriveItem CreateFolder(string parentId, string name)
        {
            // JsonConvert.ToString quotes and escapes the name, and a null name becomes "". For
            // example, a"b gives {"name":"a\"b","folder":{}}. The empty folder object asks for a
            // folder to be created.
            var body = $"{{\"name\":{JsonConvert.ToString(name ?? string.Empty)},\"folder\":{{}}}}";

            var endpoint = new StringBuilder(CHILDRENS_ENDPOINT)
                               .Replace("{parentId}", parentId);

            var request = InitRequest(endpoint.ToString(), Method.POST);
            // The first argument of this AddParameter overload is used as the content type of the
            // body.
            request.AddParameter("application/json; charset=utf-8", body, ParameterType.RequestBody);
            return ExecuteRequest<OneDriveItem>(request);
        }

        /// <summary>
        /// Returns the session whose UploadUrl is later passed to UploadChunk and DeleteSession.
        /// </summary>
        public OneDriveUploadSession CreateUploadSession(string parentId, string fileName)
        {
            var endpoint = new StringBuilder(UPLOADSESSION_ENDPOINT)
                                .Replace("{parentId}", parentId)
                                .Replace("{fileName}", fileName);

            var request = InitRequest(endpoint.ToString(), Method.POST);
            return ExecuteRequest<OneDriveUploadSession>(request);
        }

        public void DeleteSession(OneDriveUploadSession session)
        {
            // no authentication
            var request = new RestRequest(session.UploadUrl, Method.DELETE);
            // A client with no base URL, because the request resource already holds the full
            // upload URL.
            var client = new RestClient();

            var response = client.Execute(request);

            // The outcome is only logged; a failed delete does not throw.
            Log.Debug("OneDriveAPI.DeleteSession(). Response:'{0}'. status:'{1}'. content:'{2}'. message:'{3}'",
                session.UploadUrl, response.StatusCode, response.Content, response.ErrorMessage);
        }

        /// <summary>
        /// Sends the whole byte array in a single PUT to the path-addressed content endpoint.
        /// </summary>
        public OneDriveItem UploadFile(string parentId, string fileName, byte[] content)
        {
            var endpoint = new StringBuilder(FILEUPLOAD_ENDPOINT)
                                .Replace("{parentId}", parentId)
                                .Replace("{fileName}", fileName);
            var request = InitRequest(endpoint.ToString(), Method.PUT);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.RequestBody,
                Value = content,
                Name = "application/octet-stream"
            });

            return ExecuteRequest<OneDriveItem>(request);
        }

        /// <summary>
        /// Sends one byte range of a session upload. For example, with fileSize 25, a chunk of 10
        /// bytes from 0 gives to = min(9, 24) = 9 and the header bytes 0-9/25. A 5-byte chunk from
        /// 20 gives to = 24, which is the last chunk. A 10-byte chunk from 20 also gives to = 24,
        /// but 24 - 20 + 1 = 5 is not 10, so the call throws.
        /// </summary>
        public OneDriveItem UploadChunk(string url, byte[] content, long from, long fileSize)
        {
            var to = Math.Min(from + content.Length - 1, fileSize - 1);
            if (to - from + 1 != content.Length)
            {
                // The placeholders are filled from the args in order, so {3} is the content length
                // and {0} to {2} form the range.
                throw new OneDriveAPIException("Incorrect content Length:'{3}'.bytes {0}-{1}/{2}", 
                    from.ToString(), to.ToString(), fileSize.ToString(), content.Length.ToString());
            }

            // The upload URL is split into authority and path for RestSharp, and its query string
            // is kept on the request.
            var uri = new Uri(url);
            var baseUrl = uri.GetLeftPart(UriPartial.Authority);
            var resourceUrl = uri.PathAndQuery;

            var contentLength = content.Length.ToString();
            var contentRange = $"bytes {from}-{to}/{fileSize}";

            var request = new RestRequest(resourceUrl, Method.PUT);
            // The length and range headers must agree with the checks above, so that the server
            // places the bytes at the stated offset.
            request.AddHeader("Content-Length", contentLength);
            request.AddHeader("Content-Range", contentRange);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.RequestBody,
                Value = content,
                Name = "application/octet-stream"
            });

            // A new client is made for each chunk. The base address comes from the session URL,
            // and no token is attached.
            var client = new RestClient()
            {
                BaseUrl = new Uri(baseUrl)
            };

            // The status code is logged, and a failed chunk throws.
            var response = client.Execute(request);

            Log.Debug("OneDriveAPI.UploadChunk(). Response. state:'{0}'. method:'{1}'. url:'{2}'. contentLength:'{3}'. contentRange:'{4}' response:'{5}'.",
                response.StatusCode, request.Method, response.ResponseUri, contentLength, contentRange, response.Content);

            // A non-success status throws with the status and the range, so the caller knows which
            // chunk failed.
            if (!response.IsSuccessful)
            {
                throw new OneDriveAPIException("Chunk upload failed. status:'{0}'. bytes:'{1}'. message:'{2}'.",
                    response.StatusCode.ToString(), contentRange, response.ErrorMessage ?? string.Empty);
            }

            // Only the chunk that ends at the last byte parses the reply as the finished item.
            // Earlier successful chunks return null, which separates progress from completion.
            if (fileSize == to + 1)
            {
                return JsonConvert.DeserializeObject<OneDriveItem>(response.Content);
            }

            return null;
        }
    }

    /// <summary>
    /// Exception for OneDrive calls that passes a format message and its string arguments, with an
    /// optional inner exception, on to APIException.
    /// </summary>
    class OneDriveAPIException : APIException
    {
        public OneDriveAPIException(string message, params string[] args) : base(message, args)
        {
        }

        public OneDriveAPIException(Exception innerException, string message, params string[] args) : base(innerException, message, args)
        {
        }
    }
}

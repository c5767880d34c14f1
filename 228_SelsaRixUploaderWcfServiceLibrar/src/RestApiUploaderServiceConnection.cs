/*
 * Handles POST /uploaderService. The body is read as a string, deserialized by JSONSerializaer
 * into an UploadFilesRequest and handed to a new UploaderService, whose UploadFiles result becomes
 * the response. An empty body or a null deserialization result returns false without calling it.
 */
using Nancy;
using Nancy.Extensions;
using SelsaRix.GarmeTia;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    public class RestApiUploaderServiceConnection : NancyModule
    {
        public RestApiUploaderServiceConnection()
        {
            Post<bool>("/uploaderService", val =>
            {
                string data = Request.Body.AsString(); 
                UploadFilesRequest req = ProcessRequest(data);
                if (req == null)
                    return false;
                UploaderService uploaderService = new UploaderService();
                return uploaderService.UploadFiles(req);
            });
        }
        private UploadFilesRequest ProcessRequest(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            var uploadFilesRequest = JSONSerializaer.Deserialize<UploadFilesRequest>(json);
            if (uploadFilesRequest == null)
            {
                return null;
            }
            return uploadFilesRequest;
        }
    }
}

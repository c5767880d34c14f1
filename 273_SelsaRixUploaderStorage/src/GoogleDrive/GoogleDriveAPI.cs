/*
 * Calls the Google Drive v3 REST endpoints to create folders, upload new files, replace the
 * content of existing files, and search the caller's own items that are not trashed. Each method
 * builds a request through InitRequest with the token passed to the base class. It then adds query
 * and body parameters and lets ExecuteRequest deserialize the JSON reply into GoogleDriveFile or
 * GoogleDriveFileList. Metadata bodies come from GoogleDriveFileMetadata.ToString, which leaves
 * out null fields.
 */
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace SelsaRix.UploaderStorage.GoogleDrive
{
    using UploaderStorage.GoogleDrive;

    internal class GoogleDriveAPI : BaseAPI
    {
        private const string BASE_URL = "https://www.googleapis.com";

        private const string FILELIST_ENDPOINT = "/drive/v3/files";
        private const string FILEUPLOAD_ENDPOINT = "/upload/drive/v3/files";
        /// <summary>
        /// Sent as the unencoded fields query value so that responses include every field of the
        /// file resource.
        /// </summary>
        private const string FILDSET = "*";

        public GoogleDriveAPI(string token) : base(BASE_URL, token) { }

        public GoogleDriveFile CreateFolder(string name, string parentId = null)
        {
            var metadata = new GoogleDriveFileMetadata(EGoogleMimeType.GoogleDriveFolder, name, parentId);

            var request = InitRequest(FILELIST_ENDPOINT, Method.POST);
            // The constructor argument says RequestBody, but the initializer then sets Type to a
            // query string. The initializer runs last, so this becomes a fields query parameter.
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "fields",
                Value = FILDSET
            });
            // For a RequestBody parameter, RestSharp uses Name as the content type. The JSON
            // carries the folder mime type, which is what separates this request from a plain file
            // upload.
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.RequestBody,
                Value = metadata.ToString(),
                Name = "application/json"
            });
            return ExecuteRequest<GoogleDriveFile>(request);
        }

        public GoogleDriveFile UploadFile(byte[] content, string fileName, string parentId = null)
        {
            var endpoint = new StringBuilder(FILEUPLOAD_ENDPOINT);
            // No mime type is set here, so the metadata holds only the name and, when one is
            // given, the parent id.
            var metadata = new GoogleDriveFileMetadata(fileName, parentId);
            var request = InitRequest(endpoint.ToString(), Method.POST);
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "uploadType",
                Value = "multipart"
            });
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "fields",
                Value = FILDSET
            });
            // The JSON metadata and the raw bytes below go out in one request, which matches
            // uploadType=multipart.
            request.AddParameter("application/json", metadata.ToString(), "application/json", ParameterType.RequestBody);
            request.AddFile(fileName, content, fileName);

            return ExecuteRequest<GoogleDriveFile>(request);
        }

        public GoogleDriveFile UpdateFile(byte[] content, string fileName, string fileId)
        {
            // The existing file id is added to the upload path. PATCH then targets that file
            // instead of creating a new one.
            var endpoint = new StringBuilder($"{FILEUPLOAD_ENDPOINT}/{fileId}");
            // A null parent leaves Parents null, so ToString drops it and the body carries only
            // the new name.
            var metadata = new GoogleDriveFileMetadata(fileName, null);
            var request = InitRequest(endpoint.ToString(), Method.PATCH);

            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "uploadType",
                Value = "multipart"
            });
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "fields",
                Value = FILDSET
            });
            request.AddParameter("application/json", metadata.ToString(), "application/json", ParameterType.RequestBody);
            request.AddFile(fileName, content, fileName);

            return ExecuteRequest<GoogleDriveFile>(request);
        }

        /// <summary>
        /// Builds a Drive search expression. For example, name a"b, parentId p1 and isFolder true
        /// give: "me" in owners and not trashed and mimeType="&lt;folder type&gt;" and name="a\"b"
        /// and "p1" in parents.
        /// </summary>
        public GoogleDriveFileList GetItems(string name, string parentId = null, bool isFolder = false)
        {
            var query = new StringBuilder("\"me\" in owners and not trashed");
            // isFolder picks = or !=, so the default call returns only items that are not folders.
            query.Append($" and mimeType{( isFolder ? "=" : "!=")}\"{EnumHelper.GetValue(EGoogleMimeType.GoogleDriveFolder)}\"");
            // A null name or parent skips its clause. An empty string still adds a clause that
            // matches an empty name.
            if (name != null)
            {
                query.Append($" and name=\"{EscapeQueryValue(name)}\"");
            }
            if (parentId != null)
            {
                query.Append($" and \"{EscapeQueryValue(parentId)}\" in parents");
            }

            // The q value below is sent as an encoded query string because it holds spaces and
            // quotes, while fields goes unencoded.
            var request = InitRequest(FILELIST_ENDPOINT, Method.GET);

            // see more https://developers.google.com/drive/v3/web/search-parameters
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryString,
                Name = "q",
                Value = query.ToString()
            });
            request.AddParameter(new Parameter(null, null, ParameterType.RequestBody)
            {
                Type = ParameterType.QueryStringWithoutEncode,
                Name = "fields",
                Value = "*"
            });

            return ExecuteRequest<GoogleDriveFileList>(request);
        }

        /// <summary>
        /// Files and folders are told apart only by the mime type clause inside GetItems.
        /// </summary>
        public GoogleDriveFileList GetFiles(string name, string parentId = null)
        {
            return GetItems(name, parentId);
        }

        public GoogleDriveFileList GetFolders(string name, string parentId = null)
        {
            return GetItems(name, parentId, true);
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        /// are not doubled again. For example, a\ becomes a\\ and a"b becomes a\"b.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}

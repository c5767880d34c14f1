namespace SelsaRix.UploaderStorage.BoxCom
{
	using System.Collections.Generic;
	using System.Linq;
	using RestSharp;

	/// <summary>The Box content API: folder listings and folders.</summary>
	public class BoxComAPI : BaseAPI
	{
		private const string BASE_URL = "https://api.box.com/2.0";

		public BoxComAPI(string token) : base(BASE_URL, token) { }

		/// <summary>The items of a folder ("0" is the root); null when the folder is not there.</summary>
		public List<BoxComItem> GetFolderItems(string folderId)
		{
			var request = InitRequest($"/folders/{folderId}/items", Method.GET);
			request.AddQueryParameter("fields", "type,id,name");
			request.AddQueryParameter("limit", "1000");
			return ExecuteRequest<BoxComItemCollection>(request)?.Entries;
		}

		public BoxComItem CreateFolder(string name, string parentFolderId)
		{
			var request = InitRequest("/folders", Method.POST);
			request.AddJsonBody(new { name = name, parent = new { id = parentFolderId } });
			return ExecuteRequest<BoxComItem>(request);
		}
	}

	/// <summary>
	/// The Box upload API: small files in one multipart request, big ones through an upload
	/// session (create, a part each PartSize bytes, commit with the file's SHA-1).
	/// </summary>
	public class BoxComUploadAPI : BaseAPI
	{
		private const string BASE_URL = "https://upload.box.com/api/2.0";

		public BoxComUploadAPI(string token) : base(BASE_URL, token) { }

		public BoxComItem UploadFile(byte[] content, string fileName, string folderId)
		{
			var request = InitUpload("/files/content");
			request.AddParameter("attributes", Newtonsoft.Json.JsonConvert.SerializeObject(new { name = fileName, parent = new { id = folderId } }));
			request.AddFile("file", content, fileName);
			return ExecuteRequest<BoxComItemCollection>(request)?.Entries?.FirstOrDefault();
		}

		public BoxComItem UploadFileVersion(byte[] content, string fileId)
		{
			var request = InitUpload($"/files/{fileId}/content");
			request.AddFile("file", content, "file");
			return ExecuteRequest<BoxComItemCollection>(request)?.Entries?.FirstOrDefault();
		}

		public BoxComSession CreateFileUploadSession(string fileName, string folderId, long fileSize)
		{
			var request = InitRequest("/files/upload_sessions", Method.POST);
			request.AddJsonBody(new { folder_id = folderId, file_size = fileSize, file_name = fileName });
			return ExecuteRequest<BoxComSession>(request);
		}

		public BoxComSession CreateVersionUploadSession(string fileName, string fileId, long fileSize)
		{
			var request = InitRequest($"/files/{fileId}/upload_sessions", Method.POST);
			request.AddJsonBody(new { file_size = fileSize, file_name = fileName });
			return ExecuteRequest<BoxComSession>(request);
		}

		/// <summary>Sends one part: the bytes from <paramref name="offset"/> of a file of <paramref name="fileLength"/> bytes.</summary>
		public BoxComSessionPart UploadSessionChunk(string sessionId, byte[] bytes, long offset, long fileLength)
		{
			var request = InitRequest($"/files/upload_sessions/{sessionId}", Method.PUT);
			request.Parameters.RemoveAll(p => p.Name == "Content-Type");
			using (var sha1 = System.Security.Cryptography.SHA1.Create())
				request.AddHeader("Digest", "sha=" + System.Convert.ToBase64String(sha1.ComputeHash(bytes)));
			request.AddHeader("Content-Range", $"bytes {offset}-{offset + bytes.Length - 1}/{fileLength}");
			request.AddParameter("application/octet-stream", bytes, ParameterType.RequestBody);
			return ExecuteRequest<BoxComSessionPartResponse>(request)?.Part;
		}

		/// <summary>Ends the session; <paramref name="digest"/> is the base64 SHA-1 of the whole file.</summary>
		public BoxComItem CommitFileUploadSession(string sessionId, List<BoxComSessionPart> parts, string digest)
		{
			var request = InitRequest($"/files/upload_sessions/{sessionId}/commit", Method.POST);
			request.AddHeader("Digest", "sha=" + digest);
			request.AddJsonBody(new { parts = parts });
			return ExecuteRequest<BoxComItemCollection>(request)?.Entries?.FirstOrDefault();
		}

		private RestRequest InitUpload(string url)
		{
			var request = InitRequest(url, Method.POST);
			request.Parameters.RemoveAll(p => p.Name == "Content-Type");
			request.AlwaysMultipartFormData = true;
			return request;
		}
	}
}

namespace SelsaRix.UploaderStorage.GoogleDrive
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	/// <summary>A file or folder of the Drive files resource ("kind": "drive#file").</summary>
	public class GoogleDriveFile : GoogleDriveBase
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("mimeType")]
		public string MimeType { get; set; }

		[JsonProperty("parents")]
		public List<string> Parents { get; set; }

		[JsonProperty("webViewLink")]
		public string WebViewLink { get; set; }
	}

	/// <summary>The answer of a files list ("kind": "drive#fileList").</summary>
	public class GoogleDriveFileList : GoogleDriveBase
	{
		[JsonProperty("nextPageToken")]
		public string NextPageToken { get; set; }

		[JsonProperty("files")]
		public List<GoogleDriveFile> Files { get; set; }
	}
}

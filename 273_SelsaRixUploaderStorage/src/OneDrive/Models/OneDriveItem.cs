/*
 * Full drive item model that adds the cTag, file system info and facets to the shared base fields.
 * Folder and File stay null when the JSON omits them, and Size is 0 when it is absent.
 */
namespace SelsaRix.UploaderStorage.OneDrive.Models
{
	using Newtonsoft.Json;

	public class OneDriveItem : OneDriveBaseItem
	{
		[JsonProperty("@odata.context")]
		public string OdataContext { get; set; }

		[JsonProperty("cTag")]
		public string CTag { get; set; }

		[JsonProperty("fileSystemInfo")]
		public OneDriveFileSystemInfo FileSystemInfo { get; set; }

		[JsonProperty("folder")]
		public OneDriveFolder Folder { get; set; }

		[JsonProperty("file")]
		public OneDriveFile File { get; set; }

		[JsonProperty("size")]
		public long Size { get; set; }

		[JsonProperty("specialFolder")]
		public object SpecialFolder { get; set; }
	}
}

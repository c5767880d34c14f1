/*
 * Newtonsoft.Json models for the drive item JSON that OneDriveAPI receives from the Graph drive
 * endpoints. OneDriveBaseItem holds the fields shared by items, and the smaller classes model the
 * nested objects it and OneDriveItem refer to. Any object missing from the JSON stays null, and a
 * missing number or flag keeps its default of 0 or false.
 */
namespace SelsaRix.UploaderStorage.OneDrive.Models
{
	using Newtonsoft.Json;

	/// <summary>
	/// The creation and modification times are kept as the raw strings from the JSON and are not
	/// parsed into dates.
	/// </summary>
	public class OneDriveBaseItem
	{
		/// <summary>
		/// This id is the value that OneDriveAPI methods take as parentId when they list, create or
		/// upload under an item.
		/// </summary>
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("createdBy")]
		public OneDriveIdentitySet CreatedBy { get; set; }

		[JsonProperty("createdDateTime")]
		public string CreatedDateTime { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("eTag")]
		public string ETag { get; set; }

		[JsonProperty("lastModifiedBy")]
		public OneDriveIdentitySet LastModifiedBy { get; set; }

		[JsonProperty("lastModifiedDateTime")]
		public string LastModifiedDateTime { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

        [JsonProperty("parentReference")]
		public OneDriveItemReference ParentReference { get; set; }

		[JsonProperty("webUrl")]
		public string WebUrl { get; set; }
	}

	/// <summary>
	/// Has the same three properties as OneDriveIdentity, and keeps thumbnails as an untyped
	/// object.
	/// </summary>
	public class OneDriveFileSystemInfo
	{
		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("thumbnails")]
		public object Thumbnails { get; set; }
	}

	/// <summary>
	/// ChildCount is read as a long, and View accepts any JSON value because it is typed as object.
	/// </summary>
	public class OneDriveFolder
	{
		[JsonProperty("childCount")]
		public long ChildCount { get; set; }

		[JsonProperty("view")]
		public object View { get; set; }
	}

	public class OneDriveIdentity
	{
		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("thumbnails")]
		public object Thumbnails { get; set; }
	}

	/// <summary>
	/// Each of application, device and user is null when the JSON leaves it out.
	/// </summary>
	public class OneDriveIdentitySet
	{
		[JsonProperty("application")]
		public OneDriveIdentity Application { get; set; }

		[JsonProperty("device")]
		public OneDriveIdentity Device { get; set; }

		[JsonProperty("user")]
		public OneDriveUser User { get; set; }
	}

	/// <summary>
	/// Points to an item's container by drive, id, name and path. SharepointIds accepts any JSON
	/// shape.
	/// </summary>
	public class OneDriveItemReference
	{
		[JsonProperty("driveId")]
		public string DriveId { get; set; }

		[JsonProperty("driveType")]
		public string DriveType { get; set; }

		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("path")]
		public string Path { get; set; }

		[JsonProperty("shareId")]
		public string ShareId { get; set; }

		[JsonProperty("sharepointIds")]
		public object SharepointIds { get; set; }
	}

	/// <summary>
	/// Adds an email address to the identity fields, so the user entry of an identity set can carry
	/// it.
	/// </summary>
	public class OneDriveUser : OneDriveIdentity
    {
        [JsonProperty("email")]
        public string Email { get; set; }
    }

    /// <summary>
    /// ProcessingMetadata reads as false and MimeType as null when the JSON does not include them.
    /// </summary>
    public class OneDriveFile
	{
		[JsonProperty("hashes")]
		public object Hashes { get; set; }

		[JsonProperty("mimeType")]
		public string MimeType { get; set; }

		[JsonProperty("processingMetadata")]
		public bool ProcessingMetadata { get; set; }
	}

}

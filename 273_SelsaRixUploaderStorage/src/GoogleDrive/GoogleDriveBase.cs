/*
 * Base model that holds the kind string read from Drive JSON responses.
 */
namespace SelsaRix.UploaderStorage.GoogleDrive
{
	using Newtonsoft.Json;
	public class GoogleDriveBase
	{
		[JsonProperty("kind")]
		public string Kind { get; set; }
	}
}

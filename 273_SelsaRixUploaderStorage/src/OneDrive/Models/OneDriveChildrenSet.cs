/*
 * Reply of a children listing: the OData context string and the list of items found under value.
 */
namespace SelsaRix.UploaderStorage.OneDrive.Models
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	public class OneDriveChildrenSet
	{
		[JsonProperty("@odata.context")]
		public string OdataContext { get; set; }

		[JsonProperty("value")]
		public List<OneDriveItem> Value { get; set; }
	}

}

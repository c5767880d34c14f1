/*
 * Owner model that adds an ownership-transfer flag, an image string and an OnshapeOwnerType to the
 * shared href, id and name fields.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using Newtonsoft.Json;

    public class OnshapeOwner : OnshapeObject
	{
	    [JsonProperty("acceptOwnershipTransfer")]
	    public bool AcceptOwnershipTransfer { get; set; }

	    [JsonProperty("image")]
	    public string Image { get; set; }

	    [JsonProperty("type")]
	    public OnshapeOwnerType Type { get; set; }
	}
}

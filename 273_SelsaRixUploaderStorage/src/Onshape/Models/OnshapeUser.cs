/*
 * User model that adds an image string and a numeric state to the shared href, id and name fields.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using Newtonsoft.Json;

    public class OnshapeUser : OnshapeObject
    {
        [JsonProperty("image")]
        public string Image { get; set; }

        [JsonProperty("state")]
        public long State { get; set; }
    }
}

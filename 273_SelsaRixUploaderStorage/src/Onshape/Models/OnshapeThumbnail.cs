/*
 * Models a thumbnail as an href, an untyped id and a list of sizes. Each size carries its own
 * href, media type, size label, render mode and view orientation.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

	public class OnshapeThumbnailSize
	{
	    [JsonProperty("href")]
	    public string Href { get; set; }

	    [JsonProperty("mediaType")]
	    public string MediaType { get; set; }

	    /// <summary>
	    /// The JSON key size is read into the property PurpleSize and kept as a string.
	    /// </summary>
	    [JsonProperty("size")]
	    public string PurpleSize { get; set; }

	    [JsonProperty("renderMode")]
	    public string RenderMode { get; set; }

	    [JsonProperty("viewOrientation")]
	    public string ViewOrientation { get; set; }
	}

	public class OnshapeThumbnail
	{
	    [JsonProperty("href")]
	    public string Href { get; set; }

	    /// <summary>
	    /// Typed as object, so the id accepts a null, a string or any other JSON value.
	    /// </summary>
	    [JsonProperty("id")]
	    public object Id { get; set; }

	    [JsonProperty("sizes")]
	    public List<OnshapeThumbnailSize> Sizes { get; set; }
	}
}

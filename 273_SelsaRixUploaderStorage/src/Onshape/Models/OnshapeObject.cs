/*
 * Base model for Onshape resources, holding the href, id and name that documents, elements,
 * owners, users and workspaces all inherit.
 */
namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using Newtonsoft.Json;

	public class OnshapeObject
	{
	    [JsonProperty("href")]
	    public string Href { get; set; }

	    [JsonProperty("id")]
	    public string Id { get; set; }

	    [JsonProperty("name")]
	    public string Name { get; set; }
	}

}

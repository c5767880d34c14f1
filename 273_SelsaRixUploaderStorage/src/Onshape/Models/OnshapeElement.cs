/*
 * Onshape element model plus helpers that turn element and version enum values into the strings
 * used by requests. OnshapeElement extends the shared href, id and name with units, type and
 * version fields. Its EnumHelper is separate from the GoogleDrive one because it lives in a
 * different namespace.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace SelsaRix.UploaderStorage.Onshape.Models
{
    using Newtonsoft.Json;

	/// <summary>
	/// The three unit fields are kept as the raw strings that the service sends.
	/// </summary>
	public class OnshapeElement : OnshapeObject
	{
	    [JsonProperty("angleUnits")]
	    public string AngleUnits { get; set; }

	    [JsonProperty("dataType")]
	    public string DataType { get; set; }

	    /// <summary>
	    /// Read into the EElementType enum, not a string. GetValue below gives back its attribute
	    /// text.
	    /// </summary>
	    [JsonProperty("elementType")]
	    public EElementType ElementType { get; set; }

	    [JsonProperty("filename")]
	    public object Filename { get; set; }

	    [JsonProperty("foreignDataId")]
	    public object ForeignDataId { get; set; }

	    [JsonProperty("lengthUnits")]
	    public string LengthUnits { get; set; }

	    [JsonProperty("massUnits")]
	    public string MassUnits { get; set; }

	    [JsonProperty("microversionId")]
	    public string MicroversionId { get; set; }

	    [JsonProperty("thumbnailInfo")]
	    public object ThumbnailInfo { get; set; }

	    [JsonProperty("thumbnails")]
	    public object Thumbnails { get; set; }

	    [JsonProperty("type")]
	    public string Type { get; set; }

	}

    public static class EnumHelper
    {
        /// <summary>
        /// Unlike the GoogleDrive helper, this returns null rather than the member name when no
        /// EnumMember attribute is present, so callers get null for such values.
        /// </summary>
        public static string GetValue(this EElementType type)
        {
            var attributes = typeof( EElementType )
                    .GetField(type.ToString())
                    .GetCustomAttributes(typeof(EnumMemberAttribute), false)
                as EnumMemberAttribute[];

            if (attributes != null && 0 < attributes.Count())
            {
                return attributes[0].Value;
            }
            return null;
        }

        /// <summary>
        /// Gives the one-letter path segment for a version kind: Version gives v and Microversion
        /// gives m. Workspace and any other value give w.
        /// </summary>
        public static string GetID(this EVersionType wvm)
        {
            switch (wvm)
            {
                case EVersionType.Version:
                    return "v";
                case EVersionType.Microversion:
                    return "m";
                case EVersionType.Workspace:
                default:
                    return "w";
            }
        }
    }

}

/*
 * Builds the JSON metadata that Drive create and upload requests send. The constructors set a
 * name, an optional single parent and, for folders, a mime type. ToString then serializes without
 * null properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelsaRix.UploaderStorage.GoogleDrive
{
    public class GoogleDriveFileMetadata
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("mimeType")]
        public string MimeType { get; set; }

        [JsonProperty("parents")]
        public List<string> Parents { get; set; }

        public GoogleDriveFileMetadata(string name, string parentId = null)
        {
            Name = name;
            // A null parent leaves Parents null, so the key is dropped instead of being sent as an
            // empty list.
            if (parentId != null)
            {
                Parents = new List<string>() { parentId };
            }
        }
        public GoogleDriveFileMetadata(EGoogleMimeType mimeType, string name, string parentId = null) : this(name, parentId)
        {
            MimeType = mimeType.GetValue();
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }
}

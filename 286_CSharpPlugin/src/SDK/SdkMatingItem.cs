/*
 * Value id for one side of a mate, a face plus a glyph index, convertible both ways with
 * Parts.Matings.MatingItem.
 */
using Newtonsoft.Json;

namespace CSharpPlugin.SDK
{
    internal struct SdkMatingItem
    {
        public static SdkMatingItem FromFullId(string fullItemId)
        {
            return JsonConvert.DeserializeObject<SdkMatingItem>(fullItemId);
        }

        public static implicit operator SdkMatingItem(Parts.Matings.MatingItem matingItem)
        {
            // Field mapping: SuperassemblyUID to PartId, ComponentUID to ComponentId, FaceNum to
            // FaceId, FaceGlyphIndex to GlyphId; the operator below reverses it.
            return new SdkMatingItem(new SdkFace(matingItem.SuperassemblyUID, matingItem.ComponentUID, matingItem.FaceNum), matingItem.FaceGlyphIndex);
        }
        
        public static implicit operator Parts.Matings.MatingItem(SdkMatingItem sdkMatingItem)
        {
            return new Parts.Matings.MatingItem
            {
                SuperassemblyUID = sdkMatingItem.SdkFace.PartId,
                ComponentUID = sdkMatingItem.SdkFace.ComponentId,
                FaceNum = sdkMatingItem.SdkFace.FaceId,
                FaceGlyphIndex = sdkMatingItem.GlyphId
            };
        }
        
        public SdkMatingItem(SdkFace face, int glyphId)
        {
            this.SdkFace = face;
            this.GlyphId = glyphId;
        }
        
        public SdkFace SdkFace { get; set; }

        public int GlyphId { get; set; }

        /// <summary>
        /// FullItemId is left out of serialization, so the JSON holds only SdkFace and GlyphId,
        /// which FromFullId reads back.
        /// </summary>
        [JsonIgnore]
        public string FullItemId => JsonConvert.SerializeObject(this);
    }
}

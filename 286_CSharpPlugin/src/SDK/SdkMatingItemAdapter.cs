/*
 * Presents an SdkMatingItem to the SDK as a mating item, handing out its JSON id, glyph index and
 * a cached adapter for its face.
 */
using RT_MBA.Types;
using RT_MBA2.SDK;

namespace CSharpPlugin.SDK
{
    internal class SdkMatingItemAdapter : SdkObjectAdapter, IMBA2_SDK_MatingItem
    {
        public SdkMatingItemAdapter(Document document, SdkMatingItem sdkMatingItem) : base(document, sdkMatingItem, TMBAObjectKind.okMatingItem)
        {
        }

        public SdkMatingItem SdkMatingItem => (SdkMatingItem)AssociatedObject;
        
        public string GetItemId()
        {
            return SdkMatingItem.FullItemId;
        }

        public IMBA2_SDK_Face GetFace()
        {
            // The face struct itself is the cache key, so equal ids yield the same adapter.
            return SdkHelper.GetAdapter<SdkFaceAdapter>(Document, SdkMatingItem.SdkFace);
        }

        public int GetFaceGlyphIndex()
        {
            return SdkMatingItem.GlyphId;
        }
    }
}

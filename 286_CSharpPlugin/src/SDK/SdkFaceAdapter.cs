/*
 * Exposes an SdkFace id to the SDK as a face, resolving its part and component from the Document
 * on each access.
 */
using RT_MBA.Types;
using RT_MBA2.SDK;

namespace CSharpPlugin.SDK
{
    internal class SdkFaceAdapter : SdkObjectAdapter, IMBA2_SDK_Face
    {
        public SdkFaceAdapter(Document document, SdkFace sdkFace) : base(document, sdkFace, TMBAObjectKind.okFace)
        {
        }

        public SdkFace SdkFace => (SdkFace)AssociatedObject;
        
        public PCBLoad.PartDesignData Part => Document.FindPart(SdkFace.PartId);

        public PCBLoad.MBoardComponent Component => Part?.GetComponent(SdkFace.ComponentId);

        /// <summary>
        /// Rebuilds the owning component's id from this face's ids; equal structs map to the same
        /// cached component adapter.
        /// </summary>
        public SdkComponent SdkComponent => new SdkComponent(SdkFace.PartId, SdkFace.ComponentId);

        public int GetFaceId()
        {
            return SdkFace.FaceId;
        }

        public IMBA2_SDK_Component GetComponent()
        {
            return SdkHelper.GetAdapter<SdkComponentAdapter>(Document, SdkComponent);
        }
    }
}

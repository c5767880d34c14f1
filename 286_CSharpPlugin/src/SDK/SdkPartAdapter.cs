/*
 * Presents a PartDesignData to the SDK as a part, mostly forwarding to the part or its Document.
 */
using System.Collections.Generic;
using System.Linq;
using RT_MBA2.SDK;
using RT_MBA.Types;

namespace CSharpPlugin.SDK
{
    internal class SdkPartAdapter : SdkObjectAdapter, IMBA2_SDK_Part
    {
        public SdkPartAdapter(Document document, PCBLoad.PartDesignData partData) : base(document, partData, TMBAObjectKind.okPart)
        {
        }

        public PCBLoad.PartDesignData Part => (PCBLoad.PartDesignData)AssociatedObject;
        
        public IMBA2_SDK_ArrayList GetComponents()
        {
            // Component id 0 comes first and stands for the board itself, then one entry per
            // element of Part.Components in order, so a part with two components yields three
            // entries.
            List<SdkComponent> sdkComponents = new List<SdkComponent>(new []
            {
                new SdkComponent(Part.InternalUID, 0)
            }.Concat(Part.Components.Select(x => new SdkComponent(Part.InternalUID, x.InternalUID))));

            return new SdkArrayList<SdkComponent>(Document, sdkComponents); 
        }

        public int GetPartId()
        {
            return Part.InternalUID;
        }

        public TMBAPartType GetPartType()
        {
            return Part.GetPartType();
        }

        public string GetDesignFileName()
        {
            return Part.DesignFileName;
        }

        public string GetDocumentPath()
        {
            return Part.GetDocumentPath();
        }

        public string GetParentDocumentPath()
        {
            return Part.GetParentDocumentPath();
        }

        public TMBAMat4 GetTransform()
        {
            // The part's placement matrix, looked up by InternalUID, is copied element by element
            // into the SDK type, M11 to M00 and so on.
            return Document.GetPartPlacement(Part.InternalUID).ToSdkMat4();
        }
        
        public string GetName()
        {
            return Part.GetName();
        }
    }
}

using System.Collections.Generic;
using Basic;
using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The component's pads in the PDF's table of contents, and whether a top component reaches
    /// the bottom through its pads (the components' TOC and layer check call them and no file of
    /// the first commit held them): written as ProduceTOCNetPins lists a net's pins, under the
    /// component's node with the pad key header.
    /// </summary>
    internal partial class PCBJobHandler
    {
        /// <summary>The component's pads (when pins are marked) in the printing area, each named "designator-pad".</summary>
        private void ProduceTOCPads(RT_Workspace.IDocument aDocument, IPCB_Component aComponent, RT_Outputs.ITOCNode aComponentNode, int aPrintOutIndex)
        {
            if (!fPublishSettings.MarkPins)
                return;
            string designator = aComponent.GetState_Name()?.GetState_Text() ?? string.Empty;
            foreach (IPCB_Pad pad in ComponentPads(aComponent))
            {
                TCoordRect boundingRect = pad.BoundingRectangle();
                if (!InPrintingArea(boundingRect))
                    continue;
                string key = designator + "-" + pad.GetState_Name();
                PCBTOCObject.Create(aComponentNode, key, boundingRect, aDocument, aPrintOutIndex, Pages, fPublishSettings.ZoomLevel,
                                    boundingRect, FormatKey(CPCBKeyHeaderPad + key), false);
            }
        }

        /// <summary>A pad on the bottom layer or through all layers; the answer kept per component for the job.</summary>
        private static bool ComponentHasBottomLayerPads(IPCB_Component aComponent, Dictionary<IPCB_Component, bool> aCache)
        {
            if (aCache.TryGetValue(aComponent, out bool result))
                return result;
            result = false;
            foreach (IPCB_Pad pad in ComponentPads(aComponent))
            {
                TV6_Layer layer = pad.GetState_Layer();
                if (layer == TV6_Layer.eBottomLayer || layer == TV6_Layer.eMultiLayer)
                {
                    result = true;
                    break;
                }
            }
            aCache[aComponent] = result;
            return result;
        }

        private static List<IPCB_Pad> ComponentPads(IPCB_Component aComponent)
        {
            var pads = new List<IPCB_Pad>();
            IPCB_GroupIterator iterator = aComponent.GroupIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.ePadObject));
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive is IPCB_Pad pad)
                        pads.Add(pad);
                }
            }
            finally
            {
                aComponent.GroupIterator_Destroy(ref iterator);
            }
            return pads;
        }
    }
}

/*
 * Turns a route obstruct's outline into a copper keepout region and adds it under the owner
 * primitive. The layer is chosen first. The region then gets that layer, its kind and the keepout
 * flag, and its outline is copied in from PolySegmentArray one segment at a time.
 */
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Expedition
{
    public static partial class MEGraphic
    {
        public partial class TMEObstruct
        {
            /// <summary>
            /// A closed route obstruct becomes one keepout region of its outline, on the layer the
            /// open ones are drawn on (layer 0: the designator graphics layer).
            /// </summary>
            private void ImportRouteObstructAsKeepout(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs)
            {
                PCB.V7_Layer lV7Layer;
                if (fLayerId == 0)
                    lV7Layer = Common.Utils.V7LayerHelper.ToV7(RT_PCB.TLayerPartition.eDesignatorGraphicsPartition);
                else
                {
                    // Any other id is read as a conductive layer, and when it maps to no partition
                    // the obstruct is dropped and nothing is added.
                    lV7Layer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
                    if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                        return;
                }

                RT_PCB.IPCB_Region lRegion = PcbTranslateUtils.BuildADRegion();
                lRegion.SetState_V7Layer(lV7Layer.ToTV7());
                lRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                lRegion.SetState_IsKeepout(true);
                // A region that is not also a region shape gets no outline and is never added to
                // the owner.
                if (lRegion is RT_PCB.IPCB_RegionShape lRegionShape)
                {
                    RT_PCB.TPolySegment[] contour = PolySegmentArray;
                    lRegionShape.SetState_ShapeSegmentCount(contour.Length);
                    for (int i = 0; i < contour.Length; i++)
                        lRegionShape.SetState_ShapeSegment(i, contour[i]);
                    // This runs only after all segments are set, so the contour is built from the
                    // full outline.
                    lRegionShape.UpdateContourFromShape(true);
                    AddToOwner(owner, lRegion);
                }
            }
        }
    }
}

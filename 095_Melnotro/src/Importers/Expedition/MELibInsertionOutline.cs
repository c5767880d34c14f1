/*
 * Converts an insertion outline, a library graphic that also stores a height, into board
 * primitives on the top or bottom insertion layer. A closed path becomes one copper-kind region
 * and an open path becomes its individual segments. The region is built by copying the path's poly
 * segments and then appending the first vertex again as a plain line, the same closing step the
 * base class uses for component bodies.
 */
using Melnotro.Importers.Common.Utils;
using DXP;
using RT_PCB;
using System;
using String = System.String;

namespace Melnotro.Importers.Expedition
{
    public static class MELibInsertionOutline
    {
        public class TMELibInsertionOutline : MELibGraphic.TMELibGraphic
        {	
            private int fHeight;

            public TMELibInsertionOutline()
			{
                fHeight = 0;
            }
	
	        /// <summary>
	        /// Takes no arguments, so Translate() called on a variable typed TMELibInsertionOutline
	        /// binds here rather than to the base Translate(bool) with its default. Through a
	        /// TMELibGraphic reference, the base method is chosen instead.
	        /// </summary>
	        public IPCB_Primitive[] Translate()
            {
                
                IPCB_Primitive[] aRegionArr = null;
                Array.Resize(ref aRegionArr, 0);

                PCB.V7_Layer objLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(
                    Layer, Attributes);
                // Only the top copper layer maps to the top insertion layer. Every other result
                // goes to the bottom one, so the NoLayer check below rejects only when
                // BottomInsertionADLayer itself returns NoLayer.
                if (objLayer.ID == PCB.V7_Layer.TopLayer().ID)
                {
                    objLayer = MELibGlobals.Gv_MappableUserLayerDefs.TopInsertionADLayer();
                }
                else
                {
                    objLayer = MELibGlobals.Gv_MappableUserLayerDefs.BottomInsertionADLayer();
                }

                if ((this.Path != null) && (objLayer.ID != PCB.V7_Layer.NoLayer().ID))
                {
                    if (this.Path.IsPathClosed)
                    {
                        // Make the graphic a Region
                        IPCB_Region? lRegion =
                            CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                                TObjectId.eRegionObject) as IPCB_Region;
                        if (lRegion == null)
                        {
                            return aRegionArr;

                        }

                        IPCB_RegionShape? lRegionShape =
                            lRegion as IPCB_RegionShape;
                        if (lRegionShape == null)
                        {
                            return aRegionArr;

                        }
                        // The region kind is set to copper before the shape is filled in.
                        lRegion.SetState_Kind(TRegionKind.eRegionKind_Copper);

                        // Copy the path segments to the shape
                        TPolySegment[] pPolySegment = this.Path.PolySegmentArray();
                        // One extra slot holds the closing copy of the first vertex. For example,
                        // 3 path segments give a count of 4.
                        lRegionShape.SetState_ShapeSegmentCount(pPolySegment.Length + 1);
                        for (int i = 0; i <= pPolySegment.Length - 1; i++)
                        {
                            lRegionShape.SetState_ShapeSegment(i, pPolySegment[i]);
                        }

                        // Copy the first vertex to the end, because the shape checks for closed paths
                        TPolySegment lFirstpSegment = lRegionShape.GetState_ShapeSegment(0);
                        lFirstpSegment.Kind = TPolySegmentType.eSegmentLine;
                        lFirstpSegment.cx = 0;
                        lFirstpSegment.cy = 0;
                        lFirstpSegment.Radius = 0;
                        lFirstpSegment.Angle1 = 0;
                        lFirstpSegment.Angle2 = 0;
                        lRegionShape.SetState_ShapeSegment(
                            lRegionShape.GetState_ShapeSegmentCount() - 1,
                            lFirstpSegment);

                        lRegionShape.UpdateContourFromShape(true);

                        // The layer is assigned after the contour is rebuilt from the shape.
                        lRegion.SetState_V7Layer(objLayer.ToTV7());

                        Array.Resize(ref aRegionArr, 1);
                        aRegionArr[0] = lRegion;
                    }
                    else
                    {
                        // Not Closed
                        aRegionArr = this.Path.PathADSegmentList(false);
                        for (var i = 0; i <= aRegionArr.Length - 1; i++)
                        {
                            aRegionArr[i].SetState_V7Layer(objLayer.ToTV7());
                        }
                    }

                    return aRegionArr;
                }

                return aRegionArr;
            }

            //setter
            public int Height   
            {
                get { return fHeight; }
                set { fHeight = value; }
            }
	
        }
            
    }
}

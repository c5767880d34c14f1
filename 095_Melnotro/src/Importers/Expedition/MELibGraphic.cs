/*
 * Holds one library graphic: a path, a layer code, an attribute value and optional hole paths,
 * plus net, hatch and keepout settings. It converts these into board primitives. Translate(bool)
 * makes either a single region with holes cut out or loose segments on the mapped layer. The other
 * Translate turns a closed outline into a 3D component body with height and standoff, reporting
 * through hasBody whether it did. Both return an empty, non-null array when the path is missing or
 * the layer maps to no layer. The second also returns one when the object factory gives nothing
 * usable.
 */
using Melnotro.Importers.Common.Utils;
using RT_Importer;
using RT_PCB;
using System;
using System.Collections.Generic;
using static Melnotro.Importers.Expedition.MELibUtils;

namespace Melnotro.Importers.Expedition
{
    public static partial class MELibGraphic
    {
        // Arcs are subdivided to match AD part arcs
        public const sbyte cArcDivider = 64;
        public const Int16 cMinArc = 1000; // 1000 nm = 0.001 mm = 0.04 mil 

        public partial class TMELibGraphic : MELibBaseObj.TMELibBaseObj
        {
            /// <summary>
            /// Passed together with the layer code to ConvertMEGraphicLayerToADLayer to choose the
            /// board layer.
            /// </summary>
            private int fMEAttributes;

            private Path.TPath fMEPath;
            private MELibUtils.TMECellGraphicLayer fMELayer;
            private String fMENetName;
            private int fMEHatchWidth;
            private int fMEHatchSpacing;
            private bool fIsKeepout;
            /// <summary>
            /// Hole contours, used only by the region branch of Translate(bool).
            /// </summary>
            private List<Path.TPath> fHoles;

            public TMELibGraphic()
            {
                fMEAttributes = 0;
                fMEPath = null;
                fMELayer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;
                fMENetName = "";
                fMEHatchWidth = 0;
                fMEHatchSpacing = 0;
                fIsKeepout = false;
                fHoles = new List<Path.TPath>();
            }

            /// <summary>
            /// Delegates to the path, so it throws a NullReferenceException if Path was never set.
            /// </summary>
            public TCoordLine BoundRect()
            {
                return fMEPath.BoundRect();
            }

            /// <summary>
            /// Chooses between one region and separate segments, based on fill, holes, closure and
            /// layer.
            /// </summary>
            public
                IPCB_Primitive[] Translate(bool enhanceArcs = false)
            {
                IPCB_Primitive[] aPCBObjectArr = null;
                // Resizing null to length 0 yields an empty array, so early exits return a
                // non-null result.
                Array.Resize(ref aPCBObjectArr, 0);

                PCB.V7_Layer objLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(
                    fMELayer, fMEAttributes);

                if ((fMEPath != null) && (objLayer.ID != PCB.V7_Layer.NoLayer().ID))
                {
                    // A region is considered only when the path is filled or has holes.
                    if (fMEPath.IsPathFilled || 
                        (fHoles.Count > 0))
                    {
                        // A region also requires a closed path. Placement outlines never become
                        // regions and fall through to segments even when filled.
                        if (fMEPath.IsPathClosed &&
                            fMELayer != MELibUtils.TMECellGraphicLayer.eMELayerPlacementOutline)
                        {
                            Array.Resize(ref aPCBObjectArr, 1);
                            aPCBObjectArr[0] = CreateRegionFromPath(fMEPath, objLayer, enhanceArcs);
                            // Holes are cut only when the created region is an IPCB_Region2.
                            // Otherwise the region is returned without them.
                            if (aPCBObjectArr[0] is IPCB_Region2 lRegion)
                            {
                                int lCount = fHoles.Count;
                                for (int i = 0; i < lCount; i++)
                                {
                                    IPCB_Region lHole = 
                                        CreateRegionFromPath(fHoles[i], objLayer, enhanceArcs);
                                    // Each hole is built as its own region on the same layer, and
                                    // only its main contour is added.
                                    lRegion.AddHoleContour(lHole.GetMainContour());
                                }
                            }

                            return aPCBObjectArr;
                        }
                    }

                    // Not Filled or Not Closed
                    aPCBObjectArr = fMEPath.PathADSegmentList(false);
                    for (int i = 0; i <= aPCBObjectArr.Length - 1; i++)
                    {
                        aPCBObjectArr[i].SetState_V7Layer(objLayer.ToTV7());
                    }

                    return aPCBObjectArr;
                }

                return aPCBObjectArr;
            }

            /// <summary>
            /// Builds a 3D body from a closed outline. Open outlines give plain segments on the
            /// body layer, and hasBody stays false for them and for every early return.
            /// </summary>
            public
                IPCB_Primitive[] Translate( int aPartHeight, int aPartUndersideSpace, ref bool hasBody)
            {
                IPCB_Primitive[] aRegionArr = null;
                Array.Resize(ref aRegionArr, 0);

                hasBody = false;
                PCB.V7_Layer objLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(
                    Layer, Attributes);
                // Top assembly, top placement outline and top overlay go to the top body layer.
                // Every other result goes to the bottom body layer, including NoLayer.
                if ((objLayer.ID == MELibGlobals.Gv_MappableUserLayerDefs.
                            TopAssemblyADLayer().ID) ||
                        (objLayer.ID == MELibGlobals.Gv_MappableUserLayerDefs.
                            TopPlacementOutlineADLayer().ID) ||
                        (objLayer.ToTV6() == TV6_Layer.eTopOverlay))
                {
                    objLayer = MELibGlobals.Gv_MappableUserLayerDefs.Top3DBodyLayer();
                }
                else
                {
                    objLayer = MELibGlobals.Gv_MappableUserLayerDefs.Bottom3DBodyLayer();
                }

                if ((Path != null) && (objLayer.ID != PCB.V7_Layer.NoLayer().ID))
                {    
                    bool aClosed = Path.IsPathClosed;

                    if (aClosed == false)
                    {
                        // A path not flagged closed still counts as closed when its PathType
                        // ordinal lies between 0 and 7 inclusive.
                        aClosed = ((int)Path.PathType >= 0) && ((int)Path.PathType <= 7);
                    }

                    if (aClosed == true)
                    {
                        // Make the graphic an ComponentBody
                        IPCB_ComponentBody? lComponentBody =
                            CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                                TObjectId.eComponentBodyObject)
                                as IPCB_ComponentBody;
                        if (lComponentBody == null)
                        {
                            return aRegionArr;

                        }

                        IPCB_RegionShape? lRegionShape =
                            lComponentBody as IPCB_RegionShape;
                        if (lRegionShape == null)
                        {
                            return aRegionArr;

                        }

                        // Copy the path segments to the shape
                        TPolySegment[] pPolySegment = this.Path.PolySegmentArray();
                        // One extra slot is reserved for the closing entry. For example, 4 path
                        // segments give a count of 5, with slot 4 filled below.
                        lRegionShape.SetState_ShapeSegmentCount(pPolySegment.Length + 1);
                        for (int i = 0; i <= pPolySegment.Length - 1; i++)
                        {
                            lRegionShape.SetState_ShapeSegment(i, pPolySegment[i]);
                        }

                        // Copy the first vertex to the end, because the shape checks for closed paths
                        TPolySegment lFirstpSegment = lRegionShape.GetState_ShapeSegment(0);
                        // The copy becomes a plain line with its arc fields zeroed, so the last
                        // entry is just the start vertex.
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

                        lComponentBody.SetState_V7Layer(objLayer.ToTV7());
                        // A value of int.MinValue + 1 leaves the body's height untouched. Any
                        // other value is converted with MECoordToAD.
                        if (aPartHeight != int.MinValue + 1)
                        {
                            lComponentBody.SetOverallHeight(TranslateUtils.MECoordToAD(aPartHeight));
                        }
                        // A zero height, whether never set or set to zero, falls back to a fixed
                        // 10000.
                        if (lComponentBody.GetOverallHeight() == 0)
                        {
                            lComponentBody.SetOverallHeight(10000);
                        }

                        // The standoff uses the same int.MinValue + 1 check as the height.
                        if (aPartUndersideSpace != int.MinValue + 1)
                        {
                            lComponentBody.SetStandoffHeight(TranslateUtils.MECoordToAD(aPartUndersideSpace));
                        }
                        Array.Resize(ref aRegionArr, 1);
                        aRegionArr[0] = lComponentBody;

                        hasBody = true;
                    }
                    else
                    {
                        // Not Closed
                        aRegionArr = this.Path.PathADSegmentList(false);
                        for (int i = 0; i <= aRegionArr.Length - 1; i++)
                        {
                            aRegionArr[i].SetState_V7Layer(objLayer.ToTV7());
                        }

                    }

                    return aRegionArr;

                }

                return aRegionArr;

            }

            /// <summary>
            /// Holes added here matter only to Translate(bool), and only when it produces a region.
            /// </summary>
            public void AddHole(Path.TPath hole)
            {
                fHoles.Add(hole);
            }

            //Spatial details
            //setter
            public int Attributes  
            {
                get { return fMEAttributes; } set { fMEAttributes = value; }
            }

            //setter
            public Path.TPath Path            
            {
                get { return fMEPath; }
                set { fMEPath = value; }
            }
            
            //setter
            public MELibUtils.TMECellGraphicLayer Layer
            {
                get { return fMELayer; }
                set { fMELayer = value; }
            }

            //setter
            public String NetName      
            {
                get { return fMENetName; }
                set { fMENetName = value; }
            }
            
            //setter
            public int HatchWidth            
            {
                get { return fMEHatchWidth; }
                set { fMEHatchWidth = value; }
            }
            
            //setter
            public int HatchSpacing
            {
                get { return fMEHatchSpacing; }
                set { fMEHatchSpacing = value; }
            }
            
            //setter
            public bool IsKeepout
            {
                get { return fIsKeepout; }
                set { fIsKeepout = value; }
            }

            /// <summary>
            /// Returns the list itself, not a copy, so callers that change it change this graphic's
            /// holes.
            /// </summary>
            public List<Path.TPath> Holes
            {
                get { return fHoles; }
            }
        }
    }
}

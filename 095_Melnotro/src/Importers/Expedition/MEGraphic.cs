/*
 * Turns graphic items read from an Expedition design into PCB objects: regions, tracks and arcs,
 * component bodies, board outlines, cutouts and keepouts, confinement rooms and height rules.
 * TMEGraphic holds a path, a layer id, a side and a name. Each subclass overrides ImportToAD to
 * choose a target layer and an object kind. Every created object is handed to AddToOwner, which
 * attaches it to the board or component passed in as owner. The layer a graphic lands on often
 * depends on the order its properties were set, because setting Attribute can call SetSide, and
 * several subclasses overwrite fLayerId inside SetSide.
 */
using System;
using System.Linq;
using System.Text;

using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Expedition
{
    public static partial class MEGraphic
    {
        public enum TMESide
        {
            eTopSide,
            eBottomSide
        }

        /// <summary>
        /// TMEObstruct.SetAttribute maps the values 0 to 7 onto the first eight members in
        /// declaration order; this code never assigns eMEOwnTraceVia, eMEOwnVia, MEPad or
        /// eMETunning.
        /// </summary>
        public enum TMEObstrcutType
        {
            eMERouteTrace, eMERouteTraceVia, eMERouteVia,
            eMEPlane, eMETestPoint, eMEAll, eMEMetalizationArea, eMEOwnTrace,
            eMEOwnTraceVia, eMEOwnVia, MEPad, eMETunning
        }
        /// <summary>
        /// Bit 0 of an attribute selects the side: clear means top and set means bottom.
        /// </summary>
        const sbyte cSideMask = 0x01;
        /// <summary>
        /// The low three bits of an attribute give the obstruct kind, so the masked value always
        /// falls in the range 0 to 7.
        /// </summary>
        const sbyte cObstructTypeMask = 0x07;

        /// <summary>
        /// Attaches p only when owner is a board or a component; for any other owner kind, p is
        /// silently not added.
        /// </summary>
        private static void AddToOwner(RT_PCB.IPCB_Primitive owner, RT_PCB.IPCB_Primitive p)
        {
            if (owner is RT_PCB.IPCB_Board)
                (owner as RT_PCB.IPCB_Board).AddPCBObject(p);
            else if (owner is RT_PCB.IPCB_Component)
                (owner as RT_PCB.IPCB_Component).AddPCBObject(p);
        }

        /// <summary>
        /// Base graphic. fPath stays null until the Path property is set, and ImportToAD and MinXY
        /// read fPath straight away, so a path must be assigned before either is called.
        /// </summary>
        public class TMEGraphic
        {
            protected string fName;
            protected int fLayerId;
            protected Path.TPath fPath;
            private int fAttribute;
            private int fGroup;
            protected TMESide fSide;

            /// <summary>
            /// Derives the side from bit 0 through the virtual SetSide, so subclasses that override
            /// SetSide also get a new fLayerId here. For example, attribute 3 gives 3 &amp; 1 = 1,
            /// which means bottom; on a TMESilkscreen that sets fLayerId to 136 and overwrites any
            /// LayerId set earlier.
            /// </summary>
            protected virtual void SetAttribute(int attribute){
            
                if ((attribute & cSideMask) == 0x00)
                    SetSide(TMESide.eTopSide);
                else
                    SetSide(TMESide.eBottomSide);
            }

            /// <summary>
            /// Virtual so that TMEPlacementOutline can send the LayerId setter into a different
            /// field.
            /// </summary>
            protected virtual void SetLayerId(int layer)
            {
                fLayerId = layer;
            }

            protected RT_PCB.IPCB_Primitive[] GetADPathSegments()
            {
                return fPath.PathADSegmentList(false);
            }

            protected RT_PCB.IPCB_Primitive[] GetADConturSegments() 
            { 
                return fPath.ConturADSegmentList(false); 
            }

            protected RT_PCB.TPolySegment[] GetPolySegmentArray()
            { 
                return fPath.PolySegmentArray() ; 
            }

            /// <summary>
            /// Builds a copper region from the path's poly-segments on the mapped non-signal layer.
            /// If that layer maps to no layer, nothing is created.
            /// </summary>
            private void ImportGraphicAsRegion(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, int unionIndex)
            {
                RT_PCB.IPCB_Region lRegion;
                RT_PCB.IPCB_RegionShape lRegionShape;
                RT_PCB.TPolySegment[] NewContour;

                //  create an ad rgeion
                lRegion = PcbTranslateUtils.BuildADRegion();
                lRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                // The side picks the top or bottom variant of the mapped layer. Unlike the
                // primitive path, a layer id of 0 gets no special handling here.
                lRegion.SetState_V7Layer(layerDefs.GetADLayerFromNonSignalLayer(fLayerId, fSide == TMESide.eTopSide).ToTV7());
                if (lRegion.GetState_V7Layer().ToLayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                lRegionShape = lRegion as RT_PCB.IPCB_RegionShape;
                if (lRegionShape != null)
                {
                    // Reading the PolySegmentArray property asks fPath for a new array each time,
                    // so the array is read once and then copied segment by segment.
                    NewContour = PolySegmentArray;
                    lRegionShape.SetState_ShapeSegmentCount(NewContour.Length);
                    for (int i = 0; i <= NewContour.Length - 1; i++)
                        lRegionShape.SetState_ShapeSegment(i, NewContour[i]);

                    lRegionShape.UpdateContourFromShape(/* Copy from shape: */ true);
                    // The union index is set only after the contour is built; the region is added
                    // only if the cast to a region shape succeeds.
                    lRegion.SetState_UnionIndex(unionIndex);
                    AddToOwner(owner, lRegion);
                }
            }

            /// <summary>
            /// Imports an open or unfilled path as separate primitives, all placed on one layer
            /// chosen once before the loop.
            /// </summary>
            private void ImportGraphicAsPrimitives(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, int unionIndex)
            {
                RT_PCB.IPCB_Primitive p;
                RT_PCB.IPCB_Primitive[] PrimitiveSegments;
                PCB.V7_Layer lV7Layer;

                // Layer id 0 goes to the designator graphics partition rather than through the
                // layer map.
                if (fLayerId == 0)
                    lV7Layer = V7LayerHelper.ToV7(RT_PCB.TLayerPartition.eDesignatorGraphicsPartition);
                else
                    lV7Layer = layerDefs.GetADLayerFromNonSignalLayer(fLayerId, fSide == TMESide.eTopSide);
                if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                PrimitiveSegments = GetADPathSegments();
                for (int i = 0; i <= PrimitiveSegments.Length - 1; i++)
                {
                    p = PrimitiveSegments[i];
                    // The layer is set on each segment before the check below. A segment is
                    // skipped only if its stored layer reads back as no layer.
                    p.SetState_V7Layer(lV7Layer.ToTV7());
                    p.SetState_UnionIndex(unionIndex);

                    // Don't import primitives that will be discarded by overlay deletion
                    if (p.GetState_V7Layer().ToLayerPartition() != RT_PCB.TLayerPartition.eNoLayer)
                        AddToOwner(owner, p);
                }
            }

            /// <summary>
            /// fLayerId 0 is the default, so a graphic whose layer is never set takes the layer-0
            /// branches in the import methods.
            /// </summary>
            public TMEGraphic()
            {
                fLayerId = 0; // A board outline shows as a xyObjectType.otNULL
                fPath = null;
                fAttribute = 0;
                fGroup = 0;
                fName = "";
            }

            /// <summary>
            /// Closed and filled paths become one copper region. Every other path becomes
            /// individual primitives. cesDefs is not used here.
            /// </summary>
            public virtual void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex)
            {

                if (fPath.IsPathClosed && fPath.IsPathFilled)
                {
                    ImportGraphicAsRegion(owner, layerDefs, unionIndex);
                    return;
                }

                ImportGraphicAsPrimitives(owner, layerDefs, unionIndex);
            }

            /// <summary>
            /// Builds a 3D component body from the outline and returns true only when the body was
            /// added to owner. partHeight and partUndersideSpace are in Expedition coordinates and
            /// are converted with MECoordToAD.
            /// </summary>
            public Boolean ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex, int partHeight, int partUndersideSpace)
            {
                RT_PCB.TPolySegment[] NewContour;
                RT_PCB.IPCB_ComponentBody lBody;
                Boolean lImported = false;

                // A path qualifies if it is closed, or if its PathType value is 7 or less;
                // otherwise no body is built and false is returned.
                if (fPath.IsPathClosed || (int)this.Path.PathType <= 7) // open PWAs are converted to components additionaly in DXE export as Open PWA
                {

                    lBody = PcbTranslateUtils.BuildADComponentBody();
                    // -2147483647 is the value for no stored height. With no height, or a
                    // converted height of 0, the body falls back to 10000 on the next lines.
                    if (partHeight != -2147483647) // -2147483_647 Means no height is stored.
                        lBody.SetOverallHeight(TranslateUtils.MECoordToAD(partHeight));
                    if (lBody.GetOverallHeight() == 0)
                        lBody.SetOverallHeight(10000);
                    // The standoff is set only when an underside space is given; otherwise the
                    // body keeps whatever standoff BuildADComponentBody gave it.
                    if (partUndersideSpace != -2147483647)
                        lBody.SetStandoffHeight(TranslateUtils.MECoordToAD(partUndersideSpace));
                    // fSide chooses both the projection side and the 3D body layer. If that layer
                    // does not exist, the method returns false before any geometry is copied.
                    if (this.fSide == TMESide.eTopSide)
                    {
                        lBody.SetBodyProjection(RT_PCB.TBoardSide.eBoardSide_Top);
                        lBody.SetState_V7Layer(layerDefs.Top3DBodyLayer().ToTV7());
                    }
                    else
                    {
                        lBody.SetBodyProjection(RT_PCB.TBoardSide.eBoardSide_Bottom);
                        lBody.SetState_V7Layer(layerDefs.Bottom3DBodyLayer().ToTV7());
                    }
                    if (lBody.GetState_V7Layer().ToLayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                        return lImported;

                    RT_PCB.IPCB_RegionShape lBodyShape = lBody as RT_PCB.IPCB_RegionShape;
                    if (lBodyShape != null)
                    {
                        // The contour is copied with exactly one entry per poly-segment, with no
                        // extra closing entry, just as in the region import.
                        NewContour = PolySegmentArray;
                        lBodyShape.SetState_ShapeSegmentCount(NewContour.Length);
                        for (int i = 0; i <= NewContour.Length - 1; i++)
                            lBodyShape.SetState_ShapeSegment(i, NewContour[i]);

                        /* This will update the Region contour from the coordinates and arcs in the
                         * Body_Shape. The 'parameter' indicates that copy should happen from the Body
                         * Shape and not to the shape. */
                        lBodyShape.UpdateContourFromShape(/* Copy from shape: */ true);

                        lBody.SetState_UnionIndex(unionIndex);
                        AddToOwner(owner, lBody);
                        // True is set only on this path; a failed cast to a region shape leaves
                        // the result false.
                        lImported = true;
                    }
                }

                return lImported;
            }

            /// <summary>
            /// Subclasses that place graphics on fixed side-dependent layers override this to set
            /// fLayerId as well.
            /// </summary>
            public virtual void SetSide(TMESide side)
            {
                fSide = side;
            }

            /// <summary>
            /// Passes the caller's running minimum X and Y to the path, so a caller can gather the
            /// lowest coordinates over many graphics.
            /// </summary>
            public void MinXY(ref int minX, ref int minY)
            {
                fPath.MinXY(ref minX, ref minY);
            }

            public string Name { get => fName; set => fName = value; }
            /// <summary>
            /// Writes go through the virtual SetLayerId, so on TMEPlacementOutline this setter
            /// stores the underside space and leaves fLayerId unchanged.
            /// </summary>
            public int LayerId { get => fLayerId; set { SetLayerId(value); } }
            public Path.TPath Path { get => fPath; set => fPath = value; }
            /// <summary>
            /// The getter returns fAttribute, but the setter only calls SetAttribute, which does
            /// not store into fAttribute, so reading Attribute returns the value from the
            /// constructor.
            /// </summary>
            public int Attribute { get => fAttribute; set { SetAttribute(value); } }
            public int Group { get => fGroup; set => fGroup = value; }
            public RT_PCB.IPCB_Primitive[] ADPathSegments => GetADPathSegments();
            public RT_PCB.TPolySegment[] PolySegmentArray => GetPolySegmentArray();
        }

        /// <summary>
        /// Drill graphic placed on layer id 147, which is then mapped like any other non-signal
        /// layer.
        /// </summary>
        public class TMEDrillGraphic : TMEGraphic
        {
            public TMEDrillGraphic()
            {
                fLayerId = 147;
            }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0) 
            {
                // fLayerId is set again just before importing, so a LayerId or side assigned after
                // construction cannot move a drill graphic.
                fLayerId = 147;
                base.ImportToAD(owner, layerDefs, cesDefs, unionIndex);     
            }
        }

        public class TMEAssembly : TMEGraphic
        {
            public TMEAssembly() : base() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                base.ImportToAD(owner, layerDefs, cesDefs, unionIndex);
            }

            /// <summary>
            /// Assembly graphics use fLayerId 125 on top and 126 on bottom. Setting LayerId after
            /// the side, or the side after LayerId, decides which value wins.
            /// </summary>
            public override void SetSide(TMESide side)
            {
                base.SetSide(side);
                if (side == TMESide.eTopSide)
                    fLayerId = 125;
                else
                    fLayerId = 126;
            }
        }

        public class TMEBoardOutline : TMEGraphic
        {
            public TMEBoardOutline() : base() { }
            /// <summary>
            /// Writes the path as the board outline. The call returns early, with no effect, unless
            /// owner is a board.
            /// </summary>
            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {

                RT_PCB.IPCB_Board boardTarget;
                RT_PCB.IPCB_BoardOutline boardOutline;
                RT_PCB.TPolySegment NewSegment;
                RT_PCB.TPolySegment[] NewContour;

                int i, j, count;

                if (owner is RT_PCB.IPCB_Component)
                    return;

                boardTarget = owner as RT_PCB.IPCB_Board;
                if (boardTarget == null)
                    return;

                // An existing outline is reused only if it is non-null, has a non-zero object
                // address and reports the board outline object id; otherwise a new one is created.
                boardOutline = boardTarget.GetState_BoardOutline();
                if (boardOutline == null || boardOutline.I_ObjectAddress() == IntPtr.Zero || boardOutline.GetState_ObjectID() != RT_PCB.TObjectId.eBoardOutlineObject)
                    boardOutline = boardTarget.CreateBoardOutline();

                NewContour = GetPolySegmentArray();

                j = 0;
                // The point count equals the number of segments n; the loop copies indices 0 to
                // n-1, and the write after it puts segment 0 at index n. For example, 4 segments
                // fill indices 0 to 3, and index 4 repeats segment 0.
                boardOutline.SetState_PointCount(NewContour.Length - 1 + 1);
                for (i = 0, count = boardOutline.GetState_PointCount(); i < count; i++)
                {
                    NewSegment = NewContour[i];
                    boardOutline.SetState_Segments(j, NewSegment);
                    j++;
                }

                // Need to close the board
                boardOutline.SetState_Segments(j, NewContour[0]);

                // need to set the BOL otherwise bad clipping occurs later
                boardTarget.UpdateBoardOutline();
                Array.Resize(ref NewContour, 0);
            }
        }

        /// <summary>
        /// Room: one confinement constraint per target layer, named after the graphic.
        /// </summary>
        public class TMERoom : TMEGraphic
        {
            void AddToLayer(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, int mEConductiveLayer)
            {
                RT_PCB.IPCB_ConfinementConstraint pRegion;
                RT_PCB.TPolySegment[] NewContour;
                PCB.V7_Layer lV7Layer;

                // Maps a conductive layer number; if that layer is missing on the board, no room
                // is made on it.
                lV7Layer = layerDefs.GetADLayerFromConductiveLayer(mEConductiveLayer);

                if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                pRegion = PcbTranslateUtils.BuildADConfinementConstraint();
                pRegion.SetState_Name(fName);
                pRegion.SetState_V7Layer(lV7Layer.ToTV7());

                NewContour = PolySegmentArray;
                // The point count is n, and the closing write below uses index n to repeat segment
                // 0.
                pRegion.SetState_PointCount(NewContour.Length);
                for (int i = 0; i <= NewContour.Length - 1; i++)
                    pRegion.SetState_Segments(i, NewContour[i]);

                // NOTE: A closed segment list has the start point repeated at the end...
                pRegion.SetState_Segments(pRegion.GetState_PointCount(), NewContour[0]);

                AddToOwner(owner, pRegion);
            }

            public TMERoom() : base() { }

            /// <summary>
            /// Layer id 0 makes two rooms with the same name, one on the top signal layer and one
            /// on the bottom; any other id makes one room on that conductive layer.
            /// </summary>
            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                if (fLayerId == 0)      // Zero means all layers
                {
                    MELayer.TMELayer T = layerDefs.TopSignalLayer();
                    AddToLayer(owner, layerDefs, T.ConducitveLayerNumber);

                    MELayer.TMELayer B = layerDefs.BottomSignalLayer();
                    AddToLayer(owner, layerDefs, B.ConducitveLayerNumber);
                }
                else
                    AddToLayer(owner, layerDefs, fLayerId);
            }
        }

        public class TMEContour : TMEGraphic
        {
            /// <summary>
            /// Layer id 0 marks the board outline contour, which ImportToAD skips.
            /// </summary>
            private Boolean IsBoardContour()
            {
                return LayerId == 0;           // Zero is Allegro Outline
            }

            public TMEContour() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                RT_PCB.IPCB_Region lRegion;
                RT_PCB.IPCB_RegionShape lRegionShape;
                RT_PCB.IPCB_Primitive CurrentPrimitive;
                RT_PCB.IPCB_Primitive[] NewPrimitives;
                RT_PCB.TPolySegment[] NewContour;
                RT_PCB.IPCB_ContourMaker pMaker;
                RT_PCB.IPCB_ContourUtilities lContourUtils;
                RT_PCB.IPCB_GeometricPolygon pNewContour, pContour = null, pClippedContour = null;
                int i;
                StringBuilder pData = new StringBuilder();

                if (IsBoardContour()) return;          // Zero is Allegro Outline...

                lRegion = PcbTranslateUtils.BuildADRegion();
                // Every contour becomes a board cutout region on the mechanical layers partition,
                // whatever its fLayerId.
                lRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_BoardCutout);
                lRegion.SetState_V7Layer(V7LayerHelper.ToTV7(RT_PCB.TLayerPartition.eMechanicalLayers));

                // A closed path is written straight into the region shape, and the method returns
                // here.
                if (fPath.IsPathClosed)
                {
                    NewContour = fPath.PolySegmentArray();

                    lRegionShape = lRegion as RT_PCB.IPCB_RegionShape;
                    if (lRegionShape != null)
                    {
                        // One extra slot is reserved for the closing segment; for example, 4
                        // segments give a count of 5.
                        lRegionShape.SetState_ShapeSegmentCount(NewContour.Length + 1);

                        for (i = 0; i < NewContour.Length; i++) // index == NewContour.Count - 1
                            lRegionShape.SetState_ShapeSegment(i, NewContour[i]);

                        // The last index, one past the copied segments, repeats segment 0 to
                        // close the cutout shape.
                        lRegionShape.SetState_ShapeSegment(lRegionShape.GetState_ShapeSegmentCount() - 1, NewContour[0]); // Always 'close' the segment list

                        lRegionShape.UpdateContourFromShape(/* Copy from shape: */ true);
                        AddToOwner(owner, lRegion);
                    }

                    return;
                }

                // An open path is turned into a filled contour by making a polygon from each
                // contour segment and merging them all by union into pContour.
                pMaker = PCB.GlobalVars.PCBServer.PCBContourMaker();
                lContourUtils = PCB.GlobalVars.PCBServer.PCBContourUtilities();
                NewPrimitives = GetADConturSegments();

                pNewContour = null;
                for (i = 0; i <= NewPrimitives.Length - 1; i++)
                {
                    CurrentPrimitive = NewPrimitives[i];
                    // The first non-null polygon starts the merge; later null polygons are
                    // skipped.
                    pNewContour = pMaker.MakeContour(CurrentPrimitive, 0, RT_PCB.TV6_Layer.eV6_MultiLayer);

                    if (pContour == null)
                        pContour = pNewContour;
                    else if (pNewContour != null)
                    {
                        /* This fails in some circumstances */
                        try
                        {
                            // The union writes its result back into pContour, and on success a
                            // copy is kept in pClippedContour as the last good result.
                            lContourUtils.ClipSetSet(RT_PCB.TSetOperation.eSetOperation_Union, pNewContour, pContour, pContour);
                            pClippedContour = pContour.Replicate();
                        }
                        catch
                        {
                            TranslateUtils.BeginLogSection();
                            TranslateUtils.AddLogMessage("Object        : " + owner.GetState_ObjectIDString() + " has errors in polygon data during import!");
                            TranslateUtils.AddLogMessage("Error at object : " + CurrentPrimitive.GetState_ObjectIDString());
                            pData.Clear();
                            CurrentPrimitive.Export_ToParameters(pData);
                            TranslateUtils.AddLogMessage("Data :" + pData?.ToString());

                            /* The last good contour is lost during the previous clipping operation - recreate it. */
                            pNewContour = pMaker.MakeContour(CurrentPrimitive, 0, RT_PCB.TV6_Layer.eV6_MultiLayer);
                            // After a failed union, pContour is restored from the last good copy.
                            // If no union has succeeded yet, pContour becomes null, and the next
                            // polygon starts a new merge.
                            pContour = pClippedContour?.Replicate();
                            TranslateUtils.EndLogSection("Contour importing error");
                        }
                    }
                }

                // The region is added only if some polygon survived; an empty segment list leaves
                // pContour null, so nothing is added.
                if (pContour != null)
                {
                    lRegion.SetGeometricPolygon(pContour);
                    AddToOwner(owner, lRegion);
                }
            }
        }

        public class TMEDrawObject : TMEGraphic
        {
            public TMEDrawObject() : base() { }
        }

        public partial class TMEObstruct : TMEGraphic
        {
            /// <summary>
            /// Chosen by SetAttribute from the low three bits; the constructor default is
            /// eMERouteTrace.
            /// </summary>
            TMEObstrcutType fObstructType;

            /// <summary>
            /// Open route obstruct: each path segment becomes a keepout primitive on one chosen
            /// layer. Unlike the base import, no union index is set, and segments are not checked
            /// again after the layer is set.
            /// </summary>
            private void ImportRouteObstructAsPrimitives(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs)
            {
                RT_PCB.IPCB_Primitive p;
                RT_PCB.IPCB_Primitive[] PrimitiveSegments;
                PCB.V7_Layer lV7Layer;

                // Layer id 0 goes to the designator graphics partition; other ids are mapped as
                // conductive layers, and a missing layer stops the import.
                if (fLayerId == 0)
                    lV7Layer = V7LayerHelper.ToV7(RT_PCB.TLayerPartition.eDesignatorGraphicsPartition);
                else
                {
                    lV7Layer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
                    if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                        return;
                }

                PrimitiveSegments = GetADPathSegments();
                for (int i = 0; i <= PrimitiveSegments.Length - 1; i++)
                {
                    p = PrimitiveSegments[i];
                    p.SetState_V7Layer(lV7Layer.ToTV7());
                    p.SetState_IsKeepout(true);

                    AddToOwner(owner, p);
                }
            }

            /// <summary>
            /// Closed paths go to the keepout-area import; open paths become keepout primitives.
            /// </summary>
            private void ImportRouteObstruct(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs)
            {
                if (fPath.IsPathClosed)
                    ImportRouteObstructAsKeepout(owner, layerDefs);
                else
                    ImportRouteObstructAsPrimitives(owner, layerDefs);
            }

            /// <summary>
            /// Makes a cutout region from the path on one conductive layer, or nothing if that
            /// layer is missing.
            /// </summary>
            private void ImportPlaneObstructOnLayer(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, int mELayer)
            {
                RT_PCB.IPCB_Region lRegion;
                RT_PCB.IPCB_RegionShape lRegionShape;
                RT_PCB.TPolySegment[] NewContour;
                PCB.V7_Layer lV7Layer;
                 
                 lV7Layer = layerDefs.GetADLayerFromConductiveLayer(mELayer);
                 if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                     return;

                lRegion = PcbTranslateUtils.BuildADRegion();
                lRegion.SetState_V7Layer(lV7Layer.ToTV7());
                lRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Cutout);

                lRegionShape = lRegion as RT_PCB.IPCB_RegionShape;
                if (lRegionShape != null)
                {
                    NewContour = PolySegmentArray;
                    lRegionShape.SetState_ShapeSegmentCount(NewContour.Length);
                    for (int i = 0; i <= NewContour.Length - 1; i++)
                        lRegionShape.SetState_ShapeSegment(i, NewContour[i]);

                    lRegionShape.UpdateContourFromShape(/* Copy from shape: */ true);
                    AddToOwner(owner, lRegion);
                }
            }

            /// <summary>
            /// Layer id 0 puts the cutout on every signal layer from 1 to MaxSignalLayer, skipping
            /// numbers that return no layer; any other id uses that one conductive layer.
            /// </summary>
            private void ImportPlaneObstruct(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs)
            {
                if (fLayerId == 0)
                {
                    // All Layers
                    MELayer.TMELayer layer;
                    for (int i = 1; i <= layerDefs.MaxSignalLayer(); i++)
                    {
                        layer = layerDefs.GetSignalLayer(i);
                        if (layer != null)
                        {
                            ImportPlaneObstructOnLayer(owner, layerDefs, layer.ConducitveLayerNumber);
                        }
                    }
                }
                else
                    ImportPlaneObstructOnLayer(owner, layerDefs, fLayerId);
            }

            /// <summary>
            /// Test point obstructs are not converted; the layer name and the path are only written
            /// to the log. The name stays empty when a non-zero id has no matching stackup layer.
            /// </summary>
            private void ImportTestPointObstruct(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs)
            {
                string lLayerName = "";

                if (fLayerId == 0)
                    lLayerName = "All Layers";
                else
                {
                    MELayer.TMELayer layer;
                    layer = layerDefs.GetSignalLayerFromLayerStackup(fLayerId);
                    if (layer != null)
                        lLayerName = layer.Name;
                }


                TranslateUtils.BeginLogSection();
                TranslateUtils.AddLogMessage("Layer        : " + lLayerName);
                TranslateUtils.AddLogMessage("Area Path    : ");
                this.Path.ReportPath();
                TranslateUtils.EndLogSection("Test Point Obstruct Skipped");
            }

            /// <summary>
            /// Overrides the base, so the side bit is not applied to obstructs; only the type is
            /// taken from the attribute. For example, 0x0B &amp; 0x07 = 3, which gives eMEPlane.
            /// </summary>
            protected override void SetAttribute(int attribute)
            {
                switch ((attribute & cObstructTypeMask))
                {
                    case 0:
                        fObstructType = TMEObstrcutType.eMERouteTrace;
                        break;
                    case 1:
                        fObstructType = TMEObstrcutType.eMERouteTraceVia;
                        break;
                    case 2:
                        fObstructType = TMEObstrcutType.eMERouteVia;
                        break;
                    case 3:
                        fObstructType = TMEObstrcutType.eMEPlane;
                        break;
                    case 4:
                        fObstructType = TMEObstrcutType.eMETestPoint;
                        break;
                    case 5:
                        fObstructType = TMEObstrcutType.eMEAll;
                        break;
                    case 6:
                        fObstructType = TMEObstrcutType.eMEMetalizationArea;
                        break;
                    case 7:
                        fObstructType = TMEObstrcutType.eMEOwnTrace;
                        break;
                }
            }

            public TMEObstruct() : base()
            {
                fObstructType = TMEObstrcutType.eMERouteTrace;
            }

            /// <summary>
            /// Route trace, trace-via and via obstructs share one import. Plane and test point
            /// kinds have their own imports. eMEAll, eMEMetalizationArea and eMEOwnTrace match no
            /// case and create nothing.
            /// </summary>
            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                switch (fObstructType)
                {
                    case TMEObstrcutType.eMERouteTrace:
                    case TMEObstrcutType.eMERouteTraceVia:
                    case TMEObstrcutType.eMERouteVia:
                        ImportRouteObstruct(owner, layerDefs);
                        break;
                    case TMEObstrcutType.eMEPlane:
                        ImportPlaneObstruct(owner, layerDefs);
                        break;
                    case TMEObstrcutType.eMETestPoint:
                        ImportTestPointObstruct(owner, layerDefs);
                        break;
                }
            }
        }

        public class TMESilkscreen : TMEGraphic
        {
            public TMESilkscreen() : base() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                base.ImportToAD(owner, layerDefs, cesDefs, unionIndex);
            }

            /// <summary>
            /// Silkscreen graphics use fLayerId 135 on top and 136 on bottom, then go through the
            /// base region-or-primitive import.
            /// </summary>
            public override void SetSide(TMESide side)
            {
                base.SetSide(side);
                if (side == TMESide.eTopSide)
                    fLayerId = 135;
                else
                    fLayerId = 136;
            }
        }

        /// <summary>
        /// Placement obstruct: a confinement room on a conductive layer, with a height rule added
        /// when a height is given.
        /// </summary>
        public class TMEPlacementObstrcut : TMEGraphic
        {
            int fHeight;
            /// <summary>
            /// The attribute is stored as the height, so the side is not derived from it.
            /// </summary>
            protected override void SetAttribute(int attribute) { fHeight = attribute; }
            public TMEPlacementObstrcut() : base() { fHeight = 0; }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                PCB.V7_Layer lV7Layer;
                RT_PCB.IPCB_ConfinementConstraint lRegion;
                RT_PCB.IPCB_MaxMinHeightConstraint lHeight;
                RT_PCB.TPolySegment[] NewContour;
                string lLayerName;

                // fLayerId is mapped directly as a conductive layer, with no special case for 0.
                lV7Layer = layerDefs.GetADLayerFromConductiveLayer(fLayerId);
                if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                lRegion = PcbTranslateUtils.BuildADConfinementConstraint();
                lRegion.SetState_Name("Placement Obstrcut");
                lRegion.SetState_V7Layer(lV7Layer.ToTV7());

                NewContour = PolySegmentArray;
                lRegion.SetState_PointCount(NewContour.Length);
                for (int i = 0; i <= NewContour.Length - 1; i++)
                    lRegion.SetState_Segments(i, NewContour[i]);

                // NOTE: A closed segment list has the start point repeated at the end...
                lRegion.SetState_Segments(lRegion.GetState_PointCount(), NewContour[0]);
                // With no height, the room keeps out all components; with a height, the room keeps
                // its default kind and scope, and the height rule below applies instead.
                if (fHeight == 0)
                {
                    lRegion.SetState_Scope1Expression("All");
                    lRegion.SetState_Kind(RT_PCB.TConfinementStyle.eConfineOut);
                }

                AddToOwner(owner, lRegion);

                if (fHeight != 0)
                {
                    lHeight = PcbTranslateUtils.BuildADHeightConstraint();
                    // Only a layer in the top partition gives OnTop; any other mapped layer gives
                    // OnBottom.
                    if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eTop)
                        lLayerName = "OnTop";
                    else
                        lLayerName = "OnBottom";
                    // The rule is scoped to components touching the room just added, by its name,
                    // on that side, and allows heights from 0 up to the converted height.
                    lHeight.SetState_Scope1Expression("TouchesRoom('" + lRegion.GetState_Name() + "') And " + lLayerName);
                    lHeight.SetState_MaxHeight(TranslateUtils.MECoordToAD(fHeight));
                    lHeight.SetState_MinHeight(0);
                    lHeight.SetState_PreferedHeight(0);

                    AddToOwner(owner, lHeight);
                }
            }
        }

        /// <summary>
        /// Placement outline: holds the height and underside space that feed the component body
        /// import. It has no ImportToAD override, so calling ImportToAD uses the base import on
        /// layer id 172.
        /// </summary>
        public class TMEPlacementOutline : TMEGraphic
        {
            int fHeight;
            int fUndersideSpace;
            protected override void SetAttribute(int attribute) { fHeight = attribute; }
            /// <summary>
            /// The LayerId setter lands here, so an assigned layer id is kept as the underside
            /// space and fLayerId stays 172.
            /// </summary>
            protected override void SetLayerId(int layer) { fUndersideSpace = layer; }

            public TMEPlacementOutline() : base() 
            { 
                fHeight = 0; 
                fUndersideSpace = 0;
                fSide = TMESide.eTopSide;
                fLayerId = 172;
            }

            public override void SetSide(TMESide side)
            {
                base.SetSide(side);
            }

            public int Height => fHeight;
            public int UndersideSpace => fUndersideSpace;
        }

        public class TMESolderMask : TMEGraphic
        {
            public TMESolderMask() : base() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                base.ImportToAD(owner, layerDefs, cesDefs, unionIndex);
            }

            /// <summary>
            /// Solder mask graphics use fLayerId 140 on top and 141 on bottom.
            /// </summary>
            public override void SetSide(TMESide side)
            {
                base.SetSide(side);
                if (side == TMESide.eTopSide)
                    fLayerId = 140;
                else
                    fLayerId = 141;
            }
        }

        public class TMESolderPaste : TMEGraphic
        {
            public TMESolderPaste() : base() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                base.ImportToAD(owner, layerDefs, cesDefs, unionIndex);

            }

            /// <summary>
            /// Solder paste graphics use fLayerId 142 on top and 143 on bottom.
            /// </summary>
            public override void SetSide(TMESide side)
            {
                base.SetSide(side);
                if (side == TMESide.eTopSide)
                    fLayerId = 142;
                else
                    fLayerId = 143;
            }
        }

        /// <summary>
        /// Plane no-connect areas become confinement rooms named "Plane No Connect", built just
        /// like rooms.
        /// </summary>
        public class TMEPlaneNoConnect : TMEGraphic
        {
            void AddToLayer(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, int mEConductiveLayer)
            {
                RT_PCB.IPCB_ConfinementConstraint pRegion;
                RT_PCB.TPolySegment[] NewContour;
                PCB.V7_Layer lV7Layer;

                lV7Layer = layerDefs.GetADLayerFromConductiveLayer(mEConductiveLayer);
                if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                pRegion = PcbTranslateUtils.BuildADConfinementConstraint();
                pRegion.SetState_Name("Plane No Connect");
                pRegion.SetState_V7Layer(lV7Layer.ToTV7());

                NewContour = PolySegmentArray;
                pRegion.SetState_PointCount(NewContour.Length);
                for (int i = 0; i <= NewContour.Length - 1; i++)
                    pRegion.SetState_Segments(i, NewContour[i]);

                // NOTE: A closed segment list has the start point repeated at the end...
                pRegion.SetState_Segments(pRegion.GetState_PointCount(), NewContour[0]);

                AddToOwner(owner, pRegion);
            }

            public TMEPlaneNoConnect() : base() { }

            /// <summary>
            /// As with rooms, layer id 0 makes rooms on the top and bottom signal layers only.
            /// </summary>
            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                if (fLayerId == 0)      // Zero means all layers
                {
                    MELayer.TMELayer T = layerDefs.TopSignalLayer();
                    AddToLayer(owner, layerDefs, T.ConducitveLayerNumber);

                    MELayer.TMELayer B = layerDefs.BottomSignalLayer();
                    AddToLayer(owner, layerDefs, B.ConducitveLayerNumber);
                }
                else
                    AddToLayer(owner, layerDefs, fLayerId);
            }
        }

        /// <summary>
        /// Rule area: one named confinement room, recorded in the constraint defs so that rules can
        /// refer to it by name.
        /// </summary>
        public class TMERuleArea : TMEGraphic
        {
            public TMERuleArea() : base() { }

            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                RT_PCB.IPCB_ConfinementConstraint pRegion;
                RT_PCB.TPolySegment[] NewContour;
                int pADLayer;

                // Layer id 0 uses only the top signal layer, not both outer layers.
                if (fLayerId == 0)
                    pADLayer = layerDefs.TopSignalLayer().ConducitveLayerNumber;
                else
                    pADLayer = fLayerId;

                PCB.V7_Layer lV7Layer = layerDefs.GetADLayerFromConductiveLayer(pADLayer);
                if (lV7Layer.LayerPartition() == RT_PCB.TLayerPartition.eNoLayer)
                    return;

                pRegion = PcbTranslateUtils.BuildADConfinementConstraint();
                // The graphic's name is used as both the room name and its comment, so an empty
                // name gives an unnamed room.
                pRegion.SetState_Name(fName);
                pRegion.SetState_Comment(fName);
                pRegion.SetState_V7Layer(lV7Layer.ToTV7());

                NewContour = PolySegmentArray;
                pRegion.SetState_PointCount(NewContour.Length);
                for (int i = 0; i <= NewContour.Length - 1; i++)
                    pRegion.SetState_Segments(i, NewContour[i]);

                // NOTE: A closed segment list has the start point repeated at the end...
                pRegion.SetState_Segments(pRegion.GetState_PointCount(), NewContour[0]);

                // When cesDefs is given, the Expedition name is recorded against the name the room
                // actually holds.
                AddToOwner(owner, pRegion);

                // Record this 
                if (cesDefs != null)
                    cesDefs.AddSchemaRoom(fName, pRegion.GetState_Name());
            }
        }

        /// <summary>
        /// Tie leg graphics are skipped: their import creates nothing.
        /// </summary>
        public class TMETieLegGraphic : TMEGraphic
        {
            public TMETieLegGraphic() : base() { }
            public override void ImportToAD(RT_PCB.IPCB_Primitive owner, MELayerDefs.TMELayerDefs layerDefs, MEConstraints.TMEConstraints cesDefs, int unionIndex = 0)
            {
                return;
            }
        }
    }

}

/*
 * Places rows of shielding vias around a net, with its differential-pair partner when it has one,
 * or around a chosen list of primitives, and can also add copper pours and cutouts around them.
 * PlaceObjectsAroundNet is the entry point. It reads the options and unions the relevant
 * primitives' expanded contours into MainPolygon, the path for the first row of vias. It then
 * calls MakeCopper, which builds per-layer shapes in polygonLayers. Row one walks MainPolygon's
 * contours through FindAndPlaceVia at a fixed pitch and stores each contour's vias as a contour of
 * AnotherPolygon; later rows place vias on vertices of an expanded copy of AnotherPolygon. The
 * vias gathered in prims are finally added to the shielding union.
 */
using PolygonClipper_intf;
using PolygonClipperTypes;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using Basic;
using PCB;
using RT_PCB;

namespace Melnotro.Pcb.Tools.ViaTools
{
    /// <summary>
    /// The ViaShieldingPlacer class contains methods for placing shielding vias around a net or an object
    /// </summary>
    public partial class ViaShieldingPlacer
    {
        #region Pv-s
        /// <summary>
        /// Path on which the current row's vias are placed: after CreateContoursOnLayers(false) it
        /// is the union of the shielded objects' expanded contours, and before each later row it is
        /// replaced by an expanded copy of AnotherPolygon.
        /// </summary>
        private IPolygon MainPolygon;
        /// <summary>
        /// Collects, while rowCounter is 1, one contour per processed MainPolygon contour, drawn
        /// through that contour's vias; later rows are derived from copies of it.
        /// </summary>
        private IPolygon AnotherPolygon;
        /// <summary>
        /// Union ID shared by the template via, the smart union and every cutout region and copper
        /// polygon created in MakeCopper.
        /// </summary>
        private int unionIndex;
        /// <summary>
        /// Options read from the smart union at the start of PlaceObjectsAroundNet; the other
        /// methods read distances, steps, row counts and target objects from it, so it must be set
        /// before they run.
        /// </summary>
        private IPCB_ViaShieldingOptions Options;
        /// <summary>
        /// Vias placed so far; entries are read back by index as Via wrappers, the count is shown
        /// to the user, and the list is handed to the union manager at the end.
        /// </summary>
        private Pcb.DataModel.Wrappers.ListContainer prims;
        /// <summary>
        /// Start vertex of the contour segment being filled with vias.
        /// </summary>
        private Point currVert;
        /// <summary>
        /// End vertex of that segment; FindAndPlaceVia stops stepping once less than one pitch
        /// remains to it.
        /// </summary>
        private Point nextVert;
        /// <summary>
        /// True when currViaXy lies on the segment from currVert to nextVert, so the next via is a
        /// straight step along it; false right after moving to a new segment, when the last via
        /// still sits on the previous one and the next position comes from a circle-line
        /// intersection.
        /// </summary>
        private bool currLine;
        /// <summary>
        /// Position of the most recently placed via, carried from one segment to the next so the
        /// spacing stays even around corners.
        /// </summary>
        private Point currViaXy;
        /// <summary>
        /// In rows after the first, the position of the via placed before currViaXy, used to put an
        /// extra via midway along a long edge.
        /// </summary>
        private Point prevViaXy;
        /// <summary>
        /// Current row, counting from 1; it also scales the offset when MainPolygon is rebuilt for
        /// the next row.
        /// </summary>
        private int rowCounter;
        /// <summary>
        /// Largest template via diameter on signal layers, used in every spacing and offset; with a
        /// step of 500 and a size of 1000, row-one vias are 1500 apart.
        /// </summary>
        private int maxViaSize;
        /// <summary>
        /// Per-layer unions built by MakeCopper for cutouts and copper; MakeCopper replaces it with
        /// a new empty dictionary before filling it.
        /// </summary>
        private Dictionary<TV7_Layer,IPolygon> polygonLayers;
        /// <summary>
        /// Index in prims of the first via of the contour being handled in row one.
        /// </summary>
        private int FirstVia;
        /// <summary>
        /// End marker in prims for the current contour's vias; the row-one contour uses entries
        /// FirstVia up to LastVia minus one.
        /// </summary>
        private int LastVia;

        /// <summary>
        /// Creates the empty working polygons and turns contour-maker output and contours into
        /// clipper polygons.
        /// </summary>
        private IPolygonClipperService ClipperService;
        /// <summary>
        /// Taken from the board in PlaceObjectsAroundNet; the methods that report progress use it
        /// without checking, so it must be set first.
        /// </summary>
        private PCBInterfaces.IPCB_PercentController PercentController;
        /// <summary>
        /// Taken from the board together with the percent controller; set to a message during long
        /// steps and cleared to an empty string afterwards.
        /// </summary>
        private HeadsUpInterface.IProcessStatusMessage ProcessStatus;

        /// <summary>
        /// Created in the constructor and released as a COM object at the end of
        /// PlaceObjectsAroundNet, after which the field is null.
        /// </summary>
        private PCBDataModel.Interfaces.PrimPrimDistanceChecker.IPCBDM_PrimPrimDistanceChecker DistanceChecker;
        /// <summary>
        /// Used to expand polygons by an offset, close contours, create empty polygons and supply a
        /// contour maker.
        /// </summary>
        private Common.PolygonHelper PolyHelper;
        #endregion

        /// <summary>
        /// Creates the clipper service, the working polygons and the helpers
        /// </summary>
        public ViaShieldingPlacer()
        {
            this.ClipperService = Pcb.Common.NativeServices.Instance.CreatePolygonClipperService();

            // Both working polygons are created once per placer; MainPolygon is later grown by
            // unions and replaced between rows, and AnotherPolygon is grown by added contours.
            this.MainPolygon = ClipperService.CreatePolygon(IntPtr.Zero);
            this.AnotherPolygon = ClipperService.CreatePolygon(IntPtr.Zero);
            this.prims = new Pcb.DataModel.Wrappers.ListContainer();
            this.polygonLayers=new Dictionary<TV7_Layer,IPolygon>();
            
            DistanceChecker = DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables().GetIPCBDMObjectFactory().CreatePrimPrimDistanceChecker();
            this.PolyHelper=new Common.PolygonHelper();
        }

        /// <summary>
        /// Gets rule
        /// </summary>
        /// <param name="prim1"></param>
        /// <param name="prim2"></param>
        /// <returns></returns>
        private DataModel.Wrappers.Rule GetClearanceConstraintForPrimitives(DataModel.Wrappers.Primitive prim1,
            DataModel.Wrappers.Primitive prim2)
        {
            // The owner board is cast to the Board wrapper; with no board there are no rules to
            // search, so null is returned.
            DataModel.Wrappers.Board board = (DataModel.Wrappers.Board)prim1.OwnerBoard;

            if (null == board)
                return null;

            // A rule object is never matched against clearance rules.
            if ((prim1.ObjectID == TObjectId.eRuleObject) || (prim2.ObjectID == TObjectId.eRuleObject))
                return null;

            DataModel.Wrappers.Rule rule;
            
            // Scans the clearance rules in the board's sorted order and returns the first whose
            // two scopes cover the pair in either order, so swapping prim1 and prim2 gives the
            // same rule; null means no clearance rule matched.
            for (int i = 0; i <= board.SortedRules[TRuleKind.eRule_Clearance].Count() - 1; i++)
            {
                rule = (DataModel.Wrappers.Rule)board.SortedRules[TRuleKind.eRule_Clearance][i];

                if (rule.Scope1Includes(prim1) && rule.Scope2Includes(prim2) ||
                    rule.Scope1Includes(prim2) && rule.Scope2Includes(prim1))
                {
                    return rule;
                }
            }

            return null;
        }

        private bool CheckPrimitivesLayersIntersect(DataModel.Wrappers.Primitive prim1,
            DataModel.Wrappers.Primitive prim2)
        {
            // Cases are tested in this order: two vias, one via, two component bodies, the board
            // object, a multilayer primitive, and last two single-layer primitives; the first case
            // that fits decides the result.
            bool ret = false;

            if (prim1.ObjectID == TObjectId.eViaObject && prim2.ObjectID == TObjectId.eViaObject)
            {
                //both prims are vias
                DataModel.Wrappers.Via via = (DataModel.Wrappers.Via)prim1;
                DataModel.Wrappers.Via via2 = (DataModel.Wrappers.Via)prim2;

                // For two vias the result is true when either via's IntersectLayer accepts the
                // other via's start or stop layer.
                ret = via.IntersectLayer(via2.StartLayer.LayerID) || via.IntersectLayer(via2.StopLayer.LayerID) ||
                      via2.IntersectLayer(via.StartLayer.LayerID) || via2.IntersectLayer(via.StopLayer.LayerID);

                ret = ret || (via.IntersectLayer(via2.StartLayer.LayerID) && via.IntersectLayer(via2.StopLayer.LayerID) ||
                              via2.IntersectLayer(via.StartLayer.LayerID) && via2.IntersectLayer(via.StopLayer.LayerID));
            }
            else
            {
                // With exactly one via, the via's IntersectLayer is asked about the other
                // primitive's layer.
                if (prim1.ObjectID == TObjectId.eViaObject || prim2.ObjectID == TObjectId.eViaObject)
                {
                    //one of prims is via
                    if (prim1.ObjectID == TObjectId.eViaObject)
                        ret = ((DataModel.Wrappers.Via)prim1).IntersectLayer(prim2.Layer);
                    else
                        ret = ((DataModel.Wrappers.Via)prim2).IntersectLayer(prim1.Layer);
                }
                else
                {
                    if (prim1.ObjectID == TObjectId.eComponentBodyObject && prim2.ObjectID == TObjectId.eComponentBodyObject)
                    {
                        //both prims are component bodies
                        DataModel.Wrappers.ComponentBody body = (DataModel.Wrappers.ComponentBody)prim1;
                        DataModel.Wrappers.ComponentBody body2 = (DataModel.Wrappers.ComponentBody)prim2;
                        // Two component bodies count as sharing a layer only when their
                        // BodyProjection values are equal.
                        ret = (body.BodyProjection == body2.BodyProjection);
                    }
                    else
                    {
                        // The board object is treated as present on every layer, so any pair that
                        // includes it returns true.
                        if (prim1.ObjectID == TObjectId.eBoardObject
                            ||
                            prim2.ObjectID == TObjectId.eBoardObject)
                        {
                            //one of prims is the board
                            ret = true;
                        }
                        else
                        {
                            // A primitive on the multilayer layer is treated as reaching any
                            // layer, so the pair counts as intersecting.
                            if (prim1.Layer.InMultiLayers() || prim2.Layer.InMultiLayers())
                            {
                                //one of prims is multilayer
                                ret = true;
                            }
                            else
                            {
                                //both prims are single layer
                                ret = (prim1.Layer == prim2.Layer);
                            }
                        }
                    }
                }
            }

            return ret;
        }

        private DataModel.Wrappers.Rule GetBoardOutlineClearanceConstraint(DataModel.Wrappers.Primitive prim)
        {
            DataModel.Wrappers.Board board = (DataModel.Wrappers.Board)prim.OwnerBoard;

            if (null == board)
                return null;

            // Rule objects themselves are not checked against board-outline rules.
            if ((prim.ObjectID == TObjectId.eRuleObject))
                return null;

            // Returns the first board-outline clearance rule, in sorted order, whose first scope
            // includes the primitive; only Scope1 is tested here.
            for (int i = 0; i < board.SortedRules[TRuleKind.eRule_BoardOutlineClearance].Count(); i++)
            {
                DataModel.Wrappers.Rule rule = board.SortedRules[TRuleKind.eRule_BoardOutlineClearance][i] as DataModel.Wrappers.Rule;

                if (rule.Scope1Includes(prim))
                {
                    return rule;
                }
            }

            return null;
        }

       /// <summary>
       /// Places shielding via along the path to a specific distance from current via, moves current via
       /// </summary>
       /// <param name="aDist">Distance</param>
        private void FindAndPlaceVia(double aDist)
        {
            bool placed;
            Pcb.Common.RT_Geometry.TVector2D vect;
            Pcb.Common.RT_Geometry.TVector2D proj;
            Pcb.Common.RT_Geometry.TVector2D border;
            
            vect.x = 0;
            vect.y = 0;
            border = new Pcb.Common.RT_Geometry.TVector2D();
            border.x = 0;
            border.y = 0;

            // Both branches compute the same vector from the last via to the end of the segment;
            // its length is the distance still to be covered.
            if (currLine)
            {
                border = Pcb.Common.RT_Geometry.Vector2D(nextVert.X - currViaXy.X, nextVert.Y - currViaXy.Y);
            }
            else
            {
                border = Pcb.Common.RT_Geometry.Vector2D(nextVert.X - currViaXy.X, nextVert.Y - currViaXy.Y);
            }

            // Each pass places at most one via, and the loop repeats while more than aDist remains
            // to nextVert. Example with currLine true, last via at (0,0), nextVert at (1000,0) and
            // aDist 300: vias go to (300,0), (600,0) and (900,0), then 100 remains and the loop
            // ends, leaving that remainder for the next segment.
            do
            {
                placed = false;

                // go along the path and increase distance
                if (currLine)
                {
                    // On the current segment the next via is simply aDist further along the
                    // direction towards nextVert.
                    if (border.Length() > aDist)
                    {
                        vect = Pcb.Common.RT_Geometry.Normalize(border);
                        vect = Pcb.Common.RT_Geometry.Scale(vect, aDist);
                        vect.x = vect.x + currViaXy.X;
                        vect.y = vect.y + currViaXy.Y;
                        placed = true;
                    }
                }
                else
                {
                    // After a corner the last via still lies on the previous segment; these are
                    // its distances to the new segment's two end vertices.
                    double distCurrToVert = Pcb.Common.RT_Geometry.Distance(currViaXy.X, currViaXy.Y, currVert.X, currVert.Y);
                    double distNextToVert = Pcb.Common.RT_Geometry.Distance(currViaXy.X, currViaXy.Y, nextVert.X, nextVert.Y);

                    // A point exactly aDist from the last via lies on the new segment only when
                    // aDist falls between those two distances; otherwise the segment gets no via
                    // and the loop is left at once.
                    if ((distCurrToVert <= aDist && distNextToVert >= aDist) || (distNextToVert <= aDist && distCurrToVert >= aDist))
                    {
                        Pcb.Common.RT_Geometry.TVector2D via = Pcb.Common.RT_Geometry.Vector2D(0, 0);

                        // Drops a perpendicular from the last via to the segment's line, then
                        // moves along the segment from its foot by sqrt(aDist² − perpendicular²).
                        // Example: last via (900,0), segment (1000,0)–(1000,1000), aDist 300: foot
                        // (1000,0), perpendicular 100, offset sqrt(90000 − 10000) ≈ 282.8, so the
                        // via lands at (1000,282).
                        Pcb.Common.RT_Geometry.ProjectPointOntoLine(currVert.X, currVert.Y, nextVert.X, nextVert.Y,
                            currViaXy.X, currViaXy.Y, ref via.x, ref via.y);

                        proj = Pcb.Common.RT_Geometry.Vector2D(via.x - currViaXy.X, via.y - currViaXy.Y);

                        double lenX;
                        lenX = Math.Sqrt((aDist * aDist) - (proj.Length() * proj.Length()));

                        vect = Pcb.Common.RT_Geometry.Normalize(Pcb.Common.RT_Geometry.Vector2D(nextVert.X - currVert.X, nextVert.Y - currVert.Y));
                        vect = Pcb.Common.RT_Geometry.Scale(vect, lenX);
                        vect.x = vect.x + via.x;
                        vect.y = vect.y + via.y;

                        placed = true;

                        // Once a via is on the new segment, the following passes step straight
                        // along it.
                        currLine = true;
                    }
                    else
                    {
                        break;
                    }
                }

                // place via ( vect )
                if (placed)
                {
                    // The position is truncated to integers both for the stored currViaXy and for
                    // the placed via, so the two stay identical.
                    currViaXy = new Point((int)vect.x, (int)vect.y);
                    PlaceVia((int)vect.x, (int)vect.y);
                }

                // The distance from the new via to nextVert decides whether another pass is
                // needed.
                border = Pcb.Common.RT_Geometry.Vector2D(nextVert.X - currViaXy.X, nextVert.Y - currViaXy.Y);
            }
            while (border.Length() > aDist);
        }

        /// <summary>
        /// Gets the maximum size of the via
        /// </summary>
        /// <returns>via size</returns>
        private int GetMaxSizeVia()
        {
            // Get diameter of via for selected template option
            return Options.GetState_TemplateVia().GetProperty_MaxSizeSignalLayers();
        }

        /// <summary>
        /// Unions the contours in the options of a given primitive
        /// </summary>
        /// <param name="prim">Primitive for which the options are constructed</param>
        /// <param name="layerSet">Layer set on which we union it</param>
        /// <param name="additionalValue">Additional value</param>
        private void UnionContoursByLayers(IPCB_Primitive prim, List<TV7_Layer> layerSet, int additionalValue)
        {
            IPolygon tempPolygon = null;
            IPolygon expandedPolygon = null;
            int amount = additionalValue;

            // Each layer in layerSet gets its own entry in polygonLayers, created empty on first
            // use, and the primitive's shape, expanded by additionalValue, is unioned into that
            // entry.
            foreach (TV7_Layer layer in layerSet)
            {
                //Getting a polygon by layer
                //If it's null, then instead of a polygon we create an empty polygon and add to the dictionary
                //otherwise, we create it
                if (!this.polygonLayers.TryGetValue(layer, out tempPolygon))
                {
                    tempPolygon = PolyHelper.CreateEmptyPolygon();
                    this.polygonLayers.Add(layer, tempPolygon);
                }

                // A pad or via adds shape only on layers where it is connected; for such a layer
                // its contours on every layer of layerSet are unioned into that one layer's entry,
                // and on unconnected layers it adds nothing.
                if (prim.GetState_ObjectID() == TObjectId.ePadObject || prim.GetState_ObjectID() == TObjectId.eViaObject)
                {
                    if (((DataModel.Wrappers.StackObject)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(prim)).PadConnectedOnLayer((TV7_LayerWrapper)layer))
                    {
                        foreach (TV7_Layer tempLayer in layerSet)
                        {
                            expandedPolygon = this.ClipperService.CreatePolygon(this.PolyHelper.GetContourMaker().MakeContour(prim, 0, global::PCB.V7_Layer.V7ToV6(tempLayer)).GetState_Polygon());
                            // When Expand yields null, the shape is skipped and the layer's entry
                            // stays as it was.
                            expandedPolygon = PolyHelper.Expand(expandedPolygon, amount); //we perform the union of the polygon layers
                            if (expandedPolygon != null)
                            {
                                try
                                {
                                    this.polygonLayers[layer] = this.polygonLayers[layer].Clip(Tgpc_op.GPC_UNION, expandedPolygon); //union
                                }
                                finally
                                {
                                    expandedPolygon = null;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //We get a polygon from the pads
                    expandedPolygon = this.ClipperService.CreatePolygon(this.PolyHelper.GetContourMaker().MakeContour(prim, 0, global::PCB.V7_Layer.V7ToV6(layer)).GetState_Polygon());
                    // Other objects add their own contour on this layer only, expanded by the same
                    // amount; MakeCopper passes Distance − 2000 for cutouts, so with Distance 3000
                    // the offset is 1000.
                    expandedPolygon = PolyHelper.Expand(expandedPolygon, amount); //we perform the union of the polygon layers
                    if (expandedPolygon != null)
                    {
                        try
                        {
                            // tempPolygon is this layer's entry as fetched above, so the union
                            // result replaces that entry in the dictionary.
                            this.polygonLayers[layer] = tempPolygon.Clip(Tgpc_op.GPC_UNION, expandedPolygon); //union
                        }
                        finally
                        {
                            expandedPolygon = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unions the contours in the options of a given primitive
        /// </summary>
        /// <param name="prim">Primitive for which the options are constructed</param>
        /// <param name="layerSet">Layer set on which we union it</param>
        /// <param name="forLayers">True if we construct an option for polygons on layers, and false if for the original polygons</param>
        /// <param name="additionalValue">Additional value</param>
        private void UnionContours(IPCB_Primitive prim, List<TV7_Layer> layerSet, bool forLayers, int additionalValue)
        {
            // With forLayers the shapes go into the per-layer dictionary; otherwise every shape is
            // unioned into the single MainPolygon, whatever its layer.
            if (forLayers == true)
            {
                UnionContoursByLayers(prim, layerSet, additionalValue);
            }
            else
            {
                IPolygon tempPolygon;
                int distance;

                IPCB_ContourMaker contourMaker = GlobalVars.PCBServer.PCBContourMaker();

                {
                    // A null layerSet is the call made between rows, which grows MainPolygon
                    // itself instead of adding a primitive.
                    if (null != layerSet)
                    {
                        //если объект - контактная площадка - то проверяем, что она соединена с неким слоем в layerSet
                        bool flgNeedToCreatePolygon = true;
                        // Besides being connected on one of the layers, the pad or via must also
                        // have a net; otherwise it contributes no shape.
                        if (TObjectId.ePadObject == prim.GetState_ObjectID() || TObjectId.eViaObject == prim.GetState_ObjectID())
                        {
                            flgNeedToCreatePolygon = false;

                            foreach (TV7_Layer layer in layerSet)
                            {
                                if (null != DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(prim).vNet && ((DataModel.Wrappers.StackObject)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(prim)).PadConnectedOnLayer((TV7_LayerWrapper)layer))
                                {
                                    flgNeedToCreatePolygon = true;
                                    break;
                                }
                            }
                        }

                        if (flgNeedToCreatePolygon)
                        {
                            foreach (TV7_Layer layer in layerSet)
                            {
                                if (prim != null)
                                {
                                    tempPolygon = ClipperService.CreatePolygon(contourMaker.MakeContour(prim, 0, global::PCB.V7_Layer.V7ToV6(layer)).GetState_Polygon());
                                    // Expanding by Distance plus half the via size keeps a via of
                                    // maxViaSize centred on the path Distance away from the
                                    // object's contour; Distance 800 and via size 1000 give an
                                    // offset of 1300.
                                    distance = Options.GetState_Distance() + (maxViaSize / 2);
                                }
                                else
                                {
                                    tempPolygon = MainPolygon;
                                    distance = ((Options.GetState_RowStep() + maxViaSize) * rowCounter);
                                }

                                // additionalValue is added on top of the computed offset;
                                // CreateContoursOnLayers(false) passes 0.
                                tempPolygon = PolyHelper.Expand(tempPolygon, distance + additionalValue);

                                if (tempPolygon != null)
                                {
                                    try
                                    {
                                        // Each expanded shape is unioned into MainPolygon and its
                                        // contours closed right away, so MainPolygon is a closed
                                        // outline after every addition.
                                        this.MainPolygon = this.MainPolygon.Clip(Tgpc_op.GPC_UNION, tempPolygon); //union
                                        PolyHelper.CloseContours(this.MainPolygon);
                                    }
                                    finally
                                    {
                                        tempPolygon = null;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Between rows MainPolygon holds a copy of AnotherPolygon, the row-one via
                        // path, and is expanded by (RowStep + maxViaSize) times the row just
                        // finished; RowStep 500 and via size 1000 give 1500 after row 1 and 3000
                        // after row 2, keeping the rows evenly spaced from the first.
                        distance = ((Options.GetState_RowStep() + maxViaSize) * rowCounter);
                        this.MainPolygon = PolyHelper.Expand(this.MainPolygon, distance + additionalValue);
                        PolyHelper.CloseContours(this.MainPolygon);
                    }
                }
            }
        }

        /// <summary>
        /// Merges polygon with previous
        /// </summary>
        /// <param name="prim">Primitive for which polygons are being merged</param>
        private void DoSimpleObject(IPCB_Primitive prim, bool forLayers, int additionalValue)
        {
            if (prim == null)
                return;

            // The layer list decides on which layers the primitive's shape is taken; if it stays
            // empty, UnionContours adds nothing for this primitive.
            List<TV7_Layer> layerSet = new List<TV7_Layer>();

            TObjectId objId = prim.GetState_ObjectID();
            if (objId == TObjectId.ePadObject || objId == TObjectId.eViaObject)
            {
                // Pads and vias use every layer returned by their layer-stack iterator.
                IPCB_LayerIterator iter = ((DataModel.Wrappers.StackObject)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(prim)).StackLayerIterator();
                while (iter.Next())
                {
                    layerSet.Add(iter.Layer());
                }
            }
            else
            {
                // Tracks, arcs, regions and fills are used only when on a signal layer; on other
                // layers, and for any other object kind, the list stays empty.
                if ((objId == TObjectId.eTrackObject
                    || objId == TObjectId.eArcObject
                    || objId == TObjectId.eRegionObject
                    || objId == TObjectId.eFillObject
                    ) && new global::PCB.V7_Layer(prim.GetState_V7Layer()).IsSignalLayer())
                {
                    layerSet.Add(prim.GetState_V7Layer());
                }
            }

            UnionContours(prim, layerSet, forLayers, additionalValue);
        }

        /// <summary>
        /// Merges polygons with previous for all objects on a given layer
        /// </summary>
        private void MergePolygonsForPrimitives(bool forLayers = false, int additionalValue = 0)
        {
            // Progress is updated once per entry in the object list, null entries included, which
            // matches the total set here.
            this.PercentController.InitPercent("Via shielding : Primitive processing", false);
            this.PercentController.SetTotalPercentCount(Options.GetState_ObjectCount());

            for (int i = 0; i < Options.GetState_ObjectCount(); i++)
            {
                IPCB_Primitive prim = Options.GetState_Objects(i);

                if (prim != null)
                {
                    TObjectId objId = prim.GetState_ObjectID();
                    // Simple copper objects go through DoSimpleObject and polygons through
                    // DoPolyProcess; other object kinds are passed over.
                    switch (objId)
                    {
                        case TObjectId.eTrackObject:
                        case TObjectId.eArcObject:
                        case TObjectId.ePadObject:
                        case TObjectId.eViaObject:
                        case TObjectId.eFillObject:
                        case TObjectId.eRegionObject:
                            DoSimpleObject(prim, forLayers, additionalValue);
                            break;
                        case TObjectId.ePolyObject:
                            DoPolyProcess(prim, forLayers, additionalValue);
                            break;
                    }
                }

                PercentController.UpdatePercent();
            }

            this.PercentController.ResetPercent();
        }

        /// <summary>
        /// Merges polygons with previous for nets
        /// </summary>
        /// <param name="prim"> Primitive for which the processing is wholly carried out</param>
        /// <param name="forLayers"></param>
        /// <param name="additionalValue"></param>
        private void DoNetProcess(DataModel.Wrappers.Primitive prim, bool forLayers = false,
            int additionalValue = 0)
        {
            // Visits every primitive of the net on all layers; DoSimpleObject then keeps only the
            // kinds and layers it handles.
            using (DataModel.Iterators.GroupIterator gi = new DataModel.Iterators.GroupIterator(prim))
            {
                gi.SetState_FilterAllLayers();
                gi.SetState_FilterObject(new RT_PCB.TObjectSet(RT_PCB.Consts.AllPrimitives));

                DataModel.Wrappers.Primitive item = gi.First();

                while (item != null)
                {
                    if (item != null)
                    {
                        DoSimpleObject(DataModel.Wrappers.Common.Utils.ConvertPrimitive(item), forLayers, additionalValue);
                    }

                    item = gi.Next();
                }
            }
        }

        /// <summary>
        /// Available: Unions the polygons as full or offset contours
        /// </summary>
        /// <param name="forLayers">True if the polygons are for layers and false if they are the original polygons</param>
        /// <param name="distance"></param>
        private void CreateContoursOnLayers(bool forLayers = false, int distance = 0)
        {
            // In multiple-object mode the explicit object list from the options is used; otherwise
            // the options' net is processed, and its partner too when the net belongs to a
            // differential pair.
            if (Options.GetState_MultipleObjects())
            {
                MergePolygonsForPrimitives(forLayers, distance);
            }
            else
            {
                this.ProcessStatus.StatusBox1("Via shielding : Primitive processing");
                DoNetProcess((DataModel.Wrappers.Net)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(Options.GetState_Net()), forLayers, distance);

                // A net with no logical differential pair gives null here, and only the one net is
                // processed.
                DataModel.Wrappers.DifferentialPair diffNet =
                    (DataModel.Wrappers.DifferentialPair)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(Options.GetState_Net())
                        ?.GetLogicalDifferentialPair();

                if (diffNet != null)
                {
                    DoNetProcess(
                        diffNet.GetOtherNet((DataModel.Wrappers.Net)DataModel.Common.Utils.ConvertPrimitive<DataModel.Wrappers.Primitive>(Options.GetState_Net())),
                        forLayers, distance);
                }

                this.ProcessStatus.StatusBox1("");
            }
        }

        /// <summary>
        /// Fills the pre-created IPCB_Polygon2 with the pre-created IContour's vertices
        /// </summary>
        /// <param name="destPoly">The pre-created IPCB_Polygon2 which we will fill with vertices</param>
        /// <param name="sourceContour">The pre-created IContour, vertices of which we will put into destination polygon</param>
        private void FillPolygonSegmentArray(PCBInterfaces.IPCB_Polygon2 destPoly, IContour sourceContour)
        {
            // Writes one line segment per vertex plus a closing segment at index count that
            // repeats vertex 0; four vertices give segments 0 to 4, with segment 4 equal to vertex
            // 0.
            destPoly.SetState_PointCount(sourceContour.Count());
            for (int i = 0, cnt = sourceContour.Count(); i <= cnt; i++)
            {
                Pcb.Common.RT_Geometry.TPoint2D v = sourceContour.GetVertex(i % cnt);

                RT_PCB.TPolySegment t = default(RT_PCB.TPolySegment);
                t.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                // Clipper vertices are doubles and are rounded to the nearest integer coordinate.
                t.vx = (int)Math.Round(v.x);
                t.vy = (int)Math.Round(v.y);

                destPoly.SetState_Segments(i, t);
            }

            // The polygon's size is recomputed only after all segments are set.
            destPoly.SetState_XSizeYSize();
        }

        private void MakeCopper()
        {
            Common.PolygonHelper polyHelper = new Common.PolygonHelper();
            // Nothing is created unless copper or a cutout is requested in the options.
            if (Options.GetState_AddCopper() || Options.GetState_AddPolyCutout())
            {
                this.ProcessStatus.StatusBox1("Via shielding : Add shielding copper");
                //Clear our polygons on layers
                this.polygonLayers = new Dictionary<TV7_Layer, IPolygon>();

                //Create polycutouts, if checked
                if (Options.GetState_AddPolyCutout())
                {
                    //Creation of polycutouts and union of the layers
                    CreateContoursOnLayers(true, Options.GetState_Distance() - 2000);

                    //Creating poly regions
                    foreach (TV7_Layer layer in polygonLayers.Keys)
                    {
                        // Each contour of a layer's union becomes its own cutout region on that
                        // layer, tagged with the shielding union index and registered on the
                        // board.
                        if (polygonLayers.ContainsKey(layer))
                        {
                            IPolygon tempPolygon = polygonLayers[layer];
                            for (int i = 0; i < tempPolygon.Count(); i++)
                            {
                                Pcb.DataModel.Wrappers.PolyRegion polyRegion = new DataModel.Wrappers.PolyRegion();
                                polyRegion.UnionIndex = this.unionIndex;
                                polyRegion.Kind = RT_PCB.TRegionKind.eRegionKind_Cutout;
                                polyRegion.Layer = (TV7_LayerWrapper)layer;

                                polyRegion.SetOutlineContour(tempPolygon.GetContour(i));
                                (Options.GetState_Board() as PCBInterfaces.IPCB_Board2).RegisterWithPrimaryWarehouse(DataModel.Wrappers.Common.Utils.ConvertPrimitive(polyRegion));
                            }
                        }
                    }
                }

                //Create poly copper, if checked
                if (Options.GetState_AddCopper())
                {
                    //Creation of polycoppers and union of the layers
                    CreateContoursOnLayers(true, Options.GetState_Distance() + Options.GetState_RowCount() * this.maxViaSize + (Options.GetState_RowCount() - 1) * Options.GetState_RowStep() + 2000);

                    //Creating poly regions
                    foreach (TV7_Layer layer in polygonLayers.Keys)
                    {
                        // Copper shapes were expanded by Distance + RowCount·viaSize + (RowCount −
                        // 1)·RowStep + 2000; Distance 1000, two rows, via size 1000 and RowStep
                        // 500 give 1000 + 2000 + 500 + 2000 = 5500.
                        if (polygonLayers.ContainsKey(layer))
                        {
                            IPolygon tempPolygon = polygonLayers[layer];
                            for (int i = 0; i < tempPolygon.Count(); i++)
                            {
                                // Each contour becomes a separate solid polygon on the via net,
                                // carrying the union index, with no pour-over and with island
                                // removal and dead-copper drawing turned off.
                                PCBInterfaces.IPCB_Polygon2 polygon = GlobalVars.PCBServer.PCBObjectFactory(TObjectId.ePolyObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default) as PCBInterfaces.IPCB_Polygon2;
                                polygon.SetState_UnionIndex(this.unionIndex);
                                polygon.SetState_Layer(global::PCB.V7_Layer.V7ToV6(layer));
                                polygon.SetState_Net(Options.GetState_ViaNet());
                                polygon.SetState_PourOver(TPolygonPourOver.ePolygonPourOver_None);
                                polygon.SetState_PolyHatchStyle(TPolyHatchStyle.ePolySolid);
                                polygon.SetState_RemoveIslandsByArea(false);
                                polygon.SetState_DrawDeadCopper(false);

                                FillPolygonSegmentArray(polygon, tempPolygon.GetContour(i));

                                (Options.GetState_Board() as PCBInterfaces.IPCB_Board2)?.RegisterWithPrimaryWarehouse(polygon);

                                // Only polygons that are not shelved are rebuilt, inside a
                                // BeginModify/EndModify pair, so the pour is computed from the new
                                // outline.
                                if (!polygon.GetState_Shelved())
                                {
                                    polygon.BeginModify();
                                    polygon.Rebuild();
                                    polygon.EndModify();
                                }
                            }
                        }
                    }
                }
                this.ProcessStatus.StatusBox1("");
            }
        }

        /// <summary>
        /// С оздает и располагает переходные в заданных отдельных областях
        /// если заданы Step и Params.Stagger == true  то располагает их тоже и в смежных областях
        /// </summary>
        /// <param name="board">Board</param>
        /// <param name="viaShieldingSU">Via shielding SmartUnion</param>
        public void PlaceObjectsAroundNet(Pcb.DataModel.Wrappers.Board board,
            Pcb.DataModel.Wrappers.ViaShieldingSU viaShieldingSU, bool showResultMessage = true)
        {
            // The smart union and the board are also used through their interface forms, from
            // which the options, progress controller and status box are read.
            RT_PCB.IPCB_ViaShieldingSU vssu =
                DataModel.Wrappers.Common.Utils.ConvertPrimitive(viaShieldingSU) as RT_PCB.IPCB_ViaShieldingSU;
            PCBInterfaces.IPCB_Board2 brd = DataModel.Wrappers.Common.Utils.ConvertPrimitive(board) as PCBInterfaces.IPCB_Board2;

            // Setting controllers
            this.PercentController = brd.GetState_PercentController();
            this.ProcessStatus = brd.GetState_ProcessStatus();

            // Marked unfilled until the end shows that at least one via was placed.
            vssu.SetState_IsFilled(false);
            Options = vssu.GetState_Options();
            // The via size must be known before the contours are built, because the first offset
            // uses half of it.
            maxViaSize = GetMaxSizeVia();
            
            Pcb.DataModel.Wrappers.TrivialUnionManager unionManager = board.TrivialUnionManager;

            // Builds MainPolygon, the row-one via path, from the net or the object list.
            CreateContoursOnLayers(false);

            // A union index of 0 means the smart union has none yet, so a new shielding union ID
            // is generated and given to both the template via and the smart union; otherwise the
            // existing index is reused.
            if (viaShieldingSU.UnionIndex == 0)
            {
                unionIndex = unionManager.GenerateUnionID(RT_PCB.TUnionTypeID.eVIA_Shielding_Union, true);
                Options.GetState_TemplateVia().SetState_UnionIndex(unionIndex);
                viaShieldingSU.UnionIndex = unionIndex;
            }
            else
            {
                unionIndex = vssu.GetState_UnionIndex();
            }

            board.UnionManager.RegisterUnion(viaShieldingSU);

            // Runs after the union index is settled, because the cutouts and copper it creates
            // carry that index.
            this.MakeCopper();

            // Row one spaces vias at a fixed pitch along MainPolygon; each later row uses vertices
            // of an offset of the row-one via path.
            rowCounter = 1;
            while (rowCounter <= Options.GetState_RowCount())
            {
                if (rowCounter == 1)
                {
                    FirstVia = 0;
                    LastVia = 0;

                    for (int contourNumber = 0; contourNumber < MainPolygon.Count(); contourNumber++)
                    {
                        int cnt = 0;
                        int end = MainPolygon.GetContour(contourNumber).Count() - 1;

                        // parameter ( maxViaSize + Options.GetState_Step()) we take from the user
                        int stpVia = maxViaSize + Options.GetState_Step();

                        //Search for the first vertexes that contain enough distance for a via
                        while (end > -1)
                        {
                            // Walks back from the last vertex to the last one that is at least one
                            // pitch from vertex 0, so the end of the loop gets no via crowding the
                            // first; with pitch 1500, trailing vertices within 1500 of vertex 0
                            // are dropped.
                            Pcb.Common.RT_Geometry.TPoint2D first = MainPolygon.GetContour(contourNumber).GetVertex(0);
                            Pcb.Common.RT_Geometry.TPoint2D second =
                                MainPolygon.GetContour(contourNumber).GetVertex(end);
                            if (Pcb.Common.RT_Geometry.Distance(first.x, first.y, second.x, second.y) >= stpVia)
                            {
                                break;
                            }
                            end--;
                        }

                        // If no vertex after vertex 0 is far enough away, the contour is skipped
                        // entirely and gets no via at all.
                        if (end <= 0) continue;

                        IContour contour = MainPolygon.GetContour(contourNumber);
                        //Cycle that assigns currVert and nextVert value and puts vias
                        currVert.X = contour.GetVertex(cnt).x;
                        currVert.Y = contour.GetVertex(cnt).y;
                        currViaXy = currVert;
                        // The first via sits exactly on vertex 0 and starts the even stepping.
                        PlaceVia((int)currViaXy.X, (int)currViaXy.Y);
                        // currLine is true only for the first segment, because the first via lies
                        // on it; after each segment it is set false, so the next segment starts in
                        // the corner case of FindAndPlaceVia.
                        currLine = true;

                        //Place vias along the path between currVert and nextVert
                        this.PercentController.InitPercent(
                            string.Format("Via shielding : Add contour {0} in row {1}", contourNumber, rowCounter),
                            false);
                        this.PercentController.SetTotalPercentCount(end);

                        // Visits segments up to vertex end; when cnt reaches the contour's last
                        // index, nextVert is that same vertex, so no closing edge back to vertex 0
                        // is walked.
                        while (cnt < (end + 1))
                        {
                            if (cnt == contour.Count() - 1)
                            {
                                nextVert.X = contour.GetVertex(cnt).x;
                                nextVert.Y = contour.GetVertex(cnt).y;
                            }
                            else
                            {
                                nextVert.X = contour.GetVertex(cnt + 1).x;
                                nextVert.Y = contour.GetVertex(cnt + 1).y;
                            }

                            // parameter (maxViaSize + Options.GetState_Step()) we take from the user
                            FindAndPlaceVia(maxViaSize + Options.GetState_Step());
                            cnt++;
                            currLine = false;
                            // The next segment starts where this one ended, while currViaXy keeps
                            // the last via so the spacing carries across the corner.
                            currVert = nextVert;

                            this.PercentController.UpdatePercent();
                        }

                        this.PercentController.ResetPercent();

                        if (prims.Count() > 0)
                        {
                            //Creation of a second polygon
                            IPCB_Contour contour_1 = GlobalVars.PCBServer.PCBContourFactory();

                            // Builds a contour through this contour's vias, entries FirstVia to
                            // LastVia − 1 of prims; odd-numbered points are shifted by one unit in
                            // x and y, so a second via at (500,200) is added as (501,201).
                            int n = LastVia - FirstVia;
                            for (int i = 0; i < n; i++)
                            {
                                DataModel.Wrappers.Via via =
                                    (DataModel.Wrappers.Via)prims.At(i + FirstVia);
                                contour_1.AddPoint(via.x + i % 2, via.y + i % 2);
                            }

                            // The next contour's vias start after LastVia.
                            FirstVia = LastVia + 1;
                            // At the end of row one AnotherPolygon holds one via-path contour per
                            // contour that produced one; it is the base for every later row.
                            AnotherPolygon.AddContour(ClipperService.CreateContour(contour_1.GetState_VertexList()));
                        }

                    }
                }
                else
                {
                    //Cycle that goes throuth the contours and places vias at an offset
                    for (int contourNumber = 0; contourNumber < MainPolygon.Count(); contourNumber++)
                    {
                        // Later rows place vias on vertices, or on edge midpoints when staggering,
                        // rather than at a fixed pitch along the path.
                        int cnt = 0;
                        IContour contour = MainPolygon.GetContour(contourNumber);

                        int end = contour.Count() - 1;

                        // Contours with fewer than two vertices are skipped.
                        if (end <= 0)
                            continue;

                        //Cycle assigning currVert and nextVert values and placing vias
                        currVert.X = contour.GetVertex(cnt).x - (cnt % 2);
                        currVert.Y = contour.GetVertex(cnt).y - (cnt % 2);
                        currViaXy = currVert;

                        this.PercentController.InitPercent(
                            string.Format("Via shielding : Add contour {0} in row {1}", contourNumber, rowCounter),
                            false);
                        this.PercentController.SetTotalPercentCount(end);

                        while (cnt <= end)
                        {
                            if (cnt == contour.Count() - 1)
                            {
                                // The last vertex connects back to vertex 0, so unlike row one the
                                // closing edge is included; for odd cnt both ends of the edge are
                                // shifted down by one unit.
                                nextVert.X = contour.GetVertex(0).x - (cnt % 2);
                                nextVert.Y = contour.GetVertex(0).y - (cnt % 2);
                            }
                            else
                            {
                                nextVert.X = contour.GetVertex(cnt + 1).x - (cnt % 2);
                                nextVert.Y = contour.GetVertex(cnt + 1).y - (cnt % 2);
                            }

                            // An edge shorter than roughly one pitch is skipped without moving
                            // currVert, so the next edge is measured from the same start; with
                            // Step 500 and via size 1000 the threshold is 1400, and an edge of
                            // 1200 is skipped.
                            double vertDist =
                                Pcb.Common.RT_Geometry.Distance(currVert.X, currVert.Y, nextVert.X, nextVert.Y);

                            // parameter(-100) is the standard error, it is needed for vias not to be equal by size to 
                            // the polyCutout, otherwise traces and copper won't connect
                            if (vertDist > Options.GetState_Step() + maxViaSize - 100)
                            {
                                // The first edge, at cnt 0, only moves currVert forward and places
                                // nothing.
                                if (cnt > 0)
                                {
                                    // On even rows with Stagger set, vias go at edge midpoints,
                                    // which offsets them from the odd rows, where vias sit on
                                    // vertices.
                                    if (rowCounter % 2 == 0 && Options.GetState_Stagger())
                                    {
                                        // put vias not only at vertices 
                                        currViaXy.X = (currVert.X + nextVert.X) / 2;
                                        currViaXy.Y = (currVert.Y + nextVert.Y) / 2;
                                    }
                                    else
                                    {
                                        currViaXy = nextVert;
                                    }

                                    PlaceVia((int)currViaXy.X, (int)currViaXy.Y);

                                    // An edge longer than two pitches also gets a via halfway
                                    // between this via and the previous one; with a pitch of 1500,
                                    // an edge of 3200 qualifies.
                                    if (vertDist > (Options.GetState_Step() + maxViaSize) * 2)
                                    {
                                        PlaceVia((int)((currViaXy.X + prevViaXy.X) / 2),
                                            (int)((currViaXy.Y + prevViaXy.Y) / 2));
                                    }

                                    prevViaXy = currViaXy;
                                }

                                currVert = nextVert;
                            }

                            cnt++;

                            this.PercentController.UpdatePercent();
                        }

                        this.PercentController.ResetPercent();
                    }
                }

                // Before every row but the last, MainPolygon is rebuilt from a copy of
                // AnotherPolygon, so the row-one via path itself stays unchanged, and is then
                // expanded by the between-row branch of UnionContours.
                if (rowCounter < Options.GetState_RowCount())
                {
                    MainPolygon = AnotherPolygon.Replicate();

                    UnionContours(null, null, false, 0);
                }

                rowCounter++;
            }

            // With no vias placed, the smart union stays unfilled, no message is shown and nothing
            // is added to the union.
            if (prims.Count() > 0)
            {
                vssu.SetState_IsFilled(true);

                if (showResultMessage)
                {
                    DXP.Utils.ShowInfo(
                        prims.Count().ToString() + " Shielding vias added to net " + Options.GetState_Net()?.GetState_Name()
                        , "");
                }

                unionManager.AddObjectsToUnion(unionIndex, prims, true, RT_PCB.TUnionTypeID.eVIA_Shielding_Union);
            }

            // The union type is updated whether or not any vias were placed.
            unionManager.UpdateUnionType(vssu.GetState_UnionIndex(), Common.Utils.SmartUnionObjectTypeToUnionTypeId(vssu.GetState_UnionType()), true);

            Marshal.ReleaseComObject(DistanceChecker);
            DistanceChecker = null;
            // ViaPitch is stored as Step plus the template via size, the same pitch row one used;
            // 500 + 1000 gives 1500.
            viaShieldingSU.Options.ViaPitch = viaShieldingSU.Options.Step + viaShieldingSU.Options.TemplateVia.MaxSizeSignalLayers;
            viaShieldingSU.UsedImprovedRebuild = false;

        }
    }
}

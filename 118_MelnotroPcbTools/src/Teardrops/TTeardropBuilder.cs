/*
 * Adds or removes teardrop fillets where tracks and arcs meet pads, vias, crossing tracks and
 * T-junctions on a PCB board. Execute loads the options (from parameters, else a dialog), sizes
 * the progress bar, then walks the filtered signal- and multilayer primitives. For each one it
 * either builds fillet contours against its touching primitives or queues existing teardrops for
 * deletion. Nothing is changed on the board during the walk: deletions collect in filletList[0]
 * and new regions in filletList[1], and FlushFilletList applies both afterwards. Same-width track
 * pairs are gathered into a T-junction list during the add pass and filleted after the walk ends;
 * pressing ESC can stop either pass early.
 */
using System;
using System.Collections.Generic;

using DXP;
using RT_PCB;
using RT_ParameterList;
using DatamodelCompatibility_intf;

using PolygonClipper_intf;

using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Iterators;

using static Melnotro.Pcb.Common.BaseGeometry;

using IPCB_Board2 = PCBInterfaces.IPCB_Board2;
using Polygon = Melnotro.PolygonClipper.Polygon;
using PrimPrim = Melnotro.Pcb.DataModel.Common.PrimPrim;
using PrimUtils = Melnotro.Pcb.DataModel.Common.PrimUtils;
using DataModelUtils = Melnotro.Pcb.DataModel.Common.Utils;
using WrapperUtils = Melnotro.Pcb.DataModel.Wrappers.Common.Utils;

namespace Melnotro.Pcb.Tools.Teardrops;

public static partial class TeardropBuilder
{
    public partial class TTeardropBuilder
    {
        /// <summary>
        /// Windows message ids for key-down and system key-down, which CheckAbort inspects;
        /// PM_REMOVE makes PeekMessage take each message it reads off the queue.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const uint PM_REMOVE = 1;

        /// <summary>
        /// fBoard is used for iteration and for warehouse registration in FlushFilletList; iBoard,
        /// derived from it in the constructor, supplies the progress controller and the options
        /// dialog.
        /// </summary>
        private readonly Board fBoard;
        private readonly IPCB_Board2 iBoard;

        /// <summary>
        /// Handed to Import_FromParameters in Execute; when that import returns false, the options
        /// dialog is shown instead.
        /// </summary>
        private IParameterList fParameters;
        private int miscCount;

        /// <summary>
        /// Two-slot staging area. Slot 0 holds existing teardrop primitives queued by
        /// RemoveTearDrop; slot 1 holds new PolyRegion fillets queued by RegisterFilletOnBoard.
        /// Board changes are deferred until FlushFilletList, after the iterator pass has finished.
        /// </summary>
        private List<Primitive>[] filletList;
        /// <summary>
        /// Cleared at the start of an add pass when T-junctions are enabled, filled with touching
        /// track pairs by AddDropsOnTouchingTracks, and consumed by AddDropsOnCollectedTJunctions.
        /// </summary>
        private TeardropTJunctionNodeList.TTeardropTJunctionNodeList fTJunctionNodes;
        
        private ViolationReport fViolationReport; 
        /// <summary>
        /// Report counters, reset at the start of each add pass; the visited counts rise once per
        /// pad or via that passes the polygon, keepout and selection tests.
        /// </summary>
        private int reportPadVisited;
        private int reportViaVisited;
        private int reportPadFailed;
        private int reportViaFailed;

        /// <summary>
        /// Set only when the user confirms an abort in CheckAbort; while it is true, CheckAbort
        /// returns true without reading any messages.
        /// </summary>
        private bool fTearDropAborted;

        private readonly ITeardropOptions fOptions;

        /// <summary>
        /// When true, RemoveDropsOnSelected neither checks for ESC nor updates the progress bar.
        /// </summary>
        public bool SilentMode = false;

        public TTeardropBuilder(Board board)
        {
            fBoard = board;
            iBoard = WrapperUtils.GetIPCBBoard(board);

            // Both slots are filled with lists here, before RegisterFilletOnBoard, RemoveTearDrop
            // or FlushFilletList run.
            filletList = new List<Primitive>[2];
            // Both slots are plain lists from the start, so the queueing methods can add to them
            // without null checks.
            filletList[0] = new List<Primitive>();
            filletList[1] = new List<Primitive>();
        }

        // Added to assist with processing tracks and arcs with the same method
        private bool TryGetSourceAndDestTrackOrArc(Primitive aPrimitive1, Primitive aPrimitive2, out Primitive aSourcePrimitive, out Primitive aDestPrimitive)
        {
            // Decides which primitive is the source, the one whose touching teardrops
            // RemoveDropsBetweenObjects inspects. When both are tracks or arcs, the narrower one
            // is the source. For example, widths 10 and 20 give the width-10 primitive as source;
            // equal widths keep aPrimitive1 as source. When only one is a track or arc, that one
            // is the source. When neither is, both outputs are null and the result is false.
            bool result;

            if ((aPrimitive1.ObjectID == TObjectId.eTrackObject || aPrimitive1.ObjectID == TObjectId.eArcObject) &&
                (aPrimitive2.ObjectID == TObjectId.eTrackObject || aPrimitive2.ObjectID == TObjectId.eArcObject))
            { // Object 1 & Object 2 are both tracks or Arcs
                if (TeardropUtils.GetTracOrArcWidth(aPrimitive1) <= TeardropUtils.GetTracOrArcWidth(aPrimitive2))
                { // Object 1 smaller than or same as Object 2
                    aSourcePrimitive = aPrimitive1;
                    aDestPrimitive = aPrimitive2;
                    result = true;
                }
                else
                { // Object 2 smaller than Object 1
                    aSourcePrimitive = aPrimitive2;
                    aDestPrimitive = aPrimitive1;
                    result = true;
                }
            }
            else if (aPrimitive1.ObjectID == TObjectId.eTrackObject || aPrimitive1.ObjectID == TObjectId.eArcObject)
            { // Object 1 only is a track or Arc
                aSourcePrimitive = aPrimitive1;
                aDestPrimitive = aPrimitive2;
                result = true;
            }
            else if (aPrimitive2.ObjectID == TObjectId.eTrackObject || aPrimitive2.ObjectID == TObjectId.eArcObject)
            { // Object 2 only is a track or Arc
                aSourcePrimitive = aPrimitive2;
                aDestPrimitive = aPrimitive1;
                result = true;
            }
            else
            { // Neither Object is a track or Arc
                aSourcePrimitive = null;
                aDestPrimitive = null;
                result = false;
            }

            return result;
        }

        // Added to assist with processing tracks and arcs with the same method
        private int GetIntersection(Primitive p1, Primitive p2, ref GeoPointType intersection1, ref GeoPointType intersection2)
        {
            // Only two ordered cases are handled: track with track, which yields at most one point
            // through LineIntersect, and track (p1) with arc (p2), which yields up to two. Any
            // other pairing, including arc with track or arc with arc, returns 0 and leaves both
            // out points untouched.
            ThinArcType arc1;
            arc1 = new ThinArcType();

            int intersections = 0;

            if (p1.ObjectID == TObjectId.eTrackObject && p2.ObjectID == TObjectId.eTrackObject)
            {
                LineType line1 = TeardropUtils.GetLineFromTrack(p1, 0);
                LineType line2 = TeardropUtils.GetLineFromTrack(p2, 0);

                if (LineIntersect(line1, line2, true, ref intersection1))
                { // IntersectionFound
                    // LineIntersect fills only intersection1, so a hit between two tracks always
                    // counts as one point.
                    intersections = 1;
                }
            }
            else if (p1.ObjectID == TObjectId.eTrackObject && p2.ObjectID == TObjectId.eArcObject)
            {
                // The arc's centre, radius, end points and angles are copied into a ThinArcType so
                // the geometry helper can work on it.
                LineType line1 = TeardropUtils.GetLineFromTrack(p1, 0);
                arc1.Cx = ((Arc)p2).x;                  // X-Center
                arc1.Cy = ((Arc)p2).y;                  // Y-Center
                arc1.Radius = ((Arc)p2).Radius;         // Radius
                arc1.Sx = ((Arc)p2).Sx;                 // X-Start Vertex
                arc1.Sy = ((Arc)p2).Sy;                 // Y-Start Vertex
                arc1.Ex = ((Arc)p2).Ex;                 // X-End Vertex
                arc1.Ey = ((Arc)p2).Ey;                 // Y-End Vertex
                arc1.Angle1 = ((Arc)p2).Angle1;         // Start Angle
                arc1.Angle2 = ((Arc)p2).Angle2;         // End Angle

                // Evaluate intersection between infinite line and finite arc
                IntArcLine(arc1, line1, ref intersection1, ref intersection2, ref intersections);
            }

            return intersections;
        }

        // Added to assist with processing tracks and arcs with the same method
        private int TrackOrArcWidth(Primitive p)
        {
            // A track's width is truncated to int, and an arc uses its LineWidth. Any other kind,
            // such as a pad or via, gives 0, which never equals a real track width in the
            // comparisons made by AddDropsOnTouchingTracks.
            int result = 0;

            if (p.ObjectID == TObjectId.eTrackObject)
            {
                result = (int)((Track)p).Width;
            }
            else if (p.ObjectID == TObjectId.eArcObject)
            {
                result = ((Arc)p).LineWidth;
            }
            return result;
        }



        private void InitProgress()
        {
            // With an empty filter no total is set, and the add or remove pass also returns at
            // once.
            if (SetHelper.IsEmpty(GetFilter()))
            {
                return;
            }

            // Counts primitives that pass the same filter, layer and polygon/keepout/selection
            // tests as the add pass, and hands the count to the progress controller as its total.
            int totalCount = 0;
            BoardIterator iterator = new BoardIterator(fBoard);
            try
            {
                iterator.SetState_FilterObject(GetFilter());
                // The layer set is every signal layer plus the multilayer, so through-hole pads
                // and vias are visited too.
                iterator.SetState_FilterLayers(DataModelUtils.GetLayerSetUtils()?.SignalLayers().Include(TV7_LayerWrapper.MultiLayer().Value));
                iterator.SetState_FilterMethod(TIterationMethod.eProcessAll);

                Primitive p = iterator.First();
                while (p != null)
                {
                    if (p.vPolygon == null && !p.IsKeepout())
                    {
                        if (!fOptions.GetState_SelectedObjectsOnly() || p.Selected)
                        {
                            totalCount++;
                        }
                    }

                    p = iterator.Next();
                }
            }
            finally
            {
                // The iterator is disposed in finally, so it is released even if counting throws.
                iterator.Dispose();
            }

            iBoard.GetState_PercentController().SetTotalPercentCount(totalCount);
        }



        private void Execute_AddDrops()
        {
            // Both passes use the object filter returned by GetFilter.
            AddDropsOnSelected(GetFilter());
        }

        private void Execute_RemoveDrops()
        {
            RemoveDropsOnSelected(GetFilter());
        }

        // Add teardrops at touching points of selected pads and vias
        private void AddDropsOnSelected(TObjectSet filter)
        {
            // An empty filter ends the pass before the T-junction list or the report counters are
            // touched.
            if (SetHelper.IsEmpty(filter))
            {
                return;
            }

            using (BoardIterator iterator = new BoardIterator(fBoard))
            {
                iterator.SetState_FilterObject(filter);
                iterator.SetState_FilterLayers(DataModelUtils.GetLayerSetUtils()?.SignalLayers().Include(TV7_LayerWrapper.MultiLayer().Value));
                iterator.SetState_FilterMethod(TIterationMethod.eProcessAll);

                Primitive p = iterator.First();
                if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTJunction))
                {
                    fTJunctionNodes.Clear();
                }

                reportPadVisited = 0;
                reportViaVisited = 0;
                reportPadFailed = 0;
                reportViaFailed = 0;

                while (p != null)
                {
                    // Aborting returns from inside the using block, so the iterator is still
                    // disposed. Collected T-junctions are not processed, but fillets queued so far
                    // stay in filletList, and Execute still flushes them.
                    if (CheckAbort())
                    {
                        return;
                    }
                    // Progress advances once per iterated primitive, before any of the filtering
                    // below.
                    iBoard.GetState_PercentController().UpdatePercent();
                    
                    if (p.vPolygon == null && !p.IsKeepout())
                    {
                        if (!fOptions.GetState_SelectedObjectsOnly() || p.Selected)
                        {
                            if (p.ObjectID == TObjectId.ePadObject)
                            {
                                reportPadVisited++;
                            }
                            if (p.ObjectID == TObjectId.eViaObject)
                            {
                                reportViaVisited++;
                            }

                            // The primitive is passed whatever its kind; pads, vias and tracks
                            // each take a different branch inside AddDropsOnTouchingTracks.
                            AddDropsOnTouchingTracks(p);
                        }
                    }

                    p = iterator.Next();
                }

                // T-junctions are handled only after the loop, once every touching pair from every
                // visited primitive has been collected.
                if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTJunction))
                {
                    AddDropsOnCollectedTJunctions();
                }
            }
        }

        // Add teardrops at touching points between track and touching pads and vias and other tracks
        private void AddDropsOnTouchingTracks(Primitive trackOrArc)
        {
            // Builds a temporary pad centred on a rounded point, with the given size in the
            // top-layer X and Y stack entries. For example, centre (100.6, 49.4) gives x = 101 and
            // y = 49.
            Pad CreateDummyPad(GeoPointType center, int radius, TV7_LayerWrapper layer)
            {
                return new Pad()
                {
                    OwnerBoard = trackOrArc.OwnerBoard,
                    x = (int)Math.Round(center.x),
                    y = (int)Math.Round(center.y),
                    Layer = layer,
                    StackSizeX = { [(TV7_LayerWrapper)TV6_Layer.eTopLayer] = radius },
                    StackSizeY = { [(TV7_LayerWrapper)TV6_Layer.eTopLayer] = radius },
                    MultiLayerHighBits = 0
                };
            }

            // Stands a via in for a pad: the position is copied, and the via's stack size on the
            // given layer goes into the top-layer X and Y entries, so AddFilletTearDrop can treat
            // it as a pad.
            Pad CreateDummyPadByVia(Via via, TV7_LayerWrapper layer)
            {
                return new Pad()
                {
                    x = via.x,
                    y = via.y,
                    Layer = layer,
                    StackSizeX = { [(TV7_LayerWrapper)TV6_Layer.eTopLayer] = via.StackSize[layer] },
                    StackSizeY = { [(TV7_LayerWrapper)TV6_Layer.eTopLayer] = via.StackSize[layer] },
                    MultiLayerHighBits = 0,
                    OwnerBoard = trackOrArc.OwnerBoard
                };
            }

            GeoPointType intersection1;
            intersection1 = new GeoPointType();
            GeoPointType intersection2;
            intersection2 = new GeoPointType();

            // Collects every primitive that touches this one on the same layer; each is examined
            // in turn below.
            ListContainer lc = new ListContainer();
            PrimPrim.GetState_TouchingPrimitivesForPrimitive(trackOrArc, lc, TCollisionCheckMode.eSameLayer);
            for (int i = 0, j = lc.Count(); i < j; i++)
            {
                Primitive tp = (Primitive)lc.At(i);
                // Touching primitives are skipped unless they are on a signal layer or on the
                // multilayer.
                if (!tp.Layer.IsSignalLayer())
                {
                    if (!tp.Layer.IsMultiLayer())
                    {
                        continue;
                    }
                }

                if (tp.vPolygon == null && !tp.IsKeepout())
                {
                    // A touching track whose width exactly equals this primitive's width (for
                    // example 10 and 10) never gets a fillet here. It is only recorded as a
                    // possible T-junction when that option is on.
                    if (tp.ObjectID == TObjectId.eTrackObject && TrackOrArcWidth(trackOrArc) == TrackOrArcWidth(tp))
                    {   // Same width track, wrong object for touch checking, add to T-Junction list
                        if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTJunction))
                        {
                            fTJunctionNodes.AddTouchingPair(trackOrArc, tp);
                        }
                    }
                    else if (!tp.TearDrop())
                    {   // Prevent removal of teardrops from tracks overlapping each other
                        // When both are tracks, only the wider side (or equal, already caught
                        // above) continues. A 20-wide track touching a 10-wide one proceeds, while
                        // the reverse is skipped, so a pair is not processed from both ends.
                        if (trackOrArc.ObjectID != TObjectId.eTrackObject ||
                            tp.ObjectID != TObjectId.eTrackObject ||
                            TrackOrArcWidth(trackOrArc) >= TrackOrArcWidth(tp))
                        {
                            if (trackOrArc.ObjectID == TObjectId.eTrackObject &&
                                tp.ObjectID == TObjectId.eTrackObject)
                            { // Both objects are Tracks, if options contain T-Junctions, add to list for check
                                // Unequal-width track pairs are also recorded for the T-junction
                                // pass.
                                if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTJunction))
                                {
                                    fTJunctionNodes.AddTouchingPair(trackOrArc, tp);
                                }
                            }

                            // From here the touching primitive is a track or arc, and the branch
                            // depends on the kind of the iterated primitive.
                            if (tp.ObjectID == TObjectId.eTrackObject ||
                                tp.ObjectID == TObjectId.eArcObject)
                            { // Evaluate between Tracks and Arcs | Arcs and Arcs
                                if (trackOrArc.ObjectID == TObjectId.ePadObject)
                                {
                                    Pad p = (Pad)trackOrArc;
                                    // With only the Pad option on, only non-multilayer pads pass;
                                    // with only ViaPad on, only multilayer pads pass; with both
                                    // on, every pad passes.
                                    if ((fOptions.GetState_ObjectEnabled(TTeardropObject.ePad) && fOptions.GetState_ObjectEnabled(TTeardropObject.eViaPad)) ||
                                        ((!fOptions.GetState_ObjectEnabled(TTeardropObject.ePad) || p.Layer != TV7_LayerWrapper.MultiLayer()) &&
                                         (!fOptions.GetState_ObjectEnabled(TTeardropObject.eViaPad) || p.Layer == TV7_LayerWrapper.MultiLayer())))
                                    {
                                        // Existing teardrops between the two are queued for
                                        // deletion before new ones are built, so running the pass
                                        // again replaces fillets rather than stacking them.
                                        RemoveDropsBetweenObjects(p, tp);
                                        AddFilletTearDrop(p, tp, TTeardropObject.ePad);
                                    }
                                }
                                else if (trackOrArc.ObjectID == TObjectId.eViaObject)
                                {
                                    Pad pad = CreateDummyPadByVia((Via)trackOrArc, tp.Layer);
                                    try
                                    {
                                        RemoveDropsBetweenObjects(trackOrArc, tp);
                                        AddFilletTearDrop(pad, tp, TTeardropObject.eViaPad);
                                    }
                                    finally
                                    {
                                        pad.Dispose();
                                    }
                                }
                                else if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTrackCross))
                                {
                                    // With an arc as the iterated primitive, GetIntersection
                                    // returns 0 and no crossing fillet is made.
                                    int intersections = GetIntersection(trackOrArc, tp, ref intersection1, ref intersection2);
                                    if (intersections > 0)
                                    {
                                        // A temporary pad is placed at the crossing point, sized
                                        // to the iterated track's width. It is moved to the
                                        // multilayer, which makes AddFilletTearDrop build the
                                        // fillet in region form.
                                        Pad pad = CreateDummyPad(intersection1, TrackOrArcWidth(trackOrArc), trackOrArc.Layer);
                                        pad.Layer = (TV7_LayerWrapper)TV6_Layer.eMultiLayer;
                                        try
                                        {
                                            RemoveDropsBetweenObjects(trackOrArc, tp);
                                            AddFilletTearDrop(pad, tp, TTeardropObject.eTrackCross);
                                        }
                                        finally
                                        {
                                            pad.Dispose();
                                        }
                                    }
                                    // A second point can come only from the track-with-arc case,
                                    // where a line can cut an arc twice.
                                    if (intersections == 2)
                                    {
                                        Pad pad = CreateDummyPad(intersection2, TrackOrArcWidth(trackOrArc), trackOrArc.Layer);
                                        pad.Layer = (TV7_LayerWrapper)TV6_Layer.eMultiLayer;
                                        try
                                        {
                                            RemoveDropsBetweenObjects(trackOrArc, tp);
                                            AddFilletTearDrop(pad, tp, TTeardropObject.eTrackCross);
                                        }
                                        finally
                                        {
                                            pad.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The container's entries are deleted before the container itself is disposed.
            lc.DeleteAll();
            lc.Dispose();
        }

        private void RegisterFilletOnBoard(IContour aFillet, Primitive aTouchingPrimitive)
        {
            // The contour is copied with Replicate into a new geometric polygon, so the region
            // does not share the caller's contour.
            IPolygon fPoly = new Polygon(IntPtr.Zero).Implementation;
            fPoly.AddContour(aFillet.Replicate());

            PolyRegion p = new PolyRegion();

            // Set net on polygon to that of touching object
            p.vNet = aTouchingPrimitive.vNet;
            // The region takes its net, layer and mask expansions from the touching primitive, so
            // the fillet joins that copper.
            p.Layer = aTouchingPrimitive.Layer;

            p.SolderMaskExpansion = aTouchingPrimitive.SolderMaskExpansion;
            p.PasteMaskExpansion = aTouchingPrimitive.PasteMaskExpansion;
            p.PasteMaskExpansionMode = aTouchingPrimitive.PasteMaskExpansionMode;
            p.SolderMaskExpansionMode = aTouchingPrimitive.SolderMaskExpansionMode;
            p.GeometricPolygon = fPoly;

            // The teardrop flag is what the removal methods test for, so this region can later be
            // found and deleted as a teardrop.
            p.SetTearDrop(true);
            p.SetMiscFlag1(aTouchingPrimitive.ObjectID == TObjectId.ePadObject); // Object is pad
            p.SetMiscFlag2(aTouchingPrimitive.ObjectID == TObjectId.eViaObject); // Object is via
            // Queued only; the region is registered on the board when FlushFilletList runs.
            filletList[1].Add(p);
        }

        private void AddFilletTearDrop(Primitive aPadOrVia, Primitive aTouchingPrimitive, TTeardropObject aTeardropObject)
        {
            // A null array is ignored, and contours with fewer than three vertices are skipped,
            // since they cannot enclose an area.
            void RegisterFillets(IContour[] aFillets)
            {
                if (aFillets == null)
                {
                    return;
                }

                for (int i = 0, j = aFillets.Length; i < j; i++)
                {
                    if (aFillets[i] != null && aFillets[i].Count() > 2)
                    {
                        RegisterFilletOnBoard(aFillets[i], aTouchingPrimitive);
                    }
                }
            }


            IContour[] fillets = null;
            // The circular branch takes any Via, or a Pad that is rounded on the touching layer
            // with equal X and Y sizes there. Other pads fall through to the rectangular branch.
            if (aPadOrVia is Via || aPadOrVia is Pad && ((Pad)aPadOrVia).ShapeOnLayer[aTouchingPrimitive.Layer] == TShape.eRounded && ((Pad)aPadOrVia).StackSizeX[aTouchingPrimitive.Layer] == ((Pad)aPadOrVia).StackSizeY[aTouchingPrimitive.Layer])
            { // For Circular Pads and Circular Vias
                CircleType aCircle;
                aCircle = new CircleType();

                aCircle.Cx = aPadOrVia.x;
                aCircle.Cy = aPadOrVia.y;

                if (aPadOrVia is Pad pad)
                {
                    // The radius is half the layer size; for example, a stack size of 60 gives a
                    // radius of 30.
                    aCircle.Radius = pad.StackSizeX[aTouchingPrimitive.Layer] / 2.0;
                }
                else
                {
                    aCircle.Radius = ((Via)aPadOrVia).SizeOnLayer[aTouchingPrimitive.Layer] / 2.0;
                }

                // For example, a pad radius of 10 against a 24-wide track (half width 12) returns
                // with no fillet.
                if (aCircle.Radius <= TrackOrArcWidth(aTouchingPrimitive) / 2.0)
                { // Pad radius smaller than track or via radius, fillets will not be created
                  // No fillet output, so don't try to output feet
                    return;
                }

                bool forRegion = (aTeardropObject == TTeardropObject.eViaPad || aPadOrVia.Layer == (TV7_LayerWrapper)TV6_Layer.eMultiLayer);
                if (forRegion && aTeardropObject == TTeardropObject.ePad)
                {
                    aTeardropObject = TTeardropObject.eViaPad;
                }

                if (aTouchingPrimitive.ObjectID == TObjectId.eTrackObject)
                {
                    // A track is reduced to its centre line and width before being shaped against
                    // the circle.
                    fillets = TeardropContourMaker.TTeardropContourMaker.LineToCircleContour(TeardropUtils.GetLineFromTrack(aTouchingPrimitive, 0), TeardropUtils.GetTracOrArcWidth(aTouchingPrimitive), aCircle, aTeardropObject, fOptions, forRegion);
                }
                else if (aTouchingPrimitive.ObjectID == TObjectId.eArcObject)
                {
                    ThinArcType aArc;
                    {
                        // The arc's geometry is copied into a ThinArcType for the contour maker.
                        aArc = new ThinArcType();

                        aArc.Cx = ((Arc)aTouchingPrimitive).x;                 // X-Center
                        aArc.Cy = ((Arc)aTouchingPrimitive).y;                 // Y-Center
                        aArc.Radius = ((Arc)aTouchingPrimitive).Radius;        // Radius
                        aArc.Sx = ((Arc)aTouchingPrimitive).Sx;                // X-Start Vertex
                        aArc.Sy = ((Arc)aTouchingPrimitive).Sy;                // Y-Start Vertex
                        aArc.Ex = ((Arc)aTouchingPrimitive).Ex;                // X-End Vertex
                        aArc.Ey = ((Arc)aTouchingPrimitive).Ey;                // Y-End Vertex
                        aArc.Angle1 = ((Arc)aTouchingPrimitive).Angle1;        // Start Angle
                        aArc.Angle2 = ((Arc)aTouchingPrimitive).Angle2;        // End Angle
                    }

                    fillets = TeardropContourMaker.TTeardropContourMaker.ArcToCircleContour(aArc, TeardropUtils.GetTracOrArcWidth(aTouchingPrimitive), aCircle, aTeardropObject, fOptions, forRegion);
                }

                RegisterFillets(fillets);
            }
            else if (aPadOrVia is Pad pad)
            { // For Rectangular Pads
                if (aTouchingPrimitive.ObjectID == TObjectId.eTrackObject ||
                    aTouchingPrimitive.ObjectID == TObjectId.eArcObject)
                { // Touching object is a Track or Arc
                    // The contour maker may return several contours; each passes through the same
                    // null and vertex-count filter in RegisterFillets.
                    List<IContour> contours = TeardropContourMaker.TTeardropContourMaker.TrackToPadContours(aTouchingPrimitive, pad, aTouchingPrimitive.Layer, fOptions);
                    if (contours != null)
                    {
                        foreach (IContour aCont in contours)
                        {
                            RegisterFillets(new IContour[] { aCont });
                        }
                    }
                }
            }
            else if (aPadOrVia is Track && TeardropUtils.GetTracOrArcWidth(aTouchingPrimitive) == TeardropUtils.GetTracOrArcWidth(aPadOrVia))
            { // Both tracks are the same width - even if included in options T-Junction will not be knocked back
                // Both tracks are turned into centre lines, and the fillet between them uses the
                // touching primitive's width.
                LineType aLine;
                aLine = TeardropUtils.GetLineFromTrack(aTouchingPrimitive, 0);
                LineType bLine;
                bLine = TeardropUtils.GetLineFromTrack(aPadOrVia, 0);

                fillets = TeardropContourMaker.TTeardropContourMaker.LineToLineContour(aLine, bLine, TeardropUtils.GetTracOrArcWidth(aTouchingPrimitive), fOptions);
                RegisterFillets(fillets);
            }
        }



        // Add teardrops at touching points of remaining tracks joining pads and vias
        private void AddDropsOnCollectedTJunctions()
        {
            // ProcessList runs on the collected pairs before the node dictionary is read.
            fTJunctionNodes.ProcessList(fBoard);
            foreach (TeardropTJunctionNodeList.TTeardropTJunctionNode junctionNode in fTJunctionNodes.FDictionary.Values)
            {
                // Old teardrops at the node are queued for deletion before the new contour is
                // built, so a rerun does not stack fillets.
                RemoveDropsFromJunctionNode(junctionNode);

                IContour fillet = TeardropContourMaker.TTeardropContourMaker.TrackJunctionContour(junctionNode, fOptions);
                // No region is made when the contour maker returns null or the node holds no
                // tracks. Otherwise the region takes the net and layer of the node's reference
                // primitive.
                if (fillet != null && junctionNode.TrackList.Count > 0)
                {
                    RegisterFilletOnBoard(fillet, junctionNode.ReferencePrimitive);
                }
            }
        }


        // Remove teardrops between an object and tracks or arcs connected to it
        private void RemoveDropsBetweenObjects(Primitive aPrimitive1, Primitive aPrimitive2)
        {
            // Tests a point by placing a temporary via there, on the primitive's layer and net and
            // attached to the board, and asking whether it touches the primitive. The board link
            // is cleared and the via disposed in finally.
            bool PointInPrimitive(int aX, int aY, Primitive aPrimitive)
            {
                Via v = new Via();
                try
                {
                    v.x = aX;
                    v.y = aY;
                    v.Mode = TPadMode.ePadModeSimple;
                    v.Layer = aPrimitive.Layer;
                    v.HoleSize = 1;
                    v.Size = 3;
                    v.vNet = aPrimitive.vNet;
                    v.SetState_Board(fBoard);
                    return PrimPrim.PrimitivesTouch(v, aPrimitive);
                }
                finally
                {
                    v.SetState_Board(null);
                    v.Dispose();
                }
            }

            // Primitives on different logical nets never share a teardrop, so nothing is removed.
            if (!PrimUtils.SameLogicalNet(aPrimitive1, aPrimitive2))
            {
                return;
            }

            Primitive SourcePrim, DestPrim;
            // At least one of the two must be a track or arc, because the removal tests below
            // measure against the source as a track or arc.
            if (!TryGetSourceAndDestTrackOrArc(aPrimitive1, aPrimitive2, out SourcePrim, out DestPrim))
            {
                return;
            }

            ListContainer lc1 = new ListContainer();

            // only track and pad or via, arc and pad or via are used here
            ListContainer lc2 = new ListContainer();
            try
            {
                lc1.DeleteAll();
                lc2.DeleteAll();

                // A teardrop belonging to this joint touches both primitives, so both touching
                // sets are gathered and intersected through Exists below.
                PrimPrim.GetState_TouchingPrimitivesForPrimitive(SourcePrim, lc1, TCollisionCheckMode.eSameLayer);
                PrimPrim.GetState_TouchingPrimitivesForPrimitive(DestPrim, lc2, TCollisionCheckMode.eSameLayer);

                for (int i = lc1.Count() - 1; i >= 0; i--)
                {
                    Primitive aTouchingObject = (Primitive)lc1.At(i);

                    // Only teardrop primitives that appear in both touching sets are considered.
                    if (!aTouchingObject.TearDrop())
                        continue;
                    if (!lc2.Exists(aTouchingObject))
                        continue;
                    switch (aTouchingObject.ObjectID)
                    {
                        case TObjectId.eTrackObject:
                            {
                                Track track = (Track)aTouchingObject;
                                // If the start point lies in the destination, the track is queued
                                // only when its end lies in the source. Otherwise, it is queued
                                // when its start lies in the source.
                                if (PointInPrimitive(track.x1, track.y1, DestPrim))
                                {
                                    if (TeardropUtils.PointInTrackOrArc(track.x2, track.y2, SourcePrim))
                                        RemoveTearDrop(track);
                                }
                                else if (TeardropUtils.PointInTrackOrArc(track.x1, track.y1, SourcePrim))
                                {
                                    RemoveTearDrop(track);
                                }
                                break;
                            }
                        case TObjectId.eArcObject:
                            {
                                Arc arc = (Arc)aTouchingObject;
                                // Arcs follow the same rule as tracks, using the start and end
                                // vertices in place of the track's end points.
                                if (PointInPrimitive(arc.Sx, arc.Sy, DestPrim))
                                {
                                    if (TeardropUtils.PointInTrackOrArc(arc.Ex, arc.Ey, SourcePrim))
                                        RemoveTearDrop(arc);
                                }
                                else if (TeardropUtils.PointInTrackOrArc(arc.Sx, arc.Sy, SourcePrim))
                                {
                                    RemoveTearDrop(arc);
                                }
                                break;
                            }
                        case TObjectId.eRegionObject:
                            {
                                // A region is judged by the first vertex of its first contour
                                // alone; it is queued when that vertex lies in the source.
                                if (TeardropUtils.VertexInTrackOrArc(new Polygon(((PolyRegion)aTouchingObject).GeometricPolygon.GPCData()).GetContour(0).GetVertex(0), SourcePrim))
                                {
                                    RemoveTearDrop(aTouchingObject);
                                }
                                break;
                            }
                    }
                }
            }
            finally
            {
                lc1.Dispose();
                lc2.Dispose();
            }
        }

        // Remove teardrops on track junction
        private void RemoveDropsFromJunctionNode(TeardropTJunctionNodeList.TTeardropTJunctionNode aJunctionNode)
        {
            // Finds teardrop regions touching the node's reference primitive and queues those tied
            // to the node point.
            ListContainer lc = new ListContainer();
            GeoPointType aPoint = aJunctionNode.NodePoint.AsGeoPoint();

            try
            {
                PrimPrim.GetState_TouchingPrimitivesForPrimitive(aJunctionNode.ReferencePrimitive, lc, TCollisionCheckMode.eSameLayer);

                for (int i = 0, k = lc.Count(); i < k; i++)
                {
                    Primitive tp = (Primitive)lc.At(i);
                    if (tp != null && tp.ObjectID == TObjectId.eRegionObject && tp is PolyRegion)
                    {
                        if (tp.TearDrop())
                        { // Teardrop poly, might contain our point?
                            PolyRegion aPoly = (PolyRegion)tp;
                            bool aPolyHasJunctionVertex = false;
                            if (aPoly.GeometricPolygon != null)
                            { // Check for vertex equality
                                for (int j = 0, m = aPoly.GeometricPolygon.Count(); j < m; j++)
                                {
                                    IContour feet = aPoly.GeometricPolygon.GetContour(j);
                                    for (int v = 0, y = feet.Count(); v < y; v++)
                                    {
                                        // The vertex scan stops at the first vertex equal to the
                                        // node point; the break exits the inner loop and the flag
                                        // exits the outer one.
                                        if (TeardropUtils.CheckSamePoint(TeardropUtils.GeoPoint(feet.GetVertex(v)), aPoint, true))
                                        {
                                            aPolyHasJunctionVertex = true;
                                            break;
                                        }
                                    }
                                    if (aPolyHasJunctionVertex)
                                    {
                                        break;
                                    }
                                }
                            }

                            // The point-in-polygon test runs only when no vertex matched, thanks
                            // to short-circuit evaluation.
                            if (aPoly.GeometricPolygon != null && (aPolyHasJunctionVertex || new Polygon(aPoly.GeometricPolygon.GPCData()).PointIn(aPoint.x, aPoint.y)))
                            {
                                RemoveTearDrop(tp);
                            }
                        }
                    }
                }
            }
            finally
            {
                lc.DeleteAll();
                lc.Dispose();
            }
        }


        /// <summary>
        /// Only queues the primitive in filletList[0]; it stays on the board until FlushFilletList
        /// runs.
        /// </summary>
        private void RemoveTearDrop(Primitive aTouchingObject)
        {
            // The primitive is skipped when PrimUsed reports it as used.
            if (aTouchingObject.PrimUsed())
            { // Object used by other processes, 
              // Primitive used by other objects we ought not to delete
                return;
            }

            filletList[0].Add(aTouchingObject);
        }


        /// <summary> Checks for abort based on 'ESC'[escape] key press </summary>
        public bool CheckAbort()
        {
            // Drains every pending message. ESC (wParam 27) asks for confirmation: if confirmed,
            // the aborted flag is set; if declined, the keystroke is passed on with SendMessage.
            // All other messages are forwarded as well, so windows keep receiving input during
            // long passes.
            if (!fTearDropAborted)
            {
                WindowsAPI.MSG msg;
                msg = new WindowsAPI.MSG();

                while (WindowsAPI.PeekMessage(ref msg, IntPtr.Zero, 0, 0, PM_REMOVE))
                {
                    int message = (int)msg.message;
                    if (message == WM_KEYDOWN || message == WM_SYSKEYDOWN)
                    {
                        if (msg.wParam.ToInt32() == 27)
                        {
                            if (!Utils.ConfirmNoYes("Confirm Abort Process"))
                            {
                                WindowsAPI.SendMessage(msg.hwnd, msg.message, msg.wParam, msg.lParam);
                            }
                            else
                            {
                                fTearDropAborted = true;
                            }
                        }
                        else
                        { // keydown
                            WindowsAPI.SendMessage(msg.hwnd, msg.message, msg.wParam, msg.lParam);
                        }
                    }
                    else
                    {
                        WindowsAPI.SendMessage(msg.hwnd, msg.message, msg.wParam, msg.lParam);
                    }
                }
            }

            return fTearDropAborted;
        }


        private bool Import_FromUser()
        {
            // Returns the dialog's result; Execute stops when this is false.
            return iBoard.GetState_UIManager().RunPCBTeardropOptionsDialogEx(fOptions);
        }

        public void Execute()
        {
            // Options come from the parameter list first. The dialog is shown only if that import
            // fails, and if both fail nothing is changed.
            if (!fOptions.Import_FromParameters(fParameters) && !Import_FromUser())
            {
                return;
            }

            // Only the add and remove actions get a progress caption.
            if (fOptions.GetState_Action() == TTeardropActionEx.eAdd)
            {
                iBoard.GetState_PercentController().InitPercent("Adding Teardrops (ESC to cancel)", true);
            }
            else if (fOptions.GetState_Action() == TTeardropActionEx.eRemove)
            {
                iBoard.GetState_PercentController().InitPercent("Removing Teardrops (ESC to cancel)", true);
            }

            // The hourglass is ended in finally, even if a pass throws.
            Utils.BeginHourGlass();
            try
            {
                InitProgress();
                switch (fOptions.GetState_Action())
                {
                    case TTeardropActionEx.eAdd:
                        Execute_AddDrops();
                        break;
                    case TTeardropActionEx.eRemove:
                        Execute_RemoveDrops();
                        break;
                }

                // Flushing runs after either pass, including an aborted one, so changes queued
                // before the abort are applied.
                FlushFilletList();
            }
            finally
            {
                Utils.EndHourGlass();
            }

            iBoard.GetState_PercentController().ResetPercent();

            // Violation cleanup runs unless the options force teardrops.
            if (!fOptions.GetState_ForceTeardrops())
            {
                RemoveDropsViolation();
            }

            // A report is made only when enabled and the action is not removal.
            if (fOptions.GetState_CreateReport() && fOptions.GetState_Action() != TTeardropActionEx.eRemove)
            { // Create report about the operation
                Report();
            }
        }


        public void ShowDropsForNet(Group aNet, bool aShow = true)
        {
            // A null net does nothing. Otherwise, each teardrop primitive in the net other than
            // pads and vias has drawing switched on or off, with each change wrapped in
            // BeginModify and EndModify.
            if (aNet == null)
            {
                return;
            }

            for (int index = 0, count = aNet.Container.Count(); index < count; index++)
            {
                Primitive p = (Primitive)aNet.Container.At(index);
                if (p.TearDrop() && p.ObjectID != TObjectId.ePadObject && p.ObjectID != TObjectId.eViaObject)
                {
                    p.BeginModify();
                    p.SetEnableDraw(aShow);
                    p.EndModify(IntPtr.Zero);
                }
            }
        }

        // Used to remove overlapping teardrops where not over a component
        public void RemoveDropsFromTouchingObjects(Primitive aPrimitive, bool inComp = false)
        {
            // Component-owned primitives are ignored unless inComp is true.
            // RemoveDropsFromComponent and RemoveDropsOnSelected pass true so they can reach
            // component pads.
            if (!inComp && aPrimitive.vComponent != null)
            { // Not calling from a component, component passed instead
                return;
            }

            // Library documents are left unchanged.
            if (aPrimitive.OwnerBoard != null && ((Board)aPrimitive.OwnerBoard).IsLibrary)
            { // Not performing on a library
                return;
            }

            ListContainer lc = new ListContainer();
            PrimPrim.GetState_TouchingPrimitivesForPrimitive(aPrimitive, lc, TCollisionCheckMode.eSameLayer);

            for (int i = 0, j = lc.Count(); i < j; i++)
            {
                Primitive tp = (Primitive)lc.At(i);
                // Queues teardrop tracks, arcs and regions that touch the primitive, except those
                // on overlay layers.
                if (tp.ObjectID == TObjectId.eTrackObject || tp.ObjectID == TObjectId.eArcObject || tp.ObjectID == TObjectId.eRegionObject)
                {
                    if (tp.TearDrop())
                    {
                        if (!tp.Layer.IsOverlayLayer())
                        {
                            RemoveTearDrop(tp);
                        }
                    }
                }
            }

            lc.DeleteAll();
            lc.Dispose();
        }

        // Clears the Drops from all objects touching tracks
        public void RemoveDropsFromConnectedTracks(Primitive aPrimitive)
        {
            // objects that have to be deleted
            ListContainer lc = new ListContainer();
            try
            {
                // Works one level deep: the primitive itself if it is a track, then each track
                // touching it. Both calls pass false, so component-owned tracks are skipped.
                PrimPrim.GetState_TouchingPrimitivesForPrimitive(aPrimitive, lc, TCollisionCheckMode.eSameLayer);

                // first check the placement element itself
                if (aPrimitive.ObjectID == TObjectId.eTrackObject)
                {
                    RemoveDropsFromTouchingObjects(aPrimitive, false);
                }

                // now check all objects touching the placement element
                for (int i = 0, j = lc.Count(); i < j; i++)
                {
                    Primitive tp = (Primitive)lc.At(i);
                    if (tp.ObjectID == TObjectId.eTrackObject)
                    {
                        RemoveDropsFromTouchingObjects(tp, false);
                    }
                }
            }
            finally
            {
                lc.DeleteAll();
                lc.Dispose();
            }
        }


        /// <summary> Clears the Drops from all touching objects within component </summary>
        public void RemoveDropsFromComponent(Primitive aPrimitive)
        {
            // Non-component primitives are ignored; each pad in the component container is cleared
            // with inComp true.
            if (!(aPrimitive is Comp comp))
            {
                return;
            }

            for (int i = 0, j = comp.Container.Count(); i < j; i++)
            {
                Primitive compHit = comp.Container.At(i) as Primitive;
                if (compHit != null && compHit.ObjectID == TObjectId.ePadObject)
                {
                    RemoveDropsFromTouchingObjects(compHit, true);
                }
            }
        }

        // Clear the Drops from all objects on the board connected to and including selected objects
        public void RemoveDropsOnSelected(TObjectSet filter)
        {
            // An empty filter returns before an iterator is created.
            if (SetHelper.IsEmpty(filter))
            {
                return;
            }

            // Uses the same filter and layer set as the add pass, but does not skip polygon or
            // keepout primitives.
            BoardIterator iter = new BoardIterator(fBoard);
            iter.SetState_FilterObject(filter);
            iter.SetState_FilterLayers(DataModelUtils.GetLayerSetUtils()?.SignalLayers().Include(TV7_LayerWrapper.MultiLayer().Value));
            iter.SetState_FilterMethod(TIterationMethod.eProcessAll);

            Primitive p = iter.First();
            while (p != null)
            {
                if (!SilentMode)
                {
                    // An abort leaves the loop early. Removals queued so far stay in filletList
                    // for Execute to flush.
                    if (CheckAbort())
                    {
                        return;
                    }
                    iBoard.GetState_PercentController().UpdatePercent();
                }

                if (!fOptions.GetState_SelectedObjectsOnly() || p.Selected)
                {
                    bool skipPoly = false;
                    if (p is Pad pad)
                    {
                        // Mirrors the add-pass pad rule. With only Pad on, multilayer pads are
                        // skipped; with only ViaPad on, non-multilayer pads are skipped. With both
                        // on, or for any non-pad primitive, nothing is skipped.
                        if (!fOptions.GetState_ObjectEnabled(TTeardropObject.ePad) || !fOptions.GetState_ObjectEnabled(TTeardropObject.eViaPad))
                        { // Not all options selected 
                            if (fOptions.GetState_ObjectEnabled(TTeardropObject.ePad) && pad.Layer == TV7_LayerWrapper.MultiLayer())
                            { // Pad only && Pad is MultiLayer
                                skipPoly = true;
                            }
                            if (fOptions.GetState_ObjectEnabled(TTeardropObject.eViaPad) && pad.Layer != TV7_LayerWrapper.MultiLayer())
                            { // ViaPad only && Pad is not MultiLayer
                                skipPoly = true;
                            }
                        }
                    }

                    if (!skipPoly)
                    {
                        RemoveDropsFromTouchingObjects(p, true);
                    }
                }

                p = iter.Next();
            }
            iter.Dispose();
        }

        // Flush the fillet list
        public void FlushFilletList()
        {
            Primitive p;

            // Queued teardrops are taken off the board first, then new fillets are registered.
            foreach (Primitive deletedFillet in filletList[0])
            {
                p = deletedFillet;
                fBoard.CancelPrimaryWarehouseRegistration(p);
            }

            foreach (Primitive newFillet in filletList[1])
            {
                p = newFillet;
                fBoard.RegisterWithPrimaryWarehouse(p);
                // A region's shape is rebuilt from its contour only after it is registered.
                if (p is PolyRegion poly)
                {
                    poly.UpdateShapeFromContour();
                }
            }

            // Both lists are emptied, so a later flush does not repeat the same changes.
            filletList[0].Clear();
            filletList[1].Clear();

            // The document is marked changed even when both lists were empty.
            fBoard.SetState_DocumentHasChanged();
        }



        /// <summary>
        /// Exposes the options object that Execute imports into and every pass reads.
        /// </summary>
        public ITeardropOptions Options
        {
            get
            {
                return fOptions;
            }
        }
    }
}

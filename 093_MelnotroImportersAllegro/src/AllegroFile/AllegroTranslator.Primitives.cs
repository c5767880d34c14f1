/*
 * Builds board primitives from parsed Allegro objects during translation: custom pad shapes,
 * keepouts, rooms, copper pours, split planes with their frame tracks, void cutouts, arcs, tracks
 * and text. Outlines made of several source objects are first turned into a region by
 * CreateRegion. That region is then used directly, linked into a pad's shared union, converted to
 * a polygon or split plane, or shared by several rooms. CreateCopperPour chains CreateSplitPlane
 * and CreateSplitPlaneFrame and destroys the temporary region in both of its multi-object
 * branches, except in viewer mode. Created objects are handed back to the caller, except that
 * rooms on the "ALL" layer are added to the board as they are replaced. The builders read
 * translator state such as fAllegroFile, fIBoard, fIsLibrary and the import flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Importers.Allegro.Properties;
using Melnotro.Importers.Allegro.Translators;
using Melnotro.Importers.Allegro.Translators.PadEntry;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using Melnotro.Pcb.Interfaces;
using Melnotro.Pcb.Utils;
using Clipper2Lib;
using DXP;
using PCB;
using PCB_Nets;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile.TAllegroObjectId;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroTranslator;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroTranslator.TAllegroTranslator;
using static Melnotro.Importers.Common.Utils.V7LayerHelper;
using static Melnotro.Importers.Allegro.Utils.BaseGeometry;
using static Melnotro.Importers.Common.Utils.ImporterUtil;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            #region PRIVATE Functions

            /// <summary>
            /// Turns the pad's outline on one layer into a custom shape by building a region from
            /// the shape objects and linking it into the pad's shared union; the other layers of
            /// the pad are not touched.
            /// </summary>
            private void CreateCustomShapeOnLayer(PadShapeData padShapeData, RT_PCB.IPCB_Pad pcbPad, PCB.V7_Layer layer)
            {
                // A null or empty object list leaves the pad exactly as it was, with no shape
                // change on the layer.
                if (padShapeData.CustomShapeObjList == null || !padShapeData.CustomShapeObjList.Any())return;

                // The pad must support both the custom-shape interface and the shared-union
                // interface; if it lacks either, nothing is changed.
                if (pcbPad is RT_PCB.IPCB_CustomPadShape padCustomShape)
                {
                    if (pcbPad is RT_PCB.IPCB_Primitive2 padPrimitive)
                    {
                        var region = CreateRegion(padShapeData.CustomShapeObjList);
                        // When the region cannot be built, the stack shape is left alone, so the
                        // pad never ends up marked custom without geometry behind it.
                        if (region != null)
                        {
                            // The stack shape and its sub kind are set first, then a shared union
                            // is created and fetched, and only then is the region linked and shown
                            // on this layer's data.
                            pcbPad.SetState_StackShapeOnLayer(layer.ToTV7(), RT_PCB.TShape.eCustomShape);
                            padCustomShape.SetProperty_CustomShapeKind(layer.ToTV7(), RT_PCB.TShapeSubKind.eNoKind);
                            padPrimitive.CreateSharedUnion();
                            var sharedUnion = padPrimitive.GetState_SharedUnion();
                            sharedUnion.LinkPrimitive(region);
                            sharedUnion.ShowPrimitivesOnLayer(layer.Data);
                        }
                    }
                }
            }

            /// <summary>
            /// creates a keepout primitive: a copper region (with optional voids) for several objects or a closed arc,
            /// otherwise a track, an arc or a shape region
            /// </summary>
            private RT_PCB.IPCB_Primitive CreateKeepout(List<TAllegroObj> sourceObjs, List<TAllegroObj> sourceVoids = null)
            {
                RT_PCB.IPCB_Primitive returnObject = null;

                // Several objects make one outline, so they become a copper region; voids are only
                // cut in this branch, and a single object ignores sourceVoids.
                if (sourceObjs.Count > 1)
                {
                    var region = CreateRegion(sourceObjs);
                    if (region != null)
                    {
                        region.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                        if (sourceVoids != null)
                            UpdateRegionWithVoids(region, CreateVoids(sourceVoids));
                    }

                    // A region that could not be built leaves returnObject null, so the caller
                    // gets null as well.
                    returnObject = region;
                }
                else
                {
                    // With a single object its kind picks the primitive; an arc whose start and
                    // end points coincide is a full circle and becomes a filled region rather than
                    // an arc.
                    var sourceObj = sourceObjs[0];
                    if (sourceObj.GetObjId() == TAllegroObjectId.eAllegroLine)
                        returnObject = CreateLine(sourceObj);
                    else if (sourceObj.GetObjId() == TAllegroObjectId.eAllegroArc && Melnotro.Importers.Allegro.Utils.BaseGeometry.AreNotEqual(((TAllegroArc)sourceObj).StartPt, ((TAllegroArc)sourceObj).EndPt))
                        returnObject = CreateArc(sourceObj);
                    else if (sourceObj.GetObjId() == TAllegroObjectId.eAllegroArc && Melnotro.Importers.Allegro.Utils.BaseGeometry.AreEqual(((TAllegroArc)sourceObj).StartPt, ((TAllegroArc)sourceObj).EndPt))
                    {
                        var region = CreateRegion(sourceObjs);
                        if (region != null)
                            region.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                        // As in the multi-object branch, a null region is passed straight through
                        // as the result.
                        returnObject = region;
                    }
                    else if (sourceObj.GetObjId() == TAllegroObjectId.eAllegroObjShape)
                        returnObject = CreateShapeRegion((TAllegroObjShape)sourceObj, true);
                    else
                        returnObject = null;
                }

                return returnObject;
            }

            /// <summary>
            /// create room 
            /// </summary>
            private RT_PCB.IPCB_ConfinementConstraint CreateRoom(List<TAllegroObj> sourceObjs, bool isKeepIn)
            {
                // Stays null when sourceObjs is null, empty, or its region cannot be built.
                RT_PCB.IPCB_ConfinementConstraint room = null;
                if (sourceObjs != null && sourceObjs.Count > 0)
                {
                    var firstObj = sourceObjs[0];
                    // One region is built from all the objects and reused for every room created
                    // below, on each layer.
                    var region = CreateRegion(sourceObjs);
                    if (region != null)
                    {
                        // The layer name of the first object decides the case; "ALL" is matched
                        // without regard to case and spreads the room over the electrical layers.
                        if (DXP.StringUtils.SameText(firstObj.LayerName, "ALL"))
                        {
                            // Walks the whole layer stack view in order, so the room that survives
                            // to be returned belongs to the last electrical layer found; with
                            // three electrical layers, two rooms are added to the board and the
                            // third is returned.
                            for (int i = 0, l = fAllegroFile.LayerStackView.GetLayerCount(); i < l; i++)
                            {
                                var layer = fAllegroFile.LayerStackView.GetLayer(i);
                                if (layer.CylelorLayer.IsElectricalLayer())
                                {
                                    // Rooms for every electrical layer except the last electrical
                                    // one are added to the board here. The room created on the last
                                    // electrical layer is returned to the caller instead.
                                    if (room != null)
                                        AddObjectToBoard(room);
                                    // If the stack has no electrical layer, room stays null and
                                    // nothing is added.
                                    room = CreateRoom(region, layer.LayerName, isKeepIn);
                                }
                            }
                        }
                        else
                            room = CreateRoom(region, firstObj.LayerName, isKeepIn);
                    }
                }

                // Any other layer name gives exactly one room on that layer.
                return room;
            }

            /// <summary>
            /// copper pours should be imported as a filled polygon or a split plane
            /// </summary>
            private List<object> CreateCopperPour(List<TAllegroObj> sourceObjs)
            {
                // Always returns a list; the empty list is the answer for every case that is
                // skipped.
                List<object> returnObjects = new List<object>();
                if (sourceObjs.Count == 0)
                    return returnObjects;

                var firstObj = sourceObjs[0];
                // Objects whose class is "PLAN" are dropped here and produce nothing.
                if (DXP.StringUtils.SameText(firstObj.AllegroClass, "PLAN"))
                    return returnObjects;

                // All objects are placed on the layer of the first one; a name that maps to no
                // board layer yields the empty list.
                var layer = ConvertLayerNameToCylelorLayer(firstObj.LayerName); ;
                if (layer.IsNoLayer())
                    return returnObjects;

                // Several objects form an outline region; a single object is only handled when it
                // is an arc, and any other single object gives the empty list.
                if (sourceObjs.Count > 1)
                {
                    var region = CreateRegion(sourceObjs);
                    if (region != null)
                    {
                        // On signal and other non-plane layers the pour becomes a polygon carrying
                        // the first object's net.
                        if (!layer.IsInternalPlaneLayer())
                        {
                            // In viewer mode nothing is produced for a non-plane pour, and the
                            // region is not destroyed in this branch.
                            if (!IsAllegroViewer())
                            {
                                var polygon = Region2Polygon(region, layer.Data, firstObj.NetName);
                                if (polygon is not null)
                                    returnObjects.Add(polygon);

                                // The region only served as an intermediate for the polygon; it is
                                // destroyed through a local copy because DestroyPCBObject takes a
                                // ref.
                                RT_PCB.IPCB_Primitive Prim = region;
                                PCB.GlobalVars.PCBServer.DestroyPCBObject(ref Prim);
                            }
                        }
                        else
                        {
                            // internal plane - split plane
                            var splitPlane = CreateSplitPlane(region);
                            if (splitPlane is not null)
                            {
                                if (splitPlane is RT_PCB.IPCB_SplitPlane splitPlaneObject)
                                {
                                    // An empty net name leaves the split plane explicitly out of
                                    // any net.
                                    if (firstObj.NetName.Length > 0)
                                        AddNetToObject(splitPlaneObject, firstObj.NetName);
                                    else
                                        splitPlaneObject.SetState_InNet(false);
                                    returnObjects.Add(splitPlane);

                                    // Frame tracks drawn along the split plane's outer outline are
                                    // returned next to the split plane in the same list.
                                    var frameTracks = CreateSplitPlaneFrame(splitPlaneObject);
                                    for (int i = 0, l = frameTracks.Count; i < l; i++)
                                        returnObjects.Add(frameTracks[i]);
                                }
                            }

                            // The region is destroyed whether or not a split plane could be made
                            // from it.
                            RT_PCB.IPCB_Primitive Prim = region;
                            PCB.GlobalVars.PCBServer.DestroyPCBObject(ref Prim);
                        }
                    }
                }
                else if (firstObj.GetObjId() == TAllegroObjectId.eAllegroArc)
                {
                    if (!layer.IsInternalPlaneLayer())
                    {
                        var copperPourPolygon = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.ePolyObject) as RT_PCB.IPCB_Polygon;
                        if (copperPourPolygon is not null)
                        {
                            // Five points: four quarter arcs and a closing straight vertex back at
                            // the start point (cx+r, cy).
                            copperPourPolygon.SetState_PointCount(5);
                            var arcObject = (TAllegroArc)firstObj;
                            copperPourPolygon.SetState_V7Layer(layer.Data);
                            copperPourPolygon.SetState_PolyHatchStyle(RT_PCB.TPolyHatchStyle.ePolySolid);
                            // The track size is a tenth of the radius; a radius of 1000 board
                            // units gives a track size of 100.
                            copperPourPolygon.SetState_TrackSize(arcObject.Radius / 10);
                            // Island and narrow-neck removal are both switched off for this
                            // circle.
                            copperPourPolygon.SetState_RemoveIslandsByArea(false);
                            copperPourPolygon.SetState_RemoveNarrowNecks(false);
                            RT_PCB.TPolySegment tmpPolySegment;

                            // Segment 0 starts at angle 0, at (cx+r, cy), and sweeps to 90
                            // degrees; each next segment starts where the previous one ends, at
                            // (cx, cy+r), (cx-r, cy) and (cx, cy-r), sweeping 90 more degrees each
                            // time.
                            tmpPolySegment = copperPourPolygon.GetState_Segments(0);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x + arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 0.0;
                            tmpPolySegment.Angle2 = 90.0;
                            copperPourPolygon.SetState_Segments(0, tmpPolySegment);

                            tmpPolySegment = copperPourPolygon.GetState_Segments(1);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x;
                            tmpPolySegment.vy = arcObject.CenterPt.y + arcObject.Radius;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 90.0;
                            tmpPolySegment.Angle2 = 180.0;
                            copperPourPolygon.SetState_Segments(1, tmpPolySegment);

                            tmpPolySegment = copperPourPolygon.GetState_Segments(2);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x - arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 180.0;
                            tmpPolySegment.Angle2 = 270.0;
                            copperPourPolygon.SetState_Segments(2, tmpPolySegment);

                            tmpPolySegment = copperPourPolygon.GetState_Segments(3);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x;
                            tmpPolySegment.vy = arcObject.CenterPt.y - arcObject.Radius;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 270.0;
                            tmpPolySegment.Angle2 = 360.0;
                            copperPourPolygon.SetState_Segments(3, tmpPolySegment);

                            // The closing segment is a straight line vertex at the same start
                            // point (cx+r, cy), so the outline ends where it began.
                            tmpPolySegment = copperPourPolygon.GetState_Segments(4);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.eSegmentLine;
                            tmpPolySegment.vx = arcObject.CenterPt.x + arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            copperPourPolygon.SetState_Segments(4, tmpPolySegment);
                            copperPourPolygon.SetState_Segments(5, tmpPolySegment);

                            // Island size is checked once the outline is complete and before the
                            // polygon is added to the result.
                            CheckPolygonIslandSize(copperPourPolygon);
                            returnObjects.Add(copperPourPolygon);
                        }
                    }
                    else
                    {
                        // On an internal plane layer the same four-quarter circle is built as a
                        // split plane; unlike the polygon, it gets no net, track size or island
                        // check.
                        var splitPlane = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eSplitPlaneObject) as RT_PCB.IPCB_SplitPlane;
                        if( splitPlane is not null )
                        {
                            // The split plane is added to the result before its outline is filled
                            // in, so it is returned even if a later step throws.
                            returnObjects.Add(splitPlane);
                            splitPlane.SetState_PointCount(5);
                            var arcObject = (TAllegroArc)firstObj;
                            splitPlane.SetState_V7Layer(layer.Data);
                            RT_PCB.TPolySegment tmpPolySegment;

                            tmpPolySegment = splitPlane.GetState_Segments(0);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x + arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 0.0;
                            tmpPolySegment.Angle2 = 90.0;
                            splitPlane.SetState_Segments(0, tmpPolySegment);

                            tmpPolySegment = splitPlane.GetState_Segments(1);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x;
                            tmpPolySegment.vy = arcObject.CenterPt.y + arcObject.Radius;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 90.0;
                            tmpPolySegment.Angle2 = 180.0;
                            splitPlane.SetState_Segments(1, tmpPolySegment);

                            tmpPolySegment = splitPlane.GetState_Segments(2);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x - arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 180.0;
                            tmpPolySegment.Angle2 = 270.0;
                            splitPlane.SetState_Segments(2, tmpPolySegment);

                            tmpPolySegment = splitPlane.GetState_Segments(3);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                            tmpPolySegment.vx = arcObject.CenterPt.x;
                            tmpPolySegment.vy = arcObject.CenterPt.y - arcObject.Radius;
                            tmpPolySegment.cx = arcObject.CenterPt.x;
                            tmpPolySegment.cy = arcObject.CenterPt.y;
                            tmpPolySegment.Radius = arcObject.Radius;
                            tmpPolySegment.Angle1 = 270.0;
                            tmpPolySegment.Angle2 = 360.0;
                            splitPlane.SetState_Segments(3, tmpPolySegment);

                            tmpPolySegment = splitPlane.GetState_Segments(4);
                            tmpPolySegment.Kind = RT_PCB.TPolySegmentType.eSegmentLine;
                            tmpPolySegment.vx = arcObject.CenterPt.x + arcObject.Radius;
                            tmpPolySegment.vy = arcObject.CenterPt.y;
                            splitPlane.SetState_Segments(4, tmpPolySegment);
                            splitPlane.SetState_Segments(5, tmpPolySegment);
                        }
                    }
                }

                return returnObjects;
            }

            /// <summary>
            /// creates a split plane from a region object
            /// handle must point onto a region which is on an internal plane layer
            /// </summary>
            private RT_PCB.IPCB_SplitPlane CreateSplitPlane(Object aRegionHandle)
            {
                // Anything that is null, not a region, not on an internal plane layer, not a
                // copper region or has no shape segments yields null.
                if (aRegionHandle == null)
                    return null;

                if (aRegionHandle is not RT_PCB.IPCB_Region region)
                    return null;

                var layer = new V7_Layer(region.GetState_V7Layer());
                // Both tests are needed: a copper region on another layer, or a non-copper region
                // on a plane layer, is rejected.
                if (!layer.IsInternalPlaneLayer() || region.GetState_Kind() != RT_PCB.TRegionKind.eRegionKind_Copper)
                    return null;

                if (aRegionHandle is not RT_PCB.IPCB_RegionShape regionShape)
                    return null;

                // count outer vertices count; region must have at least 1 
                if (regionShape.GetState_ShapeSegmentCount() <= 0)
                    return null;

                object obj = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eSplitPlaneObject);
                if( obj is not RT_PCB.IPCB_SplitPlane splitPlane )
                    return null;

                // copy data
                // 1) vertices info
                splitPlane.SetState_PointCount(regionShape.GetState_ShapeSegmentCount() + 1);
                // The split plane takes its layer from the region.
                splitPlane.SetState_V7Layer(region.GetState_V7Layer());

                RT_PCB.TPolySegment polySegment;
                // Copies each shape segment as is into the same index, so arcs in the outline keep
                // their kind, centre, radius and angles.
                for ( int i = 0, l = regionShape.GetState_ShapeSegmentCount(); i < l; i++ )
                {
                    polySegment = regionShape.GetState_ShapeSegment(i);
                    splitPlane.SetState_Segments(i, polySegment);
                }

                // copy first vertex info to the last vertex as a straight line segment
                polySegment = splitPlane.GetState_Segments(0);
                polySegment.Kind = RT_PCB.TPolySegmentType.eSegmentLine;
                polySegment.cx = 0;
                polySegment.cy = 0;
                polySegment.Angle1 = 0.0;
                polySegment.Angle2 = 0.0;
                polySegment.Radius = 0;
                // The slot written here is the last one allowed by the count set above; with 4
                // shape segments the count is 5, indices 0–3 are copied and index 4 gets the line
                // copy of segment 0.
                splitPlane.SetState_Segments(splitPlane.GetState_PointCount() - 1, polySegment);

                // drop the extra vertex again
                splitPlane.SetState_PointCount(splitPlane.GetState_PointCount()-1);

                return splitPlane;
            }
            /// <summary>
            /// create a frame around the SplitPlane
            /// returns the newly created frame tracks
            /// no erorr handling 
            /// </summary>
            private List<object> CreateSplitPlaneFrame(object aSplitPlaneHandle)
            {
                // A null handle or one that is not a split plane gives an empty list instead of
                // failing.
                List<object> returnObjects = new List<object>();
                if (aSplitPlaneHandle == null)
                    return returnObjects;

                if (aSplitPlaneHandle is not RT_PCB.IPCB_SplitPlane pcbSplitPlane)
                    return returnObjects;

                // 2) create frame
                // 2-a) create temp contour from split plane
                var pcbContourMaker = PCB.GlobalVars.PCBServer.PCBContourMaker(); //IID_IPCB_ContourMaker
                // Without a contour maker no frame can be traced, so the empty list is returned.
                if (pcbContourMaker == null)
                    return returnObjects;

                // This value is passed to MakeContour together with the split plane and its layer.
                int maxOuterHole = 50000; // in board units
                RT_PCB.IPCB_GeometricPolygon pcbContour = pcbContourMaker.MakeContour(pcbSplitPlane, maxOuterHole, pcbSplitPlane.GetState_Layer());
                // Each contour of the geometric polygon is handled on its own; each outline gets
                // its own closed chain of tracks.
                for (int i = 0, l = pcbContour.GetState_Count(); i < l; i++)
                {
                    // only outlines get a frame, holes are skipped
                    if (pcbContour.GetState_IsHole(i))
                        continue;

                    RT_PCB.IPCB_Contour contour = pcbContour.GetState_Contour(i);
                    // A contour with fewer than two points cannot form a segment and is skipped.
                    if (contour.GetState_Count() < 2)
                        continue;

                    // 2-b) create frame track for every 2 contour vertices
                    int x1, y1, x2, y2;
                    // 2-b-a) create a frame track for the first vertex - pair
                    x1 = contour.GetState_PointX(0);
                    y1 = contour.GetState_PointY(0);

                    // One track is made for each pair of neighbouring points; for a square A, B,
                    // C, D this gives AB, BC and CD, and the closing step below adds DA.
                    for (int v = 1, c = contour.GetState_Count(); v < c; v++)
                    {
                        x2 = contour.GetState_PointX(v);
                        y2 = contour.GetState_PointY(v);

                        // Every frame track is on the split plane's layer, has the fixed frame
                        // width and is not in a net.
                        if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track pcbFrameTrack)
                        {
                            pcbFrameTrack.SetState_X1(x1);
                            pcbFrameTrack.SetState_Y1(y1);
                            pcbFrameTrack.SetState_X2(x2);
                            pcbFrameTrack.SetState_Y2(y2);
                            pcbFrameTrack.SetState_V7Layer(pcbSplitPlane.GetState_V7Layer());
                            pcbFrameTrack.SetState_Width(cAllegroSplitPlaneFrameWidth);
                            pcbFrameTrack.SetState_InNet(false);
                            returnObjects.Add(pcbFrameTrack);
                        }

                        // The end point becomes the start of the next track, so the tracks form an
                        // unbroken chain.
                        x1 = x2;
                        y1 = y2;
                    }

                    // now close the frame with the last / first vertex - pair
                    x1 = contour.GetState_PointX(contour.GetState_Count() - 1);
                    y1 = contour.GetState_PointY(contour.GetState_Count() - 1);
                    x2 = contour.GetState_PointX(0);
                    y2 = contour.GetState_PointY(0);
                    // If the contour already repeats its first point at the end, as in A, B, C, D,
                    // A, the closing track would have zero length and is left out.
                    if (x2 != x1 || y2 != y1)
                    {
                        // if the last and first vertex coordinates are the same, then just omit it
                        if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track pcbFrameTrack)
                        {
                            pcbFrameTrack.SetState_X1(x1);
                            pcbFrameTrack.SetState_Y1(y1);
                            pcbFrameTrack.SetState_X2(x2);
                            pcbFrameTrack.SetState_Y2(y2);
                            pcbFrameTrack.SetState_V7Layer(pcbSplitPlane.GetState_V7Layer());
                            pcbFrameTrack.SetState_Width(cAllegroSplitPlaneFrameWidth);
                            pcbFrameTrack.SetState_InNet(false);
                            returnObjects.Add(pcbFrameTrack);
                        }
                    }
                }
                return returnObjects;
            }

            /// <summary>
            /// Builds one cavity region per group of objects that belong to the same void, all on
            /// the layer of the first object.
            /// </summary>
            private List<RT_PCB.IPCB_Region> CreateVoids(List<TAllegroObj> sourceObjs)
            {
                // this function will create list of void regions.
                List<RT_PCB.IPCB_Region> returnObjects = new List<RT_PCB.IPCB_Region>();
                // at first, go through sourceObjs list and split them up into subsets that are all part of the same void
                var objsByVoid = new List<TAllegroObj>();
                int j;

                // An empty list, or a first object whose layer maps to no board layer, gives an
                // empty result.
                if (sourceObjs.Count > 0)
                {
                    var sourceObj = sourceObjs[0];
                    var layer = ConvertLayerNameToCylelorLayer(sourceObj.LayerName);
                    if (!layer.IsNoLayer())
                    {
                        j = 0;
                        // Groups are runs of consecutive objects sharing RecordTagMinor; tags 1,
                        // 1, 2, 2, 2, 1 give three groups: objects 0–1, 2–4, and object 5 alone,
                        // since equal tags that are not adjacent are not merged.
                        while (j < sourceObjs.Count)
                        {
                            sourceObj = sourceObjs[j];
                            var currentVoidNumber = sourceObj.RecordTagMinor;
                            objsByVoid.Add(sourceObj);
                            j++;
                            // j is not reset here: the inner loop resumes right after the group's
                            // first object and stops on the first object of the next group, which
                            // the outer loop then picks up.
                            for (; j < sourceObjs.Count; j++)
                            {
                                sourceObj = sourceObjs[j];
                                if (sourceObj.RecordTagMinor != currentVoidNumber)
                                    break;
                                objsByVoid.Add(sourceObj);
                            }

                            if (objsByVoid.Count > 0)
                            {
                                // we've collected a set of objects 
                                sourceObj = objsByVoid[0];
                                // A void is built when its first object has no net name, or when
                                // auto cutouts or precalculated regions are being imported;
                                // otherwise the group is dropped.
                                if (string.IsNullOrEmpty(sourceObj.NetName) || this.ImportAutoCutouts || this.AllegroFile.ImportPrecalculatedRegions)
                                {
                                    var voidObject = CreateRegion(objsByVoid);
                                    if (voidObject != null)
                                    {
                                        // Kind and layer are set on the region after it is built,
                                        // so every void in the result is a cavity on the first
                                        // object's layer.
                                        voidObject.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Cavity);
                                        voidObject.SetState_V7Layer(layer.Data);
                                        returnObjects.Add(voidObject);
                                    }
                                }
                                // The group buffer is cleared whether or not a void was built, so
                                // the next group starts empty.
                                objsByVoid.Clear();
                            }
                        }
                    }
                }

                return returnObjects;
            }
            /// <summary>
            /// Builds a board arc from an Allegro arc; the result is null when the layer maps to no
            /// board layer or the arc object cannot be created.
            /// </summary>
            private RT_PCB.IPCB_Arc CreateArc(TAllegroObj obj)
            {
                TAllegroArc arcObj;
                double startAngle;
                double endAngle;
                PCB.V7_Layer layer;
                RT_PCB.IPCB_Arc arc = null;
                arcObj = (TAllegroArc)obj;

                // some rooms are created in region shape design objects on "CONSTRAINT REGION.TOP" 
                if (StringUtils.SameText(obj.AllegroClass, "CONSTRAINT REGION"))
                {
                    // Objects of class "CONSTRAINT REGION" are placed on the highest mechanical
                    // layer, whatever layer name they carry.
                    layer = V7LayerHelper.MaxMechancialLayer();
                }
                else
                {
                    layer = ConvertLayerNameToCylelorLayer(arcObj.LayerName);
                }
                if (!layer.IsNoLayer())
                {
                    if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eArcObject) is RT_PCB.IPCB_Arc arcObject)
                    {
                        arc = arcObject;
                        // For a counterclockwise arc, start and end angles come from the start and
                        // end points; for any other direction the two points swap roles, so the
                        // same stretch of circle is stored with its end point's angle as the
                        // start.
                        if (arcObj.Direction == TAllegroArcDirection.eCounterClockwise)
                        {
                            startAngle = GetAngleFromPoints(arcObj.CenterPt, arcObj.StartPt);
                            endAngle = GetAngleFromPoints(arcObj.CenterPt, arcObj.EndPt);
                        }
                        else
                        {
                            startAngle = GetAngleFromPoints(arcObj.CenterPt, arcObj.EndPt);
                            endAngle = GetAngleFromPoints(arcObj.CenterPt, arcObj.StartPt);
                        }
                        arc.SetState_CenterX(arcObj.CenterPt.x);
                        arc.SetState_CenterY(arcObj.CenterPt.y);
                        arc.SetState_V7Layer(layer.Data);
                        arc.SetState_Radius(arcObj.Radius);
                        arc.SetState_StartAngle(startAngle);
                        arc.SetState_EndAngle(endAngle);
                        arc.SetState_LineWidth(arcObj.Width);
                        string _NetName = arcObj.NetName;
                        // A net is attached only when the name is non-empty; unlike CreateLine, no
                        // explicit out-of-net state is set otherwise.
                        if (_NetName.Length > 0)
                        {
                            AddNetToObject(arc, _NetName);
                        }
                    }
                }
                return arc;
            }
            /// <summary>
            /// create a Line (a.k.a. Track) object from a line object.
            /// fill minimum properties needed: Location, Layer, Width, Net
            /// </summary>
            private RT_PCB.IPCB_Track CreateLine(TAllegroObj obj)
            {
                // Returns null when the layer maps to no board layer or the track object cannot be
                // created.
                TAllegroLine lineObj;
                string _NetName;
                PCB.V7_Layer layer;
                RT_PCB.IPCB_Track line = null;
                lineObj = (TAllegroLine)obj;
                // some tracks are created in line design objects on "CONSTRAINT REGION.TOP" 
                if (StringUtils.SameText(obj.AllegroClass, "CONSTRAINT REGION"))
                {
                    // As with arcs, "CONSTRAINT REGION" objects go to the highest mechanical layer
                    // instead of their own layer name.
                    layer = MaxMechancialLayer();
                }else
                {
                    layer = ConvertLayerNameToCylelorLayer(lineObj.LayerName);
                }
                if (!layer.IsNoLayer())
                {
                    if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTrackObject) is RT_PCB.IPCB_Track trackObject)
                    {
                        line = trackObject;
                        // Start and end coordinates are copied straight from the source line
                        // without conversion.
                        line.SetState_X1(lineObj.StartPt.x);
                        line.SetState_Y1(lineObj.StartPt.y);
                        line.SetState_X2(lineObj.EndPt.x);
                        line.SetState_Y2(lineObj.EndPt.y);
                        line.SetState_V7Layer(layer.Data);
                        line.SetState_Width(lineObj.Width);
                        _NetName = lineObj.NetName;
                        // An empty net name marks the track as not in any net, rather than leaving
                        // its net state unset.
                        if (_NetName.Length > 0)
                        {
                            AddNetToObject(line, _NetName);
                        }
                        else
                            line.SetState_InNet(false);
                    }
                }
                return line;
            }


            /// <summary>
            /// creates a Text object.
            /// </summary>
            /// <param name="obj">Text object in Allegro.</param>
            /// <returns>Newly created Text object in Cylelor.</returns>
            private RT_PCB.IPCB_Text CreateText(TAllegroObj obj)
            {
                // The result stays null when the text's layer maps to no board layer or the text
                // object cannot be created.
                TAllegroText textObj;
                PCB.V7_Layer layer;
                string textValue;
                RT_PCB.TCoordPoint location;

                RT_PCB.IPCB_Text text = null;

                textObj = (TAllegroText)obj;

                layer = ConvertLayerNameToCylelorLayer(textObj.LayerName);

                if (!layer.IsNoLayer())
                {
                    if (AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTextObject) is RT_PCB.IPCB_Text textObject)
                    {
                        text = textObject;
                        textValue = textObj.Value;
                        // In library mode each '*' in the text is replaced by '?'; "R*" becomes
                        // "R?".
                        if (fIsLibrary)
                        {
                            textValue = textValue.Replace('*', '?');
                        }
                        // The stored location is not the raw source point but one moved according
                        // to the text's justification.
                        location = AdjustLocationByJustification(textObj);
                        text.SetState_Text(textValue);
                        text.SetState_V7Layer(layer.Data);
                        text.SetState_Board(fIBoard);
                        // Always uses the stock sans serif stroke font, never TrueType, whatever
                        // font the source used.
                        text.SetState_UseTTFonts(false);
                        text.SetState_FontID((int)RT_PCB.TTextFontStockID.eTextFontStockID_Sans_Serif);
                        text.SetState_XLocation(location.x);
                        text.SetState_YLocation(location.y);
                        // Font sizes are rounded with Math.Round, which rounds halves to even:
                        // 12.5 becomes 12 and 13.5 becomes 14.
                        text.SetState_Size((int)Math.Round(textObj.FontHeight));
                        text.SetState_Width((int)Math.Round(textObj.FontWidth));
                        // Mirror flag and rotation are copied unchanged from the source text.
                        text.SetState_Mirror(textObj.MirrorFlag);
                        text.SetState_Rotation(textObj.Rotation);
                    }
                }
                return text;
            }
            #endregion

        }
    }
}

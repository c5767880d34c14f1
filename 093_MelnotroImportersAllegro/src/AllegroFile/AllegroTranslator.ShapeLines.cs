/*
 * Turns Allegro shape records into PCB primitives. Each Create...Lines method reads a
 * TAllegroObjShape's Data1..Data4 fields as a position and a size (or as two corners) and returns
 * outline tracks and arcs on the layer mapped from the shape's layer name. If that name maps to no
 * layer, the method returns an empty list, not null. CreateShapeRegion picks a filled-region
 * builder from the shape name, CreateCustomShapeOnLayer builds a copper region for a custom pad,
 * CreateComponentKeepout sends keepout primitives to a component or to the board, and
 * TranslateThermals copies pad-stack thermal settings onto a primitive. Every primitive comes from
 * AllegroUtils.PCBObjectFactory and gets width 10000; a null or mismatched factory result is
 * skipped, so a list can hold fewer pieces than the shape has edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Melnotro.Importers.Allegro.AllegroFile;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Allegro.AllegroDesignToolkit.Utils;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public static partial class AllegroTranslator
    {
        public partial class TAllegroTranslator
        {
            /// <summary>
            /// Create Octagon
            /// </summary>
            private List<object> CreateOctagonLines(AllegroFile.TAllegroObjShape aShape)
            {
                // Returns eight tracks forming a closed regular octagon centred on (Data1, Data2),
                // with Data3 read as the distance between opposite vertices.
                List<object> result = new List<object>();

                // The layer lookup gates all output: with no matching layer the loop never runs
                // and the caller receives the empty list.
                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    // d is the distance from the centre to each vertex, kept as a double so the
                    // trigonometric products keep their fractions until rounding. For example,
                    // Data3 = 200 gives d = 100.
                    double d = (double)aShape.Data3 / 2;
                    double angle = Math.PI / 4;
                    // Segment i runs from the vertex at angle 45°·i to the vertex at 45°·(i+1), so
                    // the vertices lie on the axes and diagonals through the centre. At i = 7 the
                    // end angle is 2π, which lands back on the first vertex and closes the
                    // outline.
                    for (int i = 0; i <= 7; i++)
                    {
                        RT_PCB.IPCB_Track track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                        if (track != null)
                        {
                            // Worked example with centre (0, 0) and d = 100: segment 0 runs from
                            // (100, 0) to (71, 71), because 100·cos 45° ≈ 70.71 rounds to 71.
                            track.SetState_X1(aShape.Data1 + (int)Math.Round(d * Math.Cos(angle * i)));
                            track.SetState_Y1(aShape.Data2 + (int)Math.Round(d * Math.Sin(angle * i)));

                            // The end point uses the next vertex's angle. Neighbouring segments
                            // therefore compute their shared vertex from the same angle and get
                            // identical rounded coordinates, so the corners meet exactly.
                            track.SetState_X2(aShape.Data1 + (int)Math.Round(d * Math.Cos(angle * (i + 1))));
                            track.SetState_Y2(aShape.Data2 + (int)Math.Round(d * Math.Sin(angle * (i + 1))));
                            track.SetState_V7Layer(layer.Data);
                            track.SetState_Width(10000);
                            track.SetState_InNet(false);
                            result.Add(track);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Create Diamond shape
            /// </summary>
            private List<object> CreateDiamondLines(AllegroFile.TAllegroObjShape aShape)
            {
                // Returns four tracks joining the top, right, bottom and left points of a diamond
                // centred on (Data1, Data2), drawn in that order and back to the top. Data3 sets
                // the horizontal extent and Data4 the vertical extent.
                List<object> result = new List<object>();

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    // Integer division truncates, so an odd size loses half a unit: Data3 = 101
                    // gives hx = 50. With centre (0, 0), Data3 = 200 and Data4 = 100, the vertices
                    // are (0, 50), (100, 0), (0, -50) and (-100, 0).
                    int hx = aShape.Data3 / 2;   //  Don't ask why /2! it just is.
                    int hy = aShape.Data4 / 2;   //  Don't ask why /2! it just is.
                    RT_PCB.IPCB_Track track;

                    // The same track variable is reused for every edge. Each factory call replaces
                    // it, and an edge whose creation fails is left out without affecting the
                    // others.
                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data2 + hy);
                        track.SetState_X2(aShape.Data1 + hx);
                        track.SetState_Y2(aShape.Data2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    // Second edge, from the right vertex down to the bottom vertex.
                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1 + hx);
                        track.SetState_Y1(aShape.Data2);
                        track.SetState_X2(aShape.Data1);
                        track.SetState_Y2(aShape.Data2 - hy);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    // Third edge, from the bottom vertex to the left vertex.
                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data2 - hy);
                        track.SetState_X2(aShape.Data1 - hx);
                        track.SetState_Y2(aShape.Data2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    // Last edge, from the left vertex back up to the top vertex, which closes the
                    // diamond.
                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1 - hx);
                        track.SetState_Y1(aShape.Data2);
                        track.SetState_X2(aShape.Data1);
                        track.SetState_Y2(aShape.Data2 + hy);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }
                }

                return result;
            }

            /// <summary>
            /// Returns three tracks for a triangle with its apex on top, centred on (Data1, Data2).
            /// Data3 is the base width and Data4 the height; the apex is at (Data1, Data2 +
            /// Data4/2) and the base corners are at Data1 ± Data3/2 on y = Data2 − Data4/2. With
            /// centre (0, 0), Data3 = 200 and Data4 = 100, the corners are (0, 50), (100, -50) and
            /// (-100, -50).
            /// </summary>
            private List<object> CreateTriangleLines(AllegroFile.TAllegroObjShape aShape)
            {
                List<object> result = new List<object>();

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    RT_PCB.IPCB_Track track;

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                        track.SetState_X2(aShape.Data1 + aShape.Data3 / 2);
                        track.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        // Base edge, drawn from the right corner to the left corner.
                        track.SetState_X1(aShape.Data1 + aShape.Data3 / 2);
                        track.SetState_Y1(aShape.Data2 - aShape.Data4 / 2);
                        track.SetState_X2(aShape.Data1 - aShape.Data3 / 2);
                        track.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        // The third edge starts again at the apex instead of continuing from the
                        // base's left end. It runs from the apex to the lower-left corner, which
                        // still closes the outline.
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data2 + aShape.Data4 / 2);
                        track.SetState_X2(aShape.Data1 - aShape.Data3 / 2);
                        track.SetState_Y2(aShape.Data2 - aShape.Data4 / 2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }
                }

                return result;
            }

            /// <summary>
            /// Returns an obround: two straight tracks and two half-circle cap arcs around the
            /// centre (Data1, Data2), with Data3 as the full width and Data4 as the full height.
            /// The shape lies horizontally when Data3 ≥ Data4 and vertically otherwise.
            /// </summary>
            private List<object> CreateOblongLines(AllegroFile.TAllegroObjShape aShape)
            {
                int r, d;
                double startAngle, endAngle;
                RT_PCB.TCoordPoint p0 = new RT_PCB.TCoordPoint();
                RT_PCB.TCoordPoint p1 = new RT_PCB.TCoordPoint();
                List<object> result = new List<object>();
                // r is half the smaller dimension, and the same value is passed to arc radius and the
                // straight-side offset. d is half the difference of the two dimensions and is the
                // offset from the centre to each cap centre. For example, Data3 = 300, Data4 = 100
                // gives r = 50 and d = 100.
                r = Math.Min(aShape.Data3, aShape.Data4) / 2;
                d = (aShape.Data3 - aShape.Data4) / 2;

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    // When Data3 equals Data4, d is 0. Both straight sides then have zero length,
                    // and only the two caps are left, tracing a circle.
                    if (aShape.Data3 >= aShape.Data4)
                    {
                        RT_PCB.IPCB_Track track;

                        track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                        if (track != null)
                        {
                            // The top side runs between the two cap centres at height r above the
                            // centre line. With the figures Data3 = 300 and Data4 = 100 at the
                            // origin, the sides run from (-100, 50) to (100, 50) and from (-100,
                            // -50) to (100, -50), and the caps are centred at (-100, 0) and (100,
                            // 0) with radius 50.
                            track.SetState_X1(aShape.Data1 - d);
                            track.SetState_X2(aShape.Data1 + d);
                            track.SetState_Y1(aShape.Data2 + r);
                            track.SetState_Y2(aShape.Data2 + r);
                            track.SetState_V7Layer(layer.Data);
                            track.SetState_Width(10000);
                            track.SetState_InNet(false);
                            result.Add(track);
                        }

                        track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                        if (track != null)
                        {
                            track.SetState_X1(aShape.Data1 - d);
                            track.SetState_X2(aShape.Data1 + d);
                            track.SetState_Y1(aShape.Data2 - r);
                            track.SetState_Y2(aShape.Data2 - r);
                            track.SetState_V7Layer(layer.Data);
                            track.SetState_Width(10000);
                            track.SetState_InNet(false);
                            result.Add(track);
                        }

                        RT_PCB.IPCB_Arc arc;

                        arc = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eArcObject) as RT_PCB.IPCB_Arc;
                        if (arc != null)
                        {
                            // The left cap is centred d to the left of the shape centre. Its
                            // angles are taken from the points straight above and straight below
                            // that centre, so the arc sweeps between those two directions.
                            p0.x = aShape.Data1 - d;
                            p0.y = aShape.Data2;
                            arc.SetState_CenterX(p0.x);
                            arc.SetState_CenterY(p0.y);
                            p1.x = p0.x;
                            p1.y = p0.y + r;
                            startAngle = BaseGeometry.GetAngleFromPoints(p0, p1);
                            p1.y = p0.y - r;
                            endAngle = BaseGeometry.GetAngleFromPoints(p0, p1);
                            arc.SetState_StartAngle(startAngle);
                            arc.SetState_EndAngle(endAngle);
                            arc.SetState_V7Layer(layer.Data);
                            arc.SetState_Radius(r);
                            arc.SetState_LineWidth(10000);
                            result.Add(arc);
                        }

                        // The arc variable is cleared and then refilled only if the second factory
                        // call returns an arc, so the right cap's setters never touch the left
                        // cap's object.
                        arc = null;
                        RT_PCB.IPCB_Arc rightCapArc = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eArcObject) as RT_PCB.IPCB_Arc;
                        if (rightCapArc != null)
                        {
                            arc = rightCapArc;
                            // The right cap mirrors the left one: its start is taken from the
                            // point below and its end from the point above.
                            p0.x = aShape.Data1 + d;
                            p0.y = aShape.Data2;
                            arc.SetState_CenterX(p0.x);
                            arc.SetState_CenterY(p0.y);
                            p1.x = p0.x;
                            p1.y = p0.y - r;
                            startAngle = BaseGeometry.GetAngleFromPoints(p0, p1);
                            p1.y = p0.y + r;
                            endAngle = BaseGeometry.GetAngleFromPoints(p0, p1);
                            arc.SetState_StartAngle(startAngle);
                            arc.SetState_EndAngle(endAngle);
                            arc.SetState_V7Layer(layer.Data);
                            arc.SetState_Radius(r);
                            arc.SetState_LineWidth(10000);
                            result.Add(arc);
                        }
                    }
                    else
                    {
                        // In this branch Data4 > Data3, so d is negative. For example, Data3 = 100
                        // and Data4 = 300 give r = 50 and d = -100. The sides then lie at x ± 50
                        // and run from y − 100 up to y + 100; Y1 is the lower end, and each track
                        // spans |2d|.
                        RT_PCB.IPCB_Track track;

                        track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                        if (track != null)
                        {
                            track.SetState_X1(aShape.Data1 - r);
                            track.SetState_X2(aShape.Data1 - r);
                            track.SetState_Y1(aShape.Data2 + d);
                            track.SetState_Y2(aShape.Data2 - d);
                            track.SetState_V7Layer(layer.Data);
                            track.SetState_Width(10000);
                            track.SetState_InNet(false);
                            result.Add(track);
                        }

                        track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                        if (track != null)
                        {
                            track.SetState_X1(aShape.Data1 + r);
                            track.SetState_X2(aShape.Data1 + r);
                            track.SetState_Y1(aShape.Data2 + d);
                            track.SetState_Y2(aShape.Data2 - d);
                            track.SetState_V7Layer(layer.Data);
                            track.SetState_Width(10000);
                            track.SetState_InNet(false);
                            result.Add(track);
                        }

                        RT_PCB.IPCB_Arc arc;

                        arc = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eArcObject) as RT_PCB.IPCB_Arc;
                        if (arc != null)
                        {
                            // Because d is negative here, this cap's centre Data2 + d lies below
                            // the shape centre. It gets the fixed angles 180 to 0, while the cap
                            // above, at Data2 − d, gets 0 to 180. This branch sets fixed angle
                            // values instead of calling GetAngleFromPoints as the horizontal
                            // branch does.
                            p0.x = aShape.Data1;
                            p0.y = aShape.Data2 + d;
                            arc.SetState_CenterX(p0.x);
                            arc.SetState_CenterY(p0.y);
                            arc.SetState_StartAngle(180);
                            arc.SetState_EndAngle(0);
                            arc.SetState_V7Layer(layer.Data);
                            arc.SetState_Radius(r);
                            arc.SetState_LineWidth(10000);
                            result.Add(arc);
                        }

                        arc = null;
                        RT_PCB.IPCB_Arc arc3 = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                            RT_PCB.TObjectId.eArcObject) as RT_PCB.IPCB_Arc;
                        if (arc3 != null)
                        {
                            arc = arc3;
                            // Second cap, centred above the shape centre because subtracting a
                            // negative d moves it up.
                            p0.x = aShape.Data1;
                            p0.y = aShape.Data2 - d;
                            arc.SetState_CenterX(p0.x);
                            arc.SetState_CenterY(p0.y);
                            arc.SetState_StartAngle(0);
                            arc.SetState_EndAngle(180);
                            arc.SetState_V7Layer(layer.Data);
                            arc.SetState_Radius(r);
                            arc.SetState_LineWidth(10000);
                            result.Add(arc);
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Create Rectangle
            /// </summary>
            private List<object> CreateRectangleLines(AllegroFile.TAllegroObjShape aShape)
            {
                // Unlike the other builders, Data1..Data4 are read as two opposite corners,
                // (Data1, Data2) and (Data3, Data4), not as a centre and a size. The four tracks
                // go (D1, D2) → (D3, D2) → (D3, D4) → (D1, D4) and back. For example, Data1 = 0,
                // Data2 = 0, Data3 = 200 and Data4 = 100 give the corners (0, 0), (200, 0), (200,
                // 100) and (0, 100).
                List<object> result = new List<object>();

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    RT_PCB.IPCB_Track track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data2);
                        track.SetState_X2(aShape.Data3);
                        track.SetState_Y2(aShape.Data2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data3);
                        track.SetState_Y1(aShape.Data2);
                        track.SetState_X2(aShape.Data3);
                        track.SetState_Y2(aShape.Data4);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data3);
                        track.SetState_Y1(aShape.Data4);
                        track.SetState_X2(aShape.Data1);
                        track.SetState_Y2(aShape.Data4);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(aShape.Data1);
                        track.SetState_Y1(aShape.Data4);
                        track.SetState_X2(aShape.Data1);
                        track.SetState_Y2(aShape.Data2);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }
                }

                return result;
            }

            /// <summary>
            /// FIG_RECTANGLE 为长方形（跟Rectangle模拟，AD无此选项）
            /// </summary>
            private List<object> CreateFigRectangleLines(AllegroFile.TAllegroObjShape aShape)
            {
                // Here (Data1, Data2) is the centre and Data3 and Data4 are the full width and
                // height. The corners p0 and p1 are derived from them before any track is built.
                RT_PCB.TCoordPoint p0 = new RT_PCB.TCoordPoint();
                RT_PCB.TCoordPoint p1 = new RT_PCB.TCoordPoint();
                List<object> result = new List<object>();

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    // For example, centre (0, 0) with Data3 = 200 and Data4 = 100 gives p0 =
                    // (-100, -50) and p1 = (100, 50). Each half-size is truncated by integer
                    // division, and p0 is the lower-left corner only when both sizes are positive.
                    p0.x = aShape.Data1 - aShape.Data3 / 2;
                    p0.y = aShape.Data2 - aShape.Data4 / 2;
                    p1.x = aShape.Data1 + aShape.Data3 / 2;
                    p1.y = aShape.Data2 + aShape.Data4 / 2;

                    // The edges go bottom, right, top, then left, so each track starts where the
                    // previous one ended and the last one returns to p0.
                    RT_PCB.IPCB_Track track = AllegroUtils.PCBObjectFactory(
                        PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(p0.x);
                        track.SetState_Y1(p0.y);
                        track.SetState_X2(p1.x);
                        track.SetState_Y2(p0.y);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(p1.x);
                        track.SetState_Y1(p0.y);
                        track.SetState_X2(p1.x);
                        track.SetState_Y2(p1.y);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(p1.x);
                        track.SetState_Y1(p1.y);
                        track.SetState_X2(p0.x);
                        track.SetState_Y2(p1.y);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }

                    track = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eTrackObject) as RT_PCB.IPCB_Track;
                    if (track != null)
                    {
                        track.SetState_X1(p0.x);
                        track.SetState_Y1(p1.y);
                        track.SetState_X2(p0.x);
                        track.SetState_Y2(p0.y);
                        track.SetState_V7Layer(layer.Data);
                        track.SetState_Width(10000);
                        track.SetState_InNet(false);
                        result.Add(track);
                    }
                }

                return result;
            }

            /// <summary>
            /// Returns one arc for a full circle: its centre is (Data1, Data2) and its start and
            /// end angles are 0 and 360. Data3 is read as the diameter, so the radius is Data3/2
            /// with integer truncation; Data3 = 101 gives 50.
            /// </summary>
            private List<object> CreateCircle(AllegroFile.TAllegroObjShape aShape)
            {
                List<object> result = new List<object>();

                PCB.V7_Layer layer = ConvertLayerNameToCylelorLayer(aShape.LayerName);
                if (!layer.IsNoLayer())
                {
                    RT_PCB.IPCB_Arc arc = AllegroUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer,
                        RT_PCB.TObjectId.eArcObject) as RT_PCB.IPCB_Arc;
                    if (arc != null)
                    {
                        arc.SetState_CenterX(aShape.Data1);
                        arc.SetState_CenterY(aShape.Data2);
                        arc.SetState_V7Layer(layer.Data);
                        arc.SetState_Radius(aShape.Data3 / 2);
                        arc.SetState_StartAngle(0);
                        arc.SetState_EndAngle(360);
                        arc.SetState_LineWidth(10000);
                        result.Add(arc);
                    }
                }

                return result;
            }

            /// <summary>
            /// Builds the copper region for a pad with a custom shape. A finger pad found in the
            /// container takes priority; otherwise the region is built from the pad shape's custom
            /// object list. The method returns null when neither source yields a region.
            /// </summary>
            private RT_PCB.IPCB_Region CreateCustomShapeOnLayer(RT_PCB.IPCB_Group pcbComp, PadShapeData padShape,
                AllegroFile.TAllegroContainer aContainer, AllegroFile.TAllegroPin pin, bool mirrored, string lyr_name, ref RT_PCB.TCoordPoint offset)
            {
                int endCapType;
                int x_tmp;
                int y_tmp;
                double rotation_tmp;
                // The finger-pad lookup is passed no layer plus the given offset. Its end-cap,
                // position and rotation outputs are discarded here, and a region it finds is
                // returned unchanged, skipping the copper-kind and 3D-body steps below.
                RT_PCB.IPCB_Region finalRegion = GetFingerPadFromContainer(aContainer, pin, V7LayerHelper.ToV7(RT_PCB.TV6_Layer.eNoLayer),
                    mirrored, out endCapType, out x_tmp, out y_tmp, out rotation_tmp, offset);
                if (finalRegion != null)
                {
                    return finalRegion;
                }

                // A null or empty custom object list, or a null result from CreateRegion, leaves
                // finalRegion null, and that null is what the method returns.
                if (padShape.CustomShapeObjList != null)
                {
                    List<AllegroFile.TAllegroObj> aObjList = padShape.CustomShapeObjList;
                    int count = aObjList.Count;
                    if (count > 0)
                    {
                        // Cast followed by ToList hands CreateRegion a new list holding the same
                        // objects.
                        finalRegion = CreateRegion(aObjList.Cast<AllegroFile.TAllegroObj>().ToList());
                        if (finalRegion != null)
                        {
                            finalRegion.SetState_Kind(RT_PCB.TRegionKind.eRegionKind_Copper);
                            // The 3D body check runs only when the pad custom shape option is off.
                            // It uses the first object's layer name for the whole region.
                            if (!InternalOptionsHelper.IsPCBPadCustomShapeEnabled())
                            {
                                CheckUpdate3DBody(finalRegion, aObjList[0].LayerName, pcbComp, offset);
                            }
                        }
                    }
                }

                return finalRegion;
            }

            /// <summary>
            /// Turns Allegro objects, with optional voids, into keepout primitives. They go to the
            /// component when both pcbComp and offset are supplied and to the board otherwise; an
            /// empty list does nothing. Every primitive produced uses the first object's
            /// AllegroClass.
            /// </summary>
            private void CreateComponentKeepout(List<AllegroFile.TAllegroObj> allgro_objs, List<AllegroFile.TAllegroObj> allegro_voids = null, RT_PCB.IPCB_Component pcbComp = null,
                RT_PCB.TCoordPoint? offset = null, bool mirrored = false)
            {
                if (allgro_objs.Count > 0)
                {
                    AllegroFile.TAllegroObj aObj = allgro_objs[0];
                    // The whole list and its voids go to CreateKeepout first; the shape fallback
                    // below is used only when that returns null.
                    RT_PCB.IPCB_Primitive aDPad = CreateKeepout(allgro_objs, allegro_voids);
                    if (aDPad == null)
                    {
                        // The fallback applies only to a list holding exactly one shape.
                        // CreateShapeObjs expands it into separate primitives, and each one is
                        // added on its own; the voids play no part in this path. Any other list
                        // for which CreateKeepout failed ends here with nothing added.
                        if (allgro_objs.Count == 1 && aObj.GetObjId() == Melnotro.Importers.Allegro.AllegroFile.AllegroFile.TAllegroObjectId.eAllegroObjShape)
                        {
                            List<object> objs = CreateShapeObjs((AllegroFile.TAllegroObjShape)aObj);
                            if (objs != null)
                            {
                                for (int i = 0, objCount = objs.Count; i < objCount; i++)
                                {
                                    // Entries that are not IPCB_Primitive are skipped, so the loop
                                    // places only real primitives.
                                    aDPad = objs[i] as RT_PCB.IPCB_Primitive;
                                    if (aDPad != null)
                                    {
                                        //只处理禁布区
                                        if (pcbComp != null && offset.HasValue)
                                        {
                                            AddKeepoutToComponent(aDPad, aObj.AllegroClass, pcbComp, offset.Value, mirrored);
                                        }
                                        else
                                        {
                                            AddKeepoutToBoard(aDPad, aObj.AllegroClass);
                                        }
                                    }
                                }
                                // The method returns after the loop whether or not any primitive
                                // was placed.
                                return;
                            }
                        }
                        return;
                    }

                    if (aDPad != null)
                    {
                        //只处理禁布区
                        if (pcbComp != null && offset.HasValue)
                        {
                            AddKeepoutToComponent(aDPad, aObj.AllegroClass, pcbComp, offset.Value, mirrored);
                            return;
                        }

                        AddKeepoutToBoard(aDPad, aObj.AllegroClass);
                    }
                }
            }

            /// <summary>
            /// Copies thermal settings from padStack onto aDPad. If aDPad is a polygon
            /// thermal-relief object, its relief data for its own layer is updated; if it is a pad,
            /// its plane-connection style is set. A null padStack stops the method before any
            /// change is made.
            /// </summary>
            private void TranslateThermals(RT_PCB.IPCB_Primitive aDPad, AllegroFile.TAllegroPadStack padStack)
            {
                // This default cache is only a placeholder. It is written back only when aDPad
                // turns out to be a pad, whose own cache replaces it first.
                RT_PCB.TV7_PadCache cache = new RT_PCB.TV7_PadCache();
                if (padStack == null) { return; }

                RT_PCB.IPCB_PolygonThermalRelief polyTP = aDPad as RT_PCB.IPCB_PolygonThermalRelief;
                if (polyTP != null)
                {
                    // The data type for the primitive's layer is set to manual, then the relief
                    // data for that layer is read, edited, and stored back by the final
                    // SetProperty_ThermalReliefData call. Edits to setting have no effect until
                    // that call.
                    polyTP.SetProperty_ThermalReliefDataType(V7LayerHelper.ToTV7(aDPad.GetState_Layer()), RT_PCB.TPadViaThermalReliefDataType.trtManual);
                    RT_PCB.TPadViaThermalReliefData setting = polyTP.GetProperty_ThermalReliefData(V7LayerHelper.ToTV7(aDPad.GetState_Layer()));
                    setting.DefinedType = RT_PCB.TThermalReliefDefinedType.trdRule;
                    // Direct connection is the default. Relief connection is chosen only when
                    // PolygonConnectStyleDirect is off and the pad stack carries relief data.
                    setting.ConnectStyle = RT_PCB.TPlaneConnectStyle.eDirectConnectToPlane;
                    if (!PolygonConnectStyleDirect && padStack != null && padStack.HasReliefData)
                    {
                        setting.ConnectStyle = RT_PCB.TPlaneConnectStyle.eReliefConnectToPlane;
                        // The air gap is half the difference between the anti-pad width and the
                        // smaller pad side, clamped at zero. For example, AntiPadWidth 600 with
                        // SizeX 400 and SizeY 500 gives (600 − 400)/2 = 100; an anti-pad of 350
                        // would give −25, which is clamped to 0.
                        setting.AirGapWidth = Math.Max((padStack.AntiPadWidth - Math.Min(padStack.SizeX, padStack.SizeY)) / 2, 0);
                        // A TRShape named Rectangle sets the relief angle to 0; every other shape
                        // name sets 45.
                        if (DXP.StringUtils.SameText(padStack.TRShape, "Rectangle"))
                        {
                            setting.Rotation = RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_0;
                        }
                        else
                        {
                            setting.Rotation = RT_PCB.TPolygonReliefAngle.ePolygonReliefAngle_45;
                        }

                    }
                    polyTP.SetProperty_ThermalReliefData(V7LayerHelper.ToTV7(aDPad.GetState_Layer()), setting);
                }

                RT_PCB.IPCB_Pad itfp = aDPad as RT_PCB.IPCB_Pad;
                RT_PCB.IPCB_Pad iph = null;
                if (itfp != null)
                {
                    // For pads the cache is read, its plane-connection style is replaced, and it
                    // is stored back with SetState_Cache.
                    cache = itfp.GetState_Cache();
                }
                else
                {
                    iph = aDPad as RT_PCB.IPCB_Pad;
                    if (iph != null)
                    {
                        cache = iph.GetState_Cache();
                    }
                }

                // The pad style follows PlaneConnectStyleDirect, a separate flag from the
                // PolygonConnectStyleDirect flag used for polygon relief above.
                if (PlaneConnectStyleDirect) { cache.PlaneConnectionStyle = RT_PCB.TPlaneConnectionStyle.ePlaneDirectConnect; }
                else { cache.PlaneConnectionStyle = RT_PCB.TPlaneConnectionStyle.ePlaneReliefConnect; }

                if (itfp != null)
                {
                    itfp.SetState_Cache(cache);
                }
                else if (iph != null)
                {
                    iph.SetState_Cache(cache);
                }
            }

            /// <summary>
            /// Builds a filled region for a shape by choosing a builder from the shape name. It
            /// returns null when onlyFilled is set and the shape is not filled, when the layer maps
            /// to none, when the shape is named NULL, or when no name test matches.
            /// </summary>
            private RT_PCB.IPCB_Region CreateShapeRegion(AllegroFile.TAllegroObjShape aShape, bool onlyFilled = true)
            {
                RT_PCB.IPCB_Region result = null;

                if (onlyFilled && !aShape.FilledFlag)
                    return result;
                if (ConvertLayerNameToCylelorLayer(aShape.LayerName).IsNoLayer())
                    return result;
                if (DXP.StringUtils.SameText("NULL", aShape.Shape))
                    return result;

                // Most tests are case-insensitive substring matches and the first match wins, so
                // their order matters: a name containing both CROSS and SQUARE goes to the cross
                // builder. The X and Y variants of hexagon and oblong are matched as separate
                // substrings.
                if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "CROSS"))
                {
                    result = CreateCrossRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "SQUARE"))
                {
                    result = CreateSquareRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_X"))
                {
                    result = CreateHexagonXRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "HEXAGON_Y"))
                {
                    result = CreateHexagonYRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OCTAGON"))
                {
                    result = CreateOctagonRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "DIAMOND"))
                {
                    result = CreateDiamondRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "TRIANGLE"))
                {
                    result = CreateTriangleRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_X"))
                {
                    result = CreateOblongXRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "OBLONG_Y"))
                {
                    result = CreateOblongYRegion(aShape);
                }
                else if (DXP.StringUtils.SameText(aShape.Shape, "FIG_RECTANGLE"))  //长方形
                {
                    result = CreateFigRectangleRegion(aShape);
                }
                else if (DXP.StringUtils.SameText(aShape.Shape, "RECTANGLE"))  //长方形
                {
                    result = CreateRectangleRegion(aShape);
                }
                else if (AllegroUtils.ContainsIgnoreCase(aShape.Shape, "CIRCLE"))
                {
                    result = CreateCircleRegion(aShape);
                }

                return result;
            }

            private RT_PCB.IPCB_Region CreateCrossRegion(AllegroFile.TAllegroObjShape aShape)
            {
                return null;
            }
        }
    }
}

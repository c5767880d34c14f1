/*
 * Draws schematic wires, buses and harness lines as polylines, covering autowire previews,
 * endpoint-drag previews, crossover arcs, compile-masked segments and an optional translucent
 * underline. DoDraw picks a path from the wire state. During autowire placement the fixed vertices
 * are drawn solid and the trailing segment dashed. While an endpoint is being edited,
 * DrawWireWithLookAhead draws the preview. Otherwise DrawNormal splits the wire into runs that
 * share the same compile-mask state and passes each run to DrawWireVertices, which breaks the
 * polyline at every crossover and bridges the gap with an arc. Vertex indices are 1-based
 * throughout, and pen creation and polyline drawing are virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Melnotro.Dxp.Implementation;
using Melnotro.Edp.Implementation;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Library;
using Melnotro.GeometryMaker;
using rt_basic;
using RT_Doc;
using RT_ImageFile;
using RT_Workspace;
using SCHInterfaces;
using TPoint = System.Drawing.Point;
using TRect = System.Drawing.Rectangle;
using Rt_Schematic;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class WireDrawGraphObject : BasicPolyLineDrawGrpahObject
    {
        /// <summary>
        /// By default one pen fills the line, hatch and conduit roles; overrides may return
        /// separate pens for DrawPolyLine to use.
        /// </summary>
        protected virtual void GetWirePens(ISchPainterContext context, System.Drawing.Color penColor, int penWidth, DashStyleInfo dash, out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen)
        {
            linePen = GetPenInfo(context, penColor, penWidth, dash);
            conduitPen = linePen;
            hatchPen = linePen;
        }


        /// <summary>
        /// Copies count vertices starting at a 1-based index into points; for example, index 2 with
        /// count 3 reads vertices 2, 3 and 4. Callers must keep index+count-1 within the vertex
        /// count.
        /// </summary>
        protected TPoint[] GetVertexRange(IWire wire, int index, int count)
        {
            TPoint[] res = new TPoint[count];
            wire.GetState_VerticesCount();
            for (int i = 0; i < count; i++)
            {
                TLocation pt = wire.GetState_Vertex(index + i);
                res[i] = new TPoint(pt.X, pt.Y);
            }
            return res;
        }
        /// <summary>
        /// A compile-masked segment gets a color that the color manager derives from the area
        /// color; all other segments keep the wire color.
        /// </summary>
        private System.Drawing.Color GetSegmentColor(ISchPainterContext context, IWire wire, int index, System.Drawing.Color color, System.Drawing.Color areaColor)
        {
            if (wire.GetState_CompilationMaskedSegment(index))
            {
                return ColorManager.GetCompilationMaskedColor(areaColor);
            }
            return color;
        }
        /// <summary>
        /// Computes the points where the line leaves and rejoins around a crossover, offset units
        /// either side of overCenter along the segment's direction of travel, so over1 comes first
        /// when walking from vertex1 to vertex2. Example: a horizontal segment from (0,0) to
        /// (-10,0) with center (-5,0) and offset 2 gives dir -1, over1 (-3,0) and over2 (-7,0). A
        /// diagonal segment falls back to its own endpoints.
        /// </summary>
        protected void GetCrossOverPointsFromSegment(TPoint overCenter, TPoint vertex1, TPoint vertex2, out TPoint over1, out TPoint over2, int offset)
        {
            if (vertex1.X == vertex2.X) //vertical
            {
                //save moving direction
                int dir = Math.Sign(vertex2.Y - vertex1.Y);
                over1 = new TPoint(vertex1.X, overCenter.Y - offset * dir);
                over2 = new TPoint(vertex1.X, overCenter.Y + offset * dir);
                return;
            }
            if (vertex1.Y == vertex2.Y) //horizontal
            {
                //save moving direction
                int dir = Math.Sign(vertex2.X - vertex1.X);

                over1 = new TPoint(overCenter.X - offset * dir, vertex1.Y);
                over2 = new TPoint(overCenter.X + offset * dir, vertex1.Y);
                return;
            }
            over1 = vertex1;
            over2 = vertex2;
        }
        /// <summary>
        /// Draws a fixed-size arc at the crossover center, with angles chosen by whether the gap is
        /// vertical or horizontal. A diagonal gap has endpoints that differ in both X and Y, so it
        /// gets no arc.
        /// </summary>
        protected void DrawCrossOver(ISchPainterContext context, PenInfo pen, TPoint overCenter, TPoint over1, TPoint over2)
        {

            if (over1.X == over2.X) //vertical
            {
                DrawArc(context, pen, overCenter.X, overCenter.Y, 300000, 300000, 270, 90);
            }
            else if (over1.Y == over2.Y) //horizontal
            {
                DrawArc(context, pen, overCenter.X, overCenter.Y, 300000, 300000, 0, 180);

            }
        }

        protected virtual void DrawWireVertices(ISchPainterContext context, DrawObjectInfo drawObject, IWire wire, int start, int stop, System.Drawing.Color color)
        {
            // Buses and signal harnesses take the main line width from the bus width table, but
            // the crossover arcs still use the normal line width table.
            Dictionary<Rt_Schematic.TSize, int> sizes;
            if (drawObject.ObjectId == TObjectId.eBus || drawObject.ObjectId == TObjectId.eSignalHarness)
            {
                sizes = SchematicConstants.BusLineWidth;
            }
            else
            {
                sizes = SchematicConstants.LineWidth;
            }
            int penWidth = sizes[wire.GetState_LineWidth()];
            GetWirePens(context, color, penWidth, SchematicConstants.LineStyle[wire.GetState_LineStyle()], out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen);
            int thickness = SchematicConstants.LineWidth[wire.GetState_LineWidth()];
            var crossOverpen = GetPenInfo(context, color, thickness, DashStyleInfo.Solid);

            // start and stop are inclusive 1-based vertex numbers, so the range holds stop-start+1
            // points, and vertexes[vertex-start] maps a vertex number to its array slot.
            TPoint[] vertexes = GetVertexRange(wire, start, stop - start + 1);
            var crossOvers = wire.GetState_CrossOversArray();
            var lines = new List<TPoint>();
            // Walks each segment from vertex to vertex+1. At every crossover the pending polyline
            // is ended at the near gap point and drawn, the arc is drawn, and a new polyline
            // starts from the far gap point. Example: one segment with one crossover draws start
            // to cross1, then the arc, then cross2 to the end.
            for (int vertex = start; vertex < stop; vertex++)
            {
                lines.Add(vertexes[vertex - start]);
                var over = crossOvers.GetState_SegmentCrossOverCount(vertex);
                // Crossovers within a segment are numbered from 1 up to the count returned.
                for (int index = 1; index <= over; index++)
                {
                    var overCenter = crossOvers.GetState_SegmentCrossOverAt(vertex, index).ToPoint();
                    GetCrossOverPointsFromSegment(overCenter, vertexes[vertex - start], vertexes[vertex - start + 1], out var cross1, out var cross2, 300000);

                    lines.Add(cross1);
                    DrawPolyLine(context, drawObject, lines.ToArray(), linePen, hatchPen, conduitPen);
                    DrawCrossOver(context, crossOverpen, overCenter, cross1, cross2);
                    lines.Clear();
                    lines.Add(cross2);
                }
            }
            // The final vertex closes whatever polyline is still pending after the last crossover.
            lines.Add(vertexes[vertexes.Length - 1]);
            DrawPolyLine(context, drawObject, lines.ToArray(), linePen, hatchPen, conduitPen);
        }
        /// <summary>
        /// Splits the wire into the longest runs of segments that share a compile-mask state and
        /// draws each run in its own color, with neighbouring runs sharing their boundary vertex.
        /// Example: if segments 1 and 2 are unmasked and segment 3 is masked, the change is found
        /// at v=2, so vertices 1..3 are drawn in the wire color and the rest, from vertex 3 on, in
        /// the masked color.
        /// </summary>
        protected void DrawNormal(DrawObjectInfo graphicalObject, IWire wire, ISchPainterContext context)
        {

            //get wire information
            System.Drawing.Color areaColor = context.DrawProperties.DocumentAreaColor;
            System.Drawing.Color color = ColorManager.FromDelphiColor(wire.GetState_Color());
            int vertices = wire.GetState_VerticesCount();
            // An empty wire draws nothing; a single vertex still reaches DrawWireVertices with
            // start and stop both equal to 1.
            if (vertices == 0)
            {
                return;
            }

            int start = 1;
            int stop = 1;
            System.Drawing.Color segmentColor = GetSegmentColor(context, wire, 1, color, areaColor);
            for (int v = 1; v < vertices; v++)
            {
                if (wire.GetState_CompilationMaskedSegment(v) != wire.GetState_CompilationMaskedSegment(v + 1))
                {
                    stop = v + 1;
                    DrawWireVertices(context, graphicalObject, wire, start, stop, segmentColor);
                    start = stop;
                    segmentColor = GetSegmentColor(context, wire, stop, color, areaColor);
                }
            }
            // The last run always ends at the final vertex, even when no mask change was found.
            stop = vertices;
            DrawWireVertices(context, graphicalObject, wire, start, stop, segmentColor);
        }

        /// <summary>
        /// By default only the line pen is used; the hatch and conduit pens are ignored here.
        /// </summary>
        protected virtual void DrawPolyLine(ISchPainterContext context, DrawObjectInfo graphicalObject, Point[] points, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen)
        {
            DrawLines(context, penLines, points);
        }

        /// <summary>
        /// Draws a wide lime halo (or the harness's custom highlight color) and then a narrower
        /// semi-transparent white overlay on the same points, both keeping the line's dash style.
        /// With pen width w and small line width s, the halo is w+3s and the overlay w+1.5s,
        /// truncated to int.
        /// </summary>
        protected void DrawPolyLineHighlight(ISchPainterContext context, Point[] points, PenInfo penLines, ISchHarnessDesignatedLine harnessLine)
        {
            var haloThickness = penLines.Width + SchematicConstants.LineWidth[TSize.eSmall] * 3;
            var overlayThickness = penLines.Width + SchematicConstants.LineWidth[TSize.eSmall] * 1.5;
            var color = System.Drawing.Color.Lime;
            if (harnessLine != null)
            {
                if (harnessLine.GetState_UseCustomHighlightColor())
                {
                    // The stored custom color goes straight to FromArgb as an int, not through
                    // FromDelphiColor.
                    color = System.Drawing.Color.FromArgb((int)harnessLine.GetState_CustomHighlightColor());
                }
            }
            var pen = GetPenInfo(context, color, (int)haloThickness, penLines.DashStyle);
            DrawLines(context, pen, points);

            pen = GetPenInfo(context, System.Drawing.Color.FromArgb(200, System.Drawing.Color.White), (int)overlayThickness, penLines.DashStyle);
            DrawLines(context, pen, points);
        }

        /// <summary>
        /// Draws the preview while an endpoint is dragged. In the 45/90-degree modes, vertices
        /// 1..n-2 are drawn as the fixed wire, a zero-width solid line joins vertex n-2 to n-1, and
        /// a dotted line joins vertex n-1 to n.
        /// </summary>
        protected void DrawWireWithLookAhead(DrawObjectInfo obj, IWire wire, ISchPainterContext context)
        {
            TLinePlaceMode wireMode = context.WireManager.GetState_PlacementMode();
            int vertices = wire.GetState_VerticesCount();
            // With two or fewer vertices there is no fixed part to separate, so the base polyline
            // drawing is used.
            if (vertices > 2)
            {
                System.Drawing.Color color = ColorManager.FromDelphiColor(wire.GetState_Color());
                int thickness = SchematicConstants.LineWidth[wire.GetState_LineWidth()];
                if ((wireMode == TLinePlaceMode.eLinePlaceMode_45Wire_StartWith45Segment) ||
                    (wireMode == TLinePlaceMode.eLinePlaceMode_45Wire_StartWith90Segment) ||
                    (wireMode == TLinePlaceMode.eLinePlaceMode_90Wire_StartWith45Segment) ||
                    (wireMode == TLinePlaceMode.eLinePlaceMode_90Wire_StartWith90Segment))
                {
                    var linesFixed = GetVertexRange(wire, 1, vertices - 2);
                    GetWirePens(context, color, thickness, SchematicConstants.LineStyle[wire.GetState_LineStyle()], out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen);
                    DrawPolyLine(context, obj, linesFixed, linePen, hatchPen, conduitPen);
                    var linesDragging = GetVertexRange(wire, vertices - 1, 2);
                    var pen = GetPenInfo(context, color, 0, DashStyleInfo.Solid);
                    DrawLine(context, pen, linesFixed[linesFixed.Length - 1].X, linesFixed[linesFixed.Length - 1].Y, linesDragging[0].X, linesDragging[0].Y);
                    var dotPen = GetPenInfo(context, color, 1, DashStyleInfo.Dot);

                    DrawLine(context, dotPen, linesDragging[0].X, linesDragging[0].Y, linesDragging[1].X, linesDragging[1].Y);
                }
                else if (wireMode == TLinePlaceMode.eLinePlaceMode_ManuallyRectilinear)
                {
                    var linesFixed = GetVertexRange(wire, 1, vertices - 2);

                    GetWirePens(context, color, thickness, SchematicConstants.LineStyle[wire.GetState_LineStyle()], out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen);
                    DrawPolyLine(context, obj, linesFixed, linePen, hatchPen, conduitPen);
                    var linesDragging = GetVertexRange(wire, vertices - 1, 1);
                    var pen = GetPenInfo(context, color, 0, DashStyleInfo.Solid);
                    DrawLine(context, pen, linesFixed[linesFixed.Length - 1].X, linesFixed[linesFixed.Length - 1].Y, linesDragging[0].X, linesDragging[0].Y);
                }
                else //If it's free-form mode
                {
                    base.DoDraw(obj, context);
                }
            }
            else
            {
                base.DoDraw(obj, context);
            }

        }

        /// <summary>
        /// Draws the whole wire once, in the object's drawing color at alpha 125 and the given
        /// thickness.
        /// </summary>
        protected void DrawUnderlined(ISchPainterContext context, DrawObjectInfo drawObject, IWire wire, System.Drawing.Color color, int thickness)
        {
            var underlineColor = GetDrawingColorForObject(drawObject, context, color);
            underlineColor = System.Drawing.Color.FromArgb(125, underlineColor);

            GetWirePens(context, underlineColor, thickness, DashStyleInfo.Solid, out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen);
            var lines = GetVertexRange(wire, 1, wire.GetState_VerticesCount());

            DrawPolyLine(context, drawObject, lines, linePen, hatchPen, conduitPen);
        }

        /// <summary>
        /// The underline is drawn only when the owner document gives a nonzero underline color, a
        /// transparent background group exists, and CreateOrFindEmptyGroup succeeds for this
        /// object's id.
        /// </summary>
        private void DrawUnderLineWire(DrawObjectInfo drawObject, IWire wire, ISchPainterContext context)
        {
            if (context.DrawProperties.OwnerDocument == null)
            {
                return;
            }

            var underlininColor = context.DrawProperties.OwnerDocument.Get_UnderlineColorForDrawing(wire);

            if (underlininColor != 0 && context.TransparentBackGroup != null)
            {
                string transparentBackId = drawObject.GetTransparentBackId(context);
                if (context.Graphics.CreateOrFindEmptyGroup(context.TransparentBackGroup, transparentBackId, out IGeometryGroupContext tempGroup))
                {
                    // The thickness is the wire's line width plus 166666, but never less than
                    // 500000.
                    var thichness = Math.Max(500000, SchematicConstants.LineWidth[wire.GetState_LineWidth()] + 166666);
                    DrawUnderlined(context.CloneWithNewGroup(tempGroup), drawObject, wire, ColorManager.FromDelphiColor(underlininColor), thichness);
                }
            }
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is IWire wire))
            {
                return;
            }
            int vertices = wire.GetState_VerticesCount();

            // Autowire preview: vertices 1..n-2 are drawn with the wire's style, and the segment
            // from n-2 to n-1 is dashed. For example, with 5 vertices, 1-2-3 are drawn solid and
            // 3-4 dashed.
            if (wire.GetState_AutoWire())
            {
                System.Drawing.Color color = ColorManager.FromDelphiColor(wire.GetState_Color());
                int thickness = SchematicConstants.LineWidth[wire.GetState_LineWidth()];
                if (vertices == 1)
                {
                    return;
                }
                if (vertices != 2)
                {
                    var lineFixed = GetVertexRange(wire, 1, vertices - 2);
                    GetWirePens(context, color, thickness, SchematicConstants.LineStyle[wire.GetState_LineStyle()], out PenInfo linePen, out PenInfo hatchPen, out PenInfo conduitPen);
                    DrawPolyLine(context, graphicalObject, lineFixed, linePen, hatchPen, conduitPen);

                    var lineDragging = GetVertexRange(wire, vertices - 2, 2);
                    GetWirePens(context, color, thickness, DashStyleInfo.Dash, out PenInfo linePen01, out PenInfo hatchPen01, out PenInfo conduitPen01);
                    DrawPolyLine(context, graphicalObject, lineDragging, linePen01, hatchPen01, conduitPen01);
                }
                else // With two points, the dragging line stops overlapping with the rest
                {
                    // With exactly two vertices, the single segment is drawn as a dashed line.
                    var penLines = GetPenInfo(context, color, thickness, DashStyleInfo.Dash);
                    var lines = GetVertexRange(wire, 1, 2);
                    DrawLine(context, penLines, lines[0].X, lines[0].Y, lines[1].X, lines[1].Y);
                }

            }
            else if (vertices > 1)
            {
                // A non-auto wire with two or more vertices draws either the endpoint-drag preview
                // or the normal runs with crossovers.
                if (wire.GetState_EditingEndPoint())
                {
                    DrawWireWithLookAhead(graphicalObject, wire, context);
                }
                else
                {
                    DrawNormal(graphicalObject, wire, context);
                }
            }


            // Every wire gets its underline and virtual parameters drawn after the line, except an
            // autowire with one vertex, which returns early.
            DrawUnderLineWire(graphicalObject, wire, context);
            DrawVirtualParameters(wire as ISchVirtualParametersContainer, context);
        }

        /// <summary>
        /// Child objects are drawn only when the object holds at least one.
        /// </summary>
        protected override bool NeedDrawObjects(DrawObjectInfo grafObject)
        {
            if (grafObject == null)
                return false;
            return grafObject.DrawObj.ObjectsCount() > 0;
        }
        /// <summary>
        /// Wires draw no hot spots.
        /// </summary>
        public override void DrawHotSpots(IGraphicalObject graphicalObject, ISchPainterContext context)
        {
        }
    }
}

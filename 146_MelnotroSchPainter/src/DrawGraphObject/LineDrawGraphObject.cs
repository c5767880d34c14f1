/*
 * Draws a straight schematic line from its location to its corner, using its colour, width and
 * dash style. When handles are requested, it places one graphical handle at the line's midpoint,
 * computed from the same two points.
 */
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class LineDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchLine lineObj = graphicalObject.DrawObj as ISchLine;
            if (lineObj == null)
                return;

            TLocation start = lineObj.GetState_Location();
            TLocation end = lineObj.GetState_Corner();
            System.Drawing.Color color = ColorManager.FromDelphiColor(lineObj.GetState_Color());

            // The width comes from the line-width setting's GetValue, and the dash style comes
            // from the ToDashStyle extension on the stored line style.
            PenInfo pen = GetPenInfo(context, color, lineObj.GetState_LineWidth().GetValue());
            pen.DashStyle = lineObj.GetState_LineStyle().ToDashStyle();
            DrawLine(context, pen, start.X, start.Y, end.X, end.Y);
        }

        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchLine line = graphicalObject.DrawObj as ISchLine;
            if (line == null)
                return;

            Handles handles = PrepareGraphicalHandlesLocation(line);
            BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject);
            PenInfo pen = GetGraphicalHandlePen(context);

            // Integer division truncates the midpoint. Example: start (0, 0) and end (5, 3) give
            // (2, 1).
            System.Drawing.Point graphicalHandlePoint = new System.Drawing.Point((handles.LocationStart.X + handles.LocationEnd.X) / 2, (handles.LocationStart.Y + handles.LocationEnd.Y) / 2);
            DrawGraphicalHandle(context, graphicalHandlePoint, brush, pen);
        }

        /// <summary>
        /// Holds the two endpoints as System.Drawing points, for the midpoint calculation only.
        /// </summary>
        private struct Handles
        {
            public System.Drawing.Point LocationStart;
            public System.Drawing.Point LocationEnd;
        }

        private Handles PrepareGraphicalHandlesLocation(ISchLine line)
        {
            TLocation location = line.GetState_Location();
            TLocation corner = line.GetState_Corner();
            return new Handles() { LocationStart = new System.Drawing.Point(location.X, location.Y), LocationEnd = new System.Drawing.Point(corner.X, corner.Y) };
        }
    }
}

/*
 * Draws a bus entry as its inherited line, then an optional translucent underline from its
 * location to its corner. It places a single graphical handle at the midpoint of that segment. The
 * underline goes into a transparent background group keyed by the object's transparent-back id, so
 * it is kept apart from the main drawing.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class BusEntryDrawGraphObject : LineDrawGraphObject
    {
        /// <summary>
        /// Holds the two endpoints read from the line's location and corner, used only to compute
        /// the midpoint handle.
        /// </summary>
        private struct Handles
        {
            public Point LocationStart;
            public Point LocationEnd;
        }

        /// <summary>
        /// Override BasicLine DoDraw to add the Underline for Bus Entry
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // The base line is drawn first, even when the object is not a bus entry or the owner
            // document is null.
            base.DoDraw(graphicalObject, context);
            if (!(graphicalObject.DrawObj is IBusEntry busEntry) || context.DrawProperties.OwnerDocument == null)
            {
                return;
            }
            var highlightColor = context.DrawProperties.OwnerDocument.Get_UnderlineColorForDrawing((IBasicContainer)busEntry);
            if (highlightColor != 0u && context.TransparentBackGroup != null)
            {
                string groupId = graphicalObject.GetTransparentBackId(context);
                if (context.Graphics.CreateOrFindEmptyGroup(context.TransparentBackGroup, groupId, out var groupContext))
                {
                    // The highlight color passes through GetDrawingColorForObject against the
                    // document area color, then gets alpha 125 out of 255.
                    Color highLightColor = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, ColorManager.FromDelphiColor(highlightColor), context.DrawProperties.DocumentAreaColor);
                    highLightColor = Color.FromArgb(125, highLightColor);
                    // The underline pen is 166666 wider than the entry's normal line width.
                    PenInfo lineColor = GetPenInfo(context, highLightColor, SchematicConstants.LineWidth[busEntry.GetState_LineWidth()] + 166666, DashStyleInfo.Solid);
                    var location = busEntry.GetState_Location();
                    var corner = busEntry.GetState_Corner();
                    // Drawing with a context cloned onto the group puts the underline in the
                    // transparent background group.
                    this.DrawLine(context.CloneWithNewGroup(groupContext), lineColor, location.X, location.Y, corner.X, corner.Y);
                }
            }
        }

        /// <summary>
        /// Draw the graphical handle in the middle of the bus entry
        /// </summary>
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Accepts any ISchLine, not only bus entries.
            if (!(graphicalObject.DrawObj is ISchLine line))
            {
                return;
            }
            Handles handles = PrepareGraphicalHandlesLocation(line);
            BrushInfo graphicalHandleBrush = GetGraphicalHandleBrush(context, graphicalObject);
            PenInfo graphicalHandlePen = GetGraphicalHandlePen(context);
            // The midpoint uses integer division. Endpoints (0,0) and (100001,3) give (50000,1).
            Point point = new Point((handles.LocationStart.X + handles.LocationEnd.X) / 2, (handles.LocationStart.Y + handles.LocationEnd.Y) / 2);
            this.DrawGraphicalHandle(context, point, graphicalHandleBrush, graphicalHandlePen);
        }

        private Handles PrepareGraphicalHandlesLocation(ISchLine line)
        {
            var location = line.GetState_Location();
            var corner = line.GetState_Corner();
            return new Handles
            {
                LocationStart = new Point(location.X, location.Y),
                LocationEnd = new Point(corner.X, corner.Y)
            };
        }
    }
}

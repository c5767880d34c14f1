/*
 * Renders a schematic connection line with a drop shadow and, at each end, a shaded handle whose
 * shape follows that end's connection type. DoDraw derives a translucent shadow color from the
 * line color and the document background. It strokes the shadow copy of the line first, then the
 * line itself on top. Unless the line is inferred, it then calls the diamond or circle helper for
 * the start and end points, and each helper again paints its shadow before the real shape.
 */
using SCHInterfaces;
using Rt_Schematic;
using System.Drawing;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ConnectionLineDrawGraphObject : LineDrawGraphObject
    {
        /// <summary>
        /// Corners lie d units left of, above, right of and below (x, y), painted once shifted by
        /// the shadow offset in shadow colors and once unshifted; at (0, 0) the shadow corners are
        /// (-200000, 200000), (200000, -200000), (600000, 200000) and (200000, 600000).
        /// </summary>
        private void DrawHandleDiamondShadowed(ISchPainterContext context, int x, int y, BrushInfo brush, BrushInfo shadowBrush, PenInfo pen, PenInfo shadowPen)
        {
            var d = 0x61a80; // 400000
            var shadowOffset = 0x30d40; // 200000

            var points = new Point[4];
            points[0] = new Point(x - d + shadowOffset, y + shadowOffset);
            points[1] = new Point(x + shadowOffset, y - d + shadowOffset);
            points[2] = new Point(x + d + shadowOffset, y + shadowOffset);
            points[3] = new Point(x + shadowOffset, y + d + shadowOffset);

            FillPolygon(context, shadowBrush, points);
            DrawPolygon(context, shadowPen, points);

            points[0] = new Point(x - d, y);
            points[1] = new Point(x, y - d);
            points[2] = new Point(x + d, y);
            points[3] = new Point(x, y + d);

            FillPolygon(context, brush, points);
            DrawPolygon(context, pen, points);
        }

        /// <summary>
        /// The shadow ellipse, moved 200000 on both axes, is painted before the main one so the
        /// main ellipse covers the overlap; both are d by d.
        /// </summary>
        private void DrawHandleCircleShadowed(ISchPainterContext context, int x, int y, BrushInfo brush, BrushInfo shadowBrush, PenInfo pen, PenInfo shadowPen)
        {
            var d = 0x7a120; // 500000
            var shadowOffset = 0x30d40; // 200000

            FillEllipse(context, shadowBrush, x + shadowOffset, y + shadowOffset, d, d);
            DrawEllipse(context, shadowPen, x + shadowOffset, y + shadowOffset, d, d);
            FillEllipse(context, brush, x, y, d, d);
            DrawEllipse(context, pen, x, y, d, d);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            // Any other drawn object type is ignored without drawing anything.
            if (graphicalObject.DrawObj is not IConnectionLine connLine)
            {
                return;
            }

            // Without an owner document nothing is drawn, not even the line.
            if (context.DrawProperties.OwnerDocument == null) // safety check
            {
                return;
            }

            var connStart = connLine.GetState_Location().ToPoint();
            var connEnd = connLine.GetState_Corner().ToPoint();

            var backgroundColor = context.DrawProperties.DocumentAreaColor;

            var sourceColor = ColorManager.FromDelphiColor(connLine.GetState_Color());
            // The shadow color is built in three steps: a split toward the shadow base at 0.8, an
            // adjustment by 75 against the document area color, then alpha 125.
            var shadowColor = ColorManager.ColorSplit(sourceColor, ColorManager.ShadowBase, 0.8);
            shadowColor = ColorManager.ModifyColor(75, shadowColor, backgroundColor);
            shadowColor = Color.FromArgb(125, shadowColor);
            // The line style value indexes the dash table directly, so it must lie within that
            // table's bounds.
            var dashStyle = SchematicConstants.LineStyle[connLine.GetState_LineStyle()];

            var shadowPen = GetPenInfo(context, shadowColor, 0, dashStyle, 1f);

            // offsets the shadow
            var offset = 0x30d40; // 200000
            // The shadow is stroked before the main line so the line sits on top, and both ends
            // move equally, keeping the shadow parallel.
            DrawLine(context, shadowPen, connStart.X + offset, connStart.Y + offset, connEnd.X + offset, connEnd.Y + offset);

            var pen = GetPenInfo(context, sourceColor, 0, dashStyle, 1f);
            DrawLine(context, pen, connStart.X, connStart.Y, connEnd.X, connEnd.Y);

            // Inferred lines stop here with only the line and its shadow, and get no end handles.
            if (connLine.GetState_IsInferred())
            {
                return;
            }

            var brush = DrawGraphObjectBase.GetBrushInfo(context, sourceColor, false);
            var shadowBrush = GetBrushInfo(context, shadowColor, false);
            // Handle outlines use the handle border color with dash style 0, while handle shadows
            // reuse the line's shadow pen, dash style included.
            var handlePen = GetPenInfo(context, ColorManager.HandleBorder, 0, 0, 1f);

            // Start
            TConnectionNodeType connTypeStart = connLine.GetState_ConnectionType_Start();
            // KeepOpen ends get a diamond and Tee or Node ends a circle; any other type leaves the
            // end bare, and the end point is checked the same way below.
            if (connTypeStart == TConnectionNodeType.KeepOpen)
            {
                DrawHandleDiamondShadowed(context, connStart.X, connStart.Y, brush, shadowBrush, handlePen, shadowPen);
            }
            else if (connTypeStart == TConnectionNodeType.Tee)
            {
                DrawHandleCircleShadowed(context, connStart.X, connStart.Y, brush, shadowBrush, handlePen, shadowPen);
            }
            else if (connTypeStart == TConnectionNodeType.Node)
            {
                DrawHandleCircleShadowed(context, connStart.X, connStart.Y, brush, shadowBrush, handlePen, shadowPen);
            }

            // End
            TConnectionNodeType connTypeEnd = connLine.GetState_ConnectionType_End();
            if (connTypeEnd == TConnectionNodeType.KeepOpen)
            {
                DrawHandleDiamondShadowed(context, connEnd.X, connEnd.Y, brush, shadowBrush, handlePen, shadowPen);
            }
            else if (connTypeEnd == TConnectionNodeType.Tee)
            {
                DrawHandleCircleShadowed(context, connEnd.X, connEnd.Y, brush, shadowBrush, handlePen, shadowPen);
            }
            else if (connTypeEnd == TConnectionNodeType.Node)
            {
                DrawHandleCircleShadowed(context, connEnd.X, connEnd.Y, brush, shadowBrush, handlePen, shadowPen);
            }
        }
    }
}

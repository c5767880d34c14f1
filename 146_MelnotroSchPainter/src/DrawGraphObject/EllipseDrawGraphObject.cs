/*
 * Paints a schematic ellipse, its two resize handles and its guide lines, and turns clicks on
 * those handles into resize hit results. Every entry point first casts the draw object's DrawObj
 * to the ellipse interface and does nothing, or reports a failed hit, when the cast yields null.
 * Geometry is read fresh from the ellipse state on each call. The handles and guide lines measure
 * Radius horizontally and SecondaryRadius vertically from Loc. PrepareGraphicalHandlesLocation is
 * shared by handle drawing and hit testing, so the painted handles and the clickable handles sit
 * at identical points.
 */
using Melnotro.Edp.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SharedTypes;
using SCHInterfaces;
using SCHTypes;
using Rect = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Brush = System.Drawing.Brush;
using Point = System.Drawing.Point;
using SolidBrush = System.Drawing.SolidBrush;
using PointF = System.Drawing.PointF;
using ISCH_Ellipse = SCHInterfaces.IEllipse;
using rt_basic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class EllipseDrawGraphObject : DrawGraphObjectBase
    {
        /// <summary>
        /// Fills first when the ellipse is solid and then strokes the outline, so the outline is
        /// painted over the fill. The pen width is looked up in SchematicConstants.LineWidth, using
        /// the stored line-width value as the index.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_Ellipse ellipse = graphicalObject.DrawObj as ISCH_Ellipse;
            if (ellipse == null)
            {
                return;
            }

            bool Tr = ellipse.GetState_Transparent();
            Color color = ColorManager.FromDelphiColor(ellipse.GetState_Color());
            TLocation Loc = ellipse.GetState_Location();
            DashStyleInfo DashStyle = DashStyleInfo.Solid;
            PenInfo pInfo = GetPenInfo(context, color, SchematicConstants.LineWidth[ellipse.GetState_LineWidth()], DashStyle, 1.0f);

            int R = ellipse.GetState_Radius();
            int SecondaryRadius = ellipse.GetState_SecondaryRadius();
            // A zero on either axis stops here with nothing painted, even though the colour and
            // pen were already resolved above.
            if (R == 0 || SecondaryRadius == 0)
            {
                return;
            }
            if (ellipse.GetState_IsSolid())
            {
                Color areaColor = ColorManager.FromDelphiColor(ellipse.GetState_AreaColor());

                if (Tr)
                {
                    // Transparency keeps the area colour's RGB and sets its alpha to 125 out of
                    // 255, so the fill is a little under half opaque. The outline colour is not
                    // affected.
                    areaColor = Color.FromArgb(125, areaColor);
                }

                BrushInfo brush = GetBrushInfo(context, areaColor, false);

                // Width and height are full axis lengths: Radius 30 and SecondaryRadius 20 become
                // 60 by 40. The outline below receives the same numbers.
                FillEllipse(context, brush, Loc.X, Loc.Y, R * 2, SecondaryRadius * 2);
            }

            DrawEllipse(context, pInfo, Loc.X, Loc.Y, R * 2, SecondaryRadius * 2);
        }

        /// <summary>
        /// Draws the radius handle and then the secondary-radius handle, both with the brush and
        /// pen the base class picks for this object's handles.
        /// </summary>
        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_Ellipse ellipse = graphicalObject.DrawObj as ISCH_Ellipse;
            if (ellipse == null)
            {
                return;
            }

            Handles handles = PrepareGraphicalHandlesLocation(ellipse);
            BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject);
            PenInfo pen = GetGraphicalHandlePen(context);

            DrawGraphicalHandle(context, handles.RadiusLocation, brush, pen);
            DrawGraphicalHandle(context, handles.SecondaryRadiusLocation, brush, pen);
        }

        /// <summary>
        /// Both handle points are computed together, so drawing and hit testing use the same
        /// values.
        /// </summary>
        private struct Handles
        {
            public Point RadiusLocation;
            public Point SecondaryRadiusLocation;
        }

        /// <summary>
        /// With Loc (100, 200), Radius 30 and SecondaryRadius 20, the handles land at (130, 200)
        /// and (100, 220). No zero-radius check is made here.
        /// </summary>
        private Handles PrepareGraphicalHandlesLocation(ISCH_Ellipse ellipse)
        {
            TLocation Loc = ellipse.GetState_Location();
            int R = ellipse.GetState_Radius();
            int SecondaryRadius = ellipse.GetState_SecondaryRadius();
            return new Handles
            {
                RadiusLocation = new Point(Loc.X + R, Loc.Y),
                SecondaryRadiusLocation = new Point(Loc.X, Loc.Y + SecondaryRadius),
            };
        }

        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            ISCH_Ellipse ellipse = graphObject.DrawObj as ISCH_Ellipse;
            if (ellipse == null)
            {
                return THitTestResult.eHitTest_Fail;
            }

            // Handles only respond while the object is selected; an unselected ellipse goes
            // straight to the base hit test.
            if (graphObject.Selected)
            {
                Handles handles = PrepareGraphicalHandlesLocation(ellipse);

                // Radius is tested before SecondaryRadius, so when a click falls on both handles
                // (very small radii) the result is eHitTest_Resize_Radius.
                if (context.Settings.IsPointOnHandle(handles.RadiusLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Radius;
                }

                if (context.Settings.IsPointOnHandle(handles.SecondaryRadiusLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_SecondaryRadius;
                }
            }

            // No handle was hit, or the object is not selected, so the base class decides whether
            // the body was hit.
            return base.HitTest(context, graphObject, hitTester, x, y);
        }

        /// <summary>
        /// Draws two lines from Loc, one along the horizontal radius and one along the vertical
        /// radius, ending at the same points as the two handles.
        /// </summary>
        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_Ellipse ellipse = graphicalObject.DrawObj as ISCH_Ellipse;
            if (ellipse == null)
            {
                return;
            }

            TLocation Loc = ellipse.GetState_Location();
            int R = ellipse.GetState_Radius();
            int SecondaryRadius = ellipse.GetState_SecondaryRadius();
            PenInfo pen = this.GetGuideLinePenInfo(context, graphicalObject);

            DrawLine(context, pen, Loc.X, Loc.Y, Loc.X + R, Loc.Y);
            DrawLine(context, pen, Loc.X, Loc.Y, Loc.X, Loc.Y + SecondaryRadius);
        }
    }
}

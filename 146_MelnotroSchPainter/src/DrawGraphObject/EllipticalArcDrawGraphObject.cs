/*
 * Paints an elliptical arc, its handles and its guide lines, and maps clicks on the handles to
 * angle or radius resize results, overriding each of these entry points of ArcDrawGraphObject.
 * Every method first casts DrawObj to the elliptical-arc interface and does nothing, or reports a
 * failed hit, when that yields null. DoDraw passes both angles through
 * GeometryUtils.NormalizeAngle before drawing, while the handle, hit-test and guide-line paths use
 * the stored angles as read. PrepareGraphicalHandlesLocation computes all four handle points in
 * one place, and HitTest reuses it so clicks are checked against those same computed points.
 */
using Melnotro.Edp.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using SharedTypes;
using System.Drawing;
using SCHInterfaces;
using SCHTypes;
using rt_basic;
using ISCH_EllipticalArc = SCHInterfaces.IEllipticalArc;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class EllipticalArcDrawGraphObject : ArcDrawGraphObject
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_EllipticalArc arc = graphicalObject.DrawObj as ISCH_EllipticalArc;
            if (arc == null)
            {
                return;
            }

            // The stored angles are cast to float before normalizing, while the radii go to
            // DrawArc unchanged.
            float StartAngle = GeometryUtils.NormalizeAngle((float)arc.GetState_StartAngle());
            float EndAngle = GeometryUtils.NormalizeAngle((float)arc.GetState_EndAngle());
            TLocation Loc = arc.GetState_Location();
            int Radius = arc.GetState_Radius();
            int SecondaryRadiusN = arc.GetState_SecondaryRadius();
            Color color = ColorManager.FromDelphiColor(arc.GetState_Color());
            // The pen width comes from SchematicConstants.LineWidth, indexed by the arc's
            // line-width value. Unlike the ellipse, no fill is ever drawn.
            PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[arc.GetState_LineWidth()], DashStyleInfo.Solid);
            DrawArc(context, pen, Loc.X, Loc.Y, Radius, SecondaryRadiusN, StartAngle, EndAngle);
        }


        public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_EllipticalArc ellipticalArc = graphicalObject.DrawObj as ISCH_EllipticalArc;
            if (ellipticalArc == null)
            {
                return;
            }

            Handles handles = PrepareGraphicalHandlesLocation(ellipticalArc);
            BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject);
            PenInfo pen = GetGraphicalHandlePen(context);

            // Handles are painted in the order end angle, radius, start angle, all with the same
            // brush and pen.
            DrawGraphicalHandle(context, handles.EndAngleLocation, brush, pen);
            DrawGraphicalHandle(context, handles.RadiusLocation, brush, pen);
            DrawGraphicalHandle(context, handles.StartAngleLocation, brush, pen);
        }

        private struct Handles
        {
            public Point EndAngleLocation;
            public Point StartAngleLocation;
            public Point RadiusLocation;
            public Point SecondaryRadiusLocation;
        }

        /// <summary>
        /// The angle handles are placed with GetPointFromAngleForEllipse, which takes both radii.
        /// The radius handles sit on the axes: Loc (0, 0), Radius 50 and SecondaryRadius 20 give
        /// (50, 0) and (0, 20).
        /// </summary>
        private Handles PrepareGraphicalHandlesLocation(ISCH_EllipticalArc arc)
        {
            float StartAngle = (float)arc.GetState_StartAngle();
            float EndAngle = (float)arc.GetState_EndAngle();
            TLocation Loc = arc.GetState_Location();
            int Radius = arc.GetState_Radius();
            int SecondaryRadius = arc.GetState_SecondaryRadius();

            return new Handles
            {
                EndAngleLocation = GeometryUtils.GetPointFromAngleForEllipse(Loc.X, Loc.Y, Radius, SecondaryRadius, EndAngle),
                StartAngleLocation = GeometryUtils.GetPointFromAngleForEllipse(Loc.X, Loc.Y, Radius, SecondaryRadius, StartAngle),
                RadiusLocation = new Point(Loc.X + Radius, Loc.Y),
                SecondaryRadiusLocation = new Point(Loc.X, Loc.Y + SecondaryRadius),
            };
        }

        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            ISCH_EllipticalArc arc = graphObject.DrawObj as ISCH_EllipticalArc;
            if (arc == null)
            {
                return THitTestResult.eHitTest_Fail;
            }

            // Handles are tested only when the object is selected, in the order end angle, start
            // angle, radius, secondary radius. The first match wins, so when the start and end
            // points coincide a click is reported as eHitTest_Resize_EndAngle.
            if (graphObject.Selected)
            {
                Handles handles = PrepareGraphicalHandlesLocation(arc);

                if (context.Settings.IsPointOnHandle(handles.EndAngleLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_EndAngle;
                }

                if (context.Settings.IsPointOnHandle(handles.StartAngleLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_StartAngle;
                }

                if (context.Settings.IsPointOnHandle(handles.RadiusLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_Radius;
                }

                if (context.Settings.IsPointOnHandle(handles.SecondaryRadiusLocation, x, y))
                {
                    return THitTestResult.eHitTest_Resize_SecondaryRadius;
                }
            }

            // No handle was hit, or the object is not selected, so the decision falls to the
            // inherited arc hit test.
            return base.HitTest(context, graphObject, hitTester, x, y);
        }

        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISCH_EllipticalArc arc = graphicalObject.DrawObj as ISCH_EllipticalArc;
            if (arc == null)
            {
                return;
            }

            // The guide-line end points come from GetPointFromAngle, which receives only R, not
            // SecondaryRadius as the handle points do.
            float StartAngle = (float)arc.GetState_StartAngle();
            float EndAngle = (float)arc.GetState_EndAngle();
            TLocation Loc = arc.GetState_Location();
            int R = arc.GetState_Radius();
            int SecondaryRadius = arc.GetState_SecondaryRadius();

            Point pt1 = GeometryUtils.GetPointFromAngle(Loc.X, Loc.Y, R, StartAngle);

            PenInfo pen = this.GetGuideLinePenInfo(context, graphicalObject);

            this.DrawLine(context, pen, Loc.X, Loc.Y, pt1.X, pt1.Y);
            // When both angles are equal only the start line is drawn. Otherwise the end line and
            // an arc are added, and the arc receives EndAngle before StartAngle, the reverse of
            // the order DoDraw passes.
            if (StartAngle != EndAngle)
            {
                Point pt2 = GeometryUtils.GetPointFromAngle(Loc.X, Loc.Y, R, EndAngle);
                this.DrawLine(context, pen, Loc.X, Loc.Y, pt2.X, pt2.Y);
                this.DrawArc(context, pen, Loc.X, Loc.Y, R, SecondaryRadius, EndAngle, StartAngle);
            }
            
        }
    } // ~ EllipticalArcDrawGraphObject
}

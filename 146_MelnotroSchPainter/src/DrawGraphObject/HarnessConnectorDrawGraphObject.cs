/*
 * Paints a harness connector as a translucent filled outline plus a brace made of four arcs and
 * two straight strokes, on whichever of the four sides the connector reports. DoDraw dispatches on
 * GetState_Side to one of four DrawBrace methods. Each of them builds the same polygon through
 * SetupPolyforHarnessConnector in left-side orientation and then reorients it: MirrorX for the
 * right side, a 90-degree rotation for the bottom, and a 270-degree rotation followed by MirrorX
 * for the top. The polygon is laid out from the master entry location, whereas the brace strokes
 * mix that point with GetState_Location. Handle placement and hit testing move the side's handle
 * to the master entry location and report a side-specific resize result.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Melnotro.Edp.Drawing;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SharedTypes;
using SCHInterfaces;
using SCHTypes;
using rt_basic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{    
    // SchHarnessConnector

    public class HarnessConnectorDrawGraphObject : RectangularGroupDrawGraphObject
    {
        /// <summary>
        /// Starts from the base class's handles and replaces only the one on the connector's side
        /// with the master entry location. A side value outside the four cases, or a DrawObj that
        /// is not a harness connector, leaves all base handles unchanged.
        /// </summary>
        protected override Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject)
        {
            Handles handles = base.PrepareGraphicalHandlesLocation(graphicalObject);

            ISchHarnessConnector hc = graphicalObject.DrawObj as ISchHarnessConnector;
            if (hc == null)
            {
                return handles;
            }

            Point hcLoc = hc.GetState_MasterEntryLocation().ToPoint();

            switch (hc.GetState_Side())
            {
                case TLeftRightSide.eLeftSide:
                    handles.LocationLeftMidY = hcLoc;
                    break;
                case TLeftRightSide.eRightSide:
                    handles.LocationRightMidY = hcLoc;
                    break;
                case TLeftRightSide.eTopSide:
                    handles.LocationMidXTop = hcLoc;
                    break;
                case TLeftRightSide.eBottomSide:
                    handles.LocationMidXBottom = hcLoc;
                    break;
            }

            return handles;
        }

        /// <summary>
        /// Builds a 15-point outline relative to the master entry location. For a vertical
        /// connector D is the Y size and XX the X size; otherwise the two are swapped. Integer
        /// arithmetic multiplies before dividing, so with N = 100, N * 9 / 8 is 112 (not the 108
        /// that N / 8 * 9 would give) and N / 3 is 33.
        /// </summary>
        private Point[] SetupPolyforHarnessConnector(ISchHarnessConnector connector)
        {
            TLocation Loc = connector.GetState_MasterEntryLocation();
            int N = connector.GetState_ArcRadius();
            int PrimaryConnectionPosition = connector.GetState_PrimaryConnectionPosition();
            bool IsVert = connector.IsVertical();
            int D, XX;
            if (IsVert)
            {
                D = connector.GetState_YSize();
                XX = connector.GetState_XSize();
            }
            else
            {
                D = connector.GetState_XSize();
                XX = connector.GetState_YSize();
            }
            
            // Worked case with Loc (0, 0), N 100, PrimaryConnectionPosition 300, D 500 and XX 600:
            // the outline runs from (500, 300) in to (200, 300), curves through (150, 288) and
            // (112, 250) to (100, 200), rises to (100, 75), passes (75, 33) to the tip (25, 0),
            // returns via (75, -33) and (100, -75) to (100, -200), and curves out via (112, -250)
            // and (150, -288) to (200, -300) and (500, -300).
            return new Point[]
            {
                new Point(Loc.X + D, Loc.Y + PrimaryConnectionPosition),
                new Point(Loc.X + N * 2, Loc.Y + PrimaryConnectionPosition),
                new Point(Loc.X + N * 3 / 2, Loc.Y + PrimaryConnectionPosition - N / 8),
                new Point(Loc.X + N * 9 / 8, Loc.Y + PrimaryConnectionPosition - N / 2),
                new Point(Loc.X + N, Loc.Y + PrimaryConnectionPosition - N),
                new Point(Loc.X + N, Loc.Y + N * 3 / 4),
                new Point(Loc.X + N * 3 / 4, Loc.Y + N / 3),
                new Point(Loc.X + N / 4, Loc.Y),
                new Point(Loc.X + N * 3 / 4, Loc.Y - N / 3),
                new Point(Loc.X + N, Loc.Y - N * 3 / 4),
                new Point(Loc.X + N, Loc.Y + PrimaryConnectionPosition - XX + N),
                new Point(Loc.X + N * 9 / 8, Loc.Y + PrimaryConnectionPosition - XX + N / 2),
                new Point(Loc.X + N * 3 / 2, Loc.Y + PrimaryConnectionPosition - XX + N / 8),
                new Point(Loc.X + N * 2, Loc.Y + PrimaryConnectionPosition - XX),
                new Point(Loc.X + D, Loc.Y + PrimaryConnectionPosition - XX)
            };
        }

        /// <summary>
        /// Left-side brace. The highlight colour is used only when the connector is both dimmed and
        /// set to highlight its brace; otherwise the normal colour is used. D here is always the Y
        /// size, whatever the orientation.
        /// </summary>
        private void DrawBraceLeft(ISchHarnessConnector connector, ISchPainterContext context)
        {
            TLocation Loc = connector.GetState_Location();
            TLocation Pos = connector.GetState_MasterEntryLocation();
            int N = connector.GetState_ArcRadius();
            int D = connector.GetState_YSize();

            Color color;
            if (connector.GetState_Dimmed() && connector.GetState_HighlightBrace())
            {
                color = ColorManager.FromDelphiColor(connector.GetState_HighlightColor());
            }
            else
            {
                color = ColorManager.FromDelphiColor(connector.GetState_Color());
            }
            Color areaColor = ColorManager.FromDelphiColor(connector.GetState_AreaColor());
            // The fill brush and the outline pen share the area colour at alpha 125, so the
            // polygon's edge blends with its interior. The outline pen has width 0.
            Color fill = Color.FromArgb(125, areaColor);
            PenInfo fillPen = GetPenInfo(context, fill, 0, DashStyleInfo.Solid);

            Point[] poly = SetupPolyforHarnessConnector(connector);

            // The polygon is filled and outlined before the brace strokes, so the brace is painted
            // over it.
            FillPolygon(context, GetBrushInfo(context, fill, false), poly);
            DrawPolygon(context, fillPen, poly);

            // The brace pen width comes from SchematicConstants.SheetSymbolLineWidth, not from the
            // LineWidth table the ellipse painters use.
            PenInfo pen = GetPenInfo(context, color, SchematicConstants.SheetSymbolLineWidth[connector.GetState_LineWidth()], DashStyleInfo.Solid);
            // The first pair of arcs is placed at Loc.X, N above and N below the master entry's Y.
            // The second pair is placed at Loc.X + 2N, at Loc.Y - N and at Loc.Y + N - D.
            DrawArc(context, pen, Loc.X, Pos.Y - N, N, N, 0, 90);                 // Top Bracket #1
            DrawArc(context, pen, Loc.X, Pos.Y + N, N, N, 270, 0);                // Bottom Bracket #1
            DrawArc(context, pen, Loc.X + N * 2, Loc.Y - N, N, N, 90, 180);       // Top Bracket #2
            DrawArc(context, pen, Loc.X + N * 2, Loc.Y + N - D, N, N, 180, 270);  // Bottom Bracket #2
            // Both strokes lie on x = Loc.X + N. The first runs from Loc.Y - N to Pos.Y + N, and
            // the second from Pos.Y - N to Loc.Y + N - D.
            DrawLine(context, pen, Loc.X + N, Loc.Y - N,         // Line 1
                 Loc.X + N, Pos.Y + N);
            DrawLine(context, pen, Loc.X + N, Pos.Y - N,         // Line 2
                 Loc.X + N, Loc.Y + N - D);
        }


        /// <summary>
        /// Reflects each X in place across the vertical line at x, giving 2x minus the old X: with
        /// x = 100, 130 becomes 70 and 60 becomes 140. Y is untouched. Because Point is a struct,
        /// writing through the array index is what changes the stored elements.
        /// </summary>
        private void MirrorX(Point[] points, int x)
        {
            for (int i = 0; i < points.Length; i++)
            {
                points[i].X = x - (points[i].X - x);
            }
        }

        /// <summary>
        /// Right-side brace. It follows the same colour and fill rules as the left side, with the
        /// polygon mirrored about the master entry's X and the arcs and strokes measured back from
        /// Loc.X + XX.
        /// </summary>
        private void DrawBraceRight(ISchHarnessConnector connector, ISchPainterContext context)
        {
            TLocation Loc = connector.GetState_Location();
            TLocation Pos = connector.GetState_MasterEntryLocation();
            int N = connector.GetState_ArcRadius();
            int D = connector.GetState_YSize();
            int XX = connector.GetState_XSize();

            Color color;
            if (connector.GetState_Dimmed() && connector.GetState_HighlightBrace())
            {
                color = ColorManager.FromDelphiColor(connector.GetState_HighlightColor());
            }
            else
            {
                color = ColorManager.FromDelphiColor(connector.GetState_Color());
            }
            Color areaColor = ColorManager.FromDelphiColor(connector.GetState_AreaColor());
            Color fill = Color.FromArgb(125, areaColor);
            PenInfo fillPen = GetPenInfo(context, fill, 0, DashStyleInfo.Solid);

            Point[] poly = SetupPolyforHarnessConnector(connector);
            // The mirror is applied before filling, so the shape built for the left side is drawn
            // facing the other way.
            MirrorX(poly, Pos.X);

            FillPolygon(context, GetBrushInfo(context, fill, false), poly);
            DrawPolygon(context, fillPen, poly);

            PenInfo pen = GetPenInfo(context, color, SchematicConstants.SheetSymbolLineWidth[connector.GetState_LineWidth()], DashStyleInfo.Solid);

            DrawArc(context, pen, Loc.X + XX, Pos.Y - N, N, N, 90, 180); // Top Bracket #1
            DrawArc(context, pen, Loc.X + XX, Pos.Y + N, N, N, 180, 270); // Bottom Bracket #1
            DrawArc(context, pen, Loc.X + XX - N * 2, Loc.Y - N, N, N, 0, 90); // Top Bracket #2
            DrawArc(context, pen, Loc.X + XX - N * 2, Loc.Y + N - D, N, N, 270, 0); // Bottom Bracket #2

            DrawLine(context, pen, Loc.X + XX - N, Loc.Y - N,  // Line 1
                 Loc.X + XX - N, Pos.Y + N);
            DrawLine(context, pen, Loc.X + XX - N, Pos.Y - N, // Line 2
                 Loc.X + XX - N, Loc.Y + N - D);
        }

        /// <summary>
        /// Top brace. The polygon is rotated 270 degrees about the master entry point and then
        /// mirrored about that point's X. Rotation and reflection do not commute, so swapping these
        /// two steps would produce a different outline.
        /// </summary>
        private void DrawBraceTop(ISchHarnessConnector connector, ISchPainterContext context)
        {
            TLocation Loc = connector.GetState_Location();
            TLocation Pos = connector.GetState_MasterEntryLocation();
            int N = connector.GetState_ArcRadius();
            int D = connector.GetState_YSize();
            int XX = connector.GetState_XSize();

            Color color;
            if (connector.GetState_Dimmed() && connector.GetState_HighlightBrace())
            {
                color = ColorManager.FromDelphiColor(connector.GetState_HighlightColor());
            }
            else
            {
                color = ColorManager.FromDelphiColor(connector.GetState_Color());
            }
            Color areaColor = ColorManager.FromDelphiColor(connector.GetState_AreaColor());
            Color fill = Color.FromArgb(125, areaColor);
            PenInfo fillPen = GetPenInfo(context, fill, 0, DashStyleInfo.Solid);

            Point[] poly = SetupPolyforHarnessConnector(connector);

            // Matrix.TransformPoints rewrites the Point array in place, so poly already holds the
            // rotated coordinates when MirrorX runs.
            Matrix rm = new Matrix();
            rm.RotateAt(270, new PointF(Pos.X, Pos.Y));
            rm.TransformPoints(poly);
            MirrorX(poly, Pos.X);

            FillPolygon(context, GetBrushInfo(context, fill, false), poly);
            DrawPolygon(context, fillPen, poly);

            PenInfo pen = GetPenInfo(context, color, SchematicConstants.SheetSymbolLineWidth[connector.GetState_LineWidth()], DashStyleInfo.Solid);

            // The brace runs horizontally here. The inner arcs sit N either side of the master
            // entry's X at Loc.Y, and the outer arcs sit at Loc.X + N and Loc.X + XX - N, at Loc.Y
            // - 2N.
            DrawArc(context, pen, Pos.X - N, Loc.Y, N, N, 270, 0);        // Left Bracket #1
            DrawArc(context, pen, Pos.X + N, Loc.Y, N, N, 180, 270);       // Right Bracket #1
            DrawArc(context, pen, Loc.X + N, Loc.Y - N * 2, N, N, 90, 180);  // Left Bracket #2
            DrawArc(context, pen, Loc.X + XX - N, Loc.Y - N * 2, N, N, 0, 90); // Right Bracket #2
            // Each stroke stops N short of the master entry's X on its side, leaving room for the
            // inner arcs.
            DrawLine(context, pen, Loc.X + N, Loc.Y - N,  // Line 1
                 Pos.X - N, Loc.Y - N);
            DrawLine(context, pen, Pos.X + N, Pos.Y - N, // Line 2
                 Loc.X + XX - N, Loc.Y - N);
        }

        /// <summary>
        /// Bottom brace. The polygon is only rotated 90 degrees about the master entry point, with
        /// no mirroring, and the brace is laid out around Pos.Y rather than Loc.Y.
        /// </summary>
        private void DrawBraceBottom(ISchHarnessConnector connector, ISchPainterContext context)
        {
            TLocation Loc = connector.GetState_Location();
            TLocation Pos = connector.GetState_MasterEntryLocation();
            int N = connector.GetState_ArcRadius();
            int D = connector.GetState_YSize();
            int XX = connector.GetState_XSize();

            Color color;
            if (connector.GetState_Dimmed() && connector.GetState_HighlightBrace())
            {
                color = ColorManager.FromDelphiColor(connector.GetState_HighlightColor());
            }
            else
            {
                color = ColorManager.FromDelphiColor(connector.GetState_Color());
            }
            Color areaColor = ColorManager.FromDelphiColor(connector.GetState_AreaColor());
            Color fill = Color.FromArgb(125, areaColor);
            PenInfo fillPen = GetPenInfo(context, fill, 0, DashStyleInfo.Solid);

            Point[] poly = SetupPolyforHarnessConnector(connector);

            Matrix rm = new Matrix();
            rm.RotateAt(90, new PointF(Pos.X, Pos.Y));
            rm.TransformPoints(poly);

            FillPolygon(context, GetBrushInfo(context, fill, false), poly);
            DrawPolygon(context, fillPen, poly);

            PenInfo pen = GetPenInfo(context, color, SchematicConstants.SheetSymbolLineWidth[connector.GetState_LineWidth()], DashStyleInfo.Solid);
            // The inner arcs sit N either side of Pos.X, and the outer arcs sit at Loc.X + N and
            // Loc.X + XX - N, at Pos.Y + 2N. Both strokes lie on Pos.Y + N.
            DrawArc(context, pen, Pos.X - N, Pos.Y, N, N, 0, 90);          // Left Bracket #1
            DrawArc(context, pen, Pos.X + N, Pos.Y, N, N, 90, 180); // Right Bracket #1
            DrawArc(context, pen, Loc.X + N, Pos.Y + N * 2, N, N, 180, 270); // Left Bracket #2
            DrawArc(context, pen, Loc.X + XX - N, Pos.Y + N * 2, N, N, 270, 0); // Right Bracket #2

            DrawLine(context, pen, Loc.X + N, Pos.Y + N,  // Line 1
                 Pos.X - N, Pos.Y + N);
            DrawLine(context, pen, Pos.X + N, Pos.Y + N,  // Line 2
                 Loc.X + XX - N, Pos.Y + N);
        }


        /// <summary>
        /// Only the brace for the connector's own side is drawn. A side value outside the four
        /// cases draws nothing.
        /// </summary>
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISchHarnessConnector connector = graphicalObject.DrawObj as ISchHarnessConnector;
            if (connector == null)
            {
                return;
            }

            switch (connector.GetState_Side())
            {
                case TLeftRightSide.eLeftSide:              //Left
                    DrawBraceLeft(connector, context);
                    break;

                case TLeftRightSide.eRightSide:              //Right
                    DrawBraceRight(connector, context);
                    break;

                case TLeftRightSide.eTopSide:              //Top
                    DrawBraceTop(connector, context);
                    break;

                case TLeftRightSide.eBottomSide:              //Bottom
                    DrawBraceBottom(connector, context);
                    break;
            }
        }

        /// <summary>
        /// Unlike the ellipse painters, this tests the side handle whether or not the object is
        /// selected. Only the handle on the connector's side is checked, at the master entry
        /// location set by PrepareGraphicalHandlesLocation. Any other click falls through to the
        /// base hit test.
        /// </summary>
        public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
        {
            ISchHarnessConnector hc = graphObject.DrawObj as ISchHarnessConnector;
            if (hc == null)
            {
                return THitTestResult.eHitTest_Fail;
            }

            Point hcLoc = hc.GetState_MasterEntryLocation().ToPoint();

            Handles handles = PrepareGraphicalHandlesLocation(graphObject);

            switch (hc.GetState_Side())
            {
                case TLeftRightSide.eLeftSide:
                    if (context.Settings.IsPointOnHandle(handles.LocationLeftMidY, x, y))
                    {
                        return THitTestResult.eHitTest_Resize_HarnessConnectorPrimaryLeft;
                    }

                    break;
                case TLeftRightSide.eRightSide:
                    if (context.Settings.IsPointOnHandle(handles.LocationRightMidY, x, y))
                    {
                        return THitTestResult.eHitTest_Resize_HarnessConnectorPrimaryRight;
                    }

                    break;
                case TLeftRightSide.eTopSide:
                    if (context.Settings.IsPointOnHandle(handles.LocationMidXTop, x, y))
                    {
                        return THitTestResult.eHitTest_Resize_HarnessConnectorPrimaryTop;
                    }

                    break;
                case TLeftRightSide.eBottomSide:
                    if (context.Settings.IsPointOnHandle(handles.LocationMidXBottom, x, y))
                    {
                        return THitTestResult.eHitTest_Resize_HarnessConnectorPrimaryBottom;
                    }

                    break;
            }
            
            return base.HitTest(context, graphObject, hitTester, x, y);
        }

        /// <summary>
        /// This override is empty, so this class draws no hot spots.
        /// </summary>
        public override void DrawHotSpots(IGraphicalObject graphicalObject, ISchPainterContext context)
        {
        }
    }    
}

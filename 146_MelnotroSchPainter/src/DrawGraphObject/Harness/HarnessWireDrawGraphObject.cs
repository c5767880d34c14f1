/*
 * Draws harness wires by layering extra passes on the ordinary wire drawing. DrawPolyLine strokes
 * the same polyline several times. The possible passes are a highlight, a wider border pen, the
 * main pen, a thinner secondary-color pen and a dashed tertiary-color pen.
 * AdjustPenForMulticolorDrawing builds each optional pen only when the wire has the matching named
 * parameter. DoDraw runs the base wire drawing and then DrawWireEnds, which marks each unconnected
 * end with a filled square turned along the end segment. NeedDrawObjects returns true
 * unconditionally.
 */
using System.Drawing;
using Melnotro.Sch.Painter.Extensions;
using System.Drawing.Drawing2D;
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using DrawingColor = System.Drawing.Color;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessWireDrawGraphObject : WireDrawGraphObject
    {

        private const int MulticolorMultiplicator = 3;

        /// <summary>
        /// Draws a filled and outlined square centered at (x,y), rotated by angle. A zero pen width
        /// falls back to the medium line width. Half the side is 3 × medium coefficient × width / 2
        /// in integer arithmetic, and the fifth point repeats the first to close the outline.
        /// </summary>
        private void DrawLineShape(ISchPainterContext context, int x, int y, float angle, int penWidth, PenInfo pen)
        {
            int shapeWidth = penWidth;
            if (shapeWidth == 0)
            {
                shapeWidth = SchematicConstants.LineWidth[Rt_Schematic.TSize.eMedium];
            }

            Matrix matrix = new Matrix();
            matrix.Translate(x, y);
            matrix.Rotate(angle);
            shapeWidth = SchematicConstants.LineShapeSizeCoefs[Rt_Schematic.TSize.eMedium] * shapeWidth;
            int halfSide = 3 * shapeWidth / 2;
            System.Drawing.Point[] corners = new System.Drawing.Point[5]
            {
                new System.Drawing.Point(halfSide, halfSide),
                new System.Drawing.Point(-halfSide, halfSide),
                new System.Drawing.Point(-halfSide, -halfSide),
                new System.Drawing.Point(halfSide, -halfSide),
                new System.Drawing.Point(halfSide, halfSide)
            };
            // With the default prepend order, Translate followed by Rotate applies the rotation
            // about the origin first and then moves the square to (x,y).
            matrix.TransformPoints(corners);
            FillPolygon(context, DrawGraphObjectBase.GetBrushInfo(context, pen.Color, true), corners);
            DrawPolygon(context, pen, corners);
        }

        private void DrawWireEnds(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessWire harnessWireObj))
            {
                return;
            }

            int vertexCount = harnessWireObj.GetState_VerticesCount();
            // End markers are skipped for wires with fewer than 2 vertices, while an end point is
            // being edited, and inside harness wiring diagram documents.
            if (vertexCount < 2 || harnessWireObj.GetState_EditingEndPoint() || context.DrawProperties.OwnerDocument?.GetState_ObjectId() == Rt_Schematic.TObjectId.eHarnessWiringDiagram)
            {
                return;
            }

            bool startConnected = harnessWireObj.GetState_IsEndVertex1ConnectedToAnyObject();
            bool endConnected = harnessWireObj.GetState_IsEndVertex2ConnectedToAnyObject();
            // The method returns early when both ends are connected; otherwise only the
            // unconnected ends get a marker.
            if (startConnected && endConnected)
            {
                return;
            }

            System.Drawing.Color color = ColorManager.FromDelphiColor(harnessWireObj.GetState_Color());
            Rt_Schematic.TSize lineWidth = harnessWireObj.GetState_LineWidth();
            // Small wires get small markers; every other width gets medium-sized markers.
            Rt_Schematic.TSize size = (lineWidth == Rt_Schematic.TSize.eSmall) ? Rt_Schematic.TSize.eSmall : Rt_Schematic.TSize.eMedium;
            int markerWidth = SchematicConstants.LineWidth[size];
            PenInfo pen = GetPenInfo(context, color, markerWidth);
            if (!startConnected)
            {
                // Vertices are addressed from 1 here, so 1 and 2 form the first segment. The angle
                // from the next point to the start orients the marker along that segment.
                System.Drawing.Point startPoint = harnessWireObj.GetState_Vertex(1).ToPoint();
                System.Drawing.Point nextPoint = harnessWireObj.GetState_Vertex(2).ToPoint();
                float startAngle = Utils.GetAngleFromLocations(nextPoint, startPoint);
                DrawLineShape(context, startPoint.X, startPoint.Y, startAngle, markerWidth, pen);
            }

            if (!endConnected)
            {
                int endStepBack = 0;
                // If the last two vertices coincide, the code steps back one so that the angle
                // comes from a segment of nonzero length. For example, with 4 vertices where v3
                // equals v4, it uses v2 to v3 and places the marker at v3.
                if (Utils.LocationsEqual(harnessWireObj.GetState_Vertex(vertexCount - 1), harnessWireObj.GetState_Vertex(vertexCount)))
                {
                    endStepBack = 1;
                }

                System.Drawing.Point previousPoint = harnessWireObj.GetState_Vertex(vertexCount - endStepBack - 1).ToPoint();
                System.Drawing.Point endPoint = harnessWireObj.GetState_Vertex(vertexCount - endStepBack).ToPoint();
                float endAngle = Utils.GetAngleFromLocations(previousPoint, endPoint);
                DrawLineShape(context, endPoint.X, endPoint.Y, endAngle, markerWidth, pen);
            }
        }

        protected override void DrawPolyLine(ISchPainterContext context, DrawObjectInfo graphicalObject, System.Drawing.Point[] points, PenInfo penLines, PenInfo hatchPen, PenInfo conduitPen)
        {
            // The highlight is drawn before every other pass, so they cover it. It is not drawn in
            // metafile output.
            if (graphicalObject.DrawObj is SCHInterfaces.ISchHarnessWire harnessWireObj && harnessWireObj.GetState_IsHighlighted() && !context.Settings.IsMetaFile)
            {
                DrawPolyLineHighlight(context, points, penLines, harnessWireObj);
            }

            AdjustPenForMulticolorDrawing(context, graphicalObject, penLines, out var secondaryColorPen, out var tertiaryColorPen, out var borderColorPen);
            // Order matters: the wider border goes first so the main pen leaves a rim of it, and
            // the secondary and tertiary stripes go last so they sit on top.
            if (borderColorPen != null)
            {
                base.DrawPolyLine(context, graphicalObject, points, borderColorPen, hatchPen, conduitPen);
            }

            base.DrawPolyLine(context, graphicalObject, points, penLines, hatchPen, conduitPen);
            if (secondaryColorPen != null)
            {
                base.DrawPolyLine(context, graphicalObject, points, secondaryColorPen, hatchPen, conduitPen);
            }

            if (tertiaryColorPen != null)
            {
                base.DrawPolyLine(context, graphicalObject, points, tertiaryColorPen, hatchPen, conduitPen);
            }
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DoDraw(graphicalObject, context);
            DrawWireEnds(graphicalObject, context);
        }

        protected override bool NeedDrawObjects(DrawObjectInfo grafObject)
        {
            return true;
        }

        private void AdjustPenForMulticolorDrawing(ISchPainterContext context, DrawObjectInfo graphicalObject, PenInfo penLines, out PenInfo? secondaryColorPen, out PenInfo? tertiaryColorPen, out PenInfo? borderColorPen)
        {
            secondaryColorPen = null;
            tertiaryColorPen = null;
            borderColorPen = null;
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessWire harnessWireObj))
            {
                return;
            }

            // Each optional layer is enabled only by the presence of a parameter with exactly this
            // name. The colors themselves come from dedicated getters.
            bool hasSecondaryColor = harnessWireObj.GetState_ParameterByName("Secondary Color") != null;
            bool hasTertiaryColor = harnessWireObj.GetState_ParameterByName("Tertiary Color") != null;
            bool hasBorder = harnessWireObj.GetState_ParameterByName("Border") != null;
            if (hasSecondaryColor)
            {
                DrawingColor secondaryColor = ColorManager.FromDelphiColor(harnessWireObj.GetState_SecondaryColor());
                // The secondary stripe is one third of the main width; for example, 300000 gives
                // 100000, stroked along the same points.
                secondaryColorPen = GetPenInfo(context, secondaryColor, (int)penLines.Width / 3);
            }

            if (hasTertiaryColor)
            {
                DrawingColor tertiaryColor = ColorManager.FromDelphiColor(harnessWireObj.GetState_TertiaryColor());
                // The tertiary pen matches the main width but uses the custom dash pattern with
                // flat dash caps, so the gaps show the colors beneath. Anti-aliasing is forced for
                // this pen.
                tertiaryColorPen = GetPenInfo(context, tertiaryColor, (int)penLines.Width, DashStyleInfo.Custom);
                tertiaryColorPen.DashCapStyle = SharpDXD2d1.CapStyle.Flat;
                tertiaryColorPen.DashPattern = SchematicConstants.HarnessWireTertiaryColorDashPattern;
                tertiaryColorPen.ForcedAntiAliasing = true;
            }

            if (hasBorder)
            {
                DrawingColor borderColor = ColorManager.FromDelphiColor(harnessWireObj.GetState_BorderColor());
                // The border pen is the main width plus HarnessWireBorderWidth.
                borderColorPen = GetPenInfo(context, borderColor, (int)penLines.Width + SchematicConstants.HarnessWireBorderWidth);
            }
        }
    }
}

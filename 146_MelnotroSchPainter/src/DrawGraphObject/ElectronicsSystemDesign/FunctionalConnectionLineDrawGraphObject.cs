/*
 * Draws a functional connection line by drawing the plain wire first and then adding a filled
 * arrow head at each end whose marker string is non-empty. Each arrow points along the line's
 * outermost segment at that end, and a zero-length final segment is skipped. NeedDrawObjects
 * returns true for every object.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject.ElectronicsSystemDesign;

/// <summary>
/// Draws a functional connection line with arrow markers at its ends.
/// </summary>
public class FunctionalConnectionLineDrawGraphObject : WireDrawGraphObject
{
    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        base.DoDraw(graphicalObject, context);
        DrawWireEnds(graphicalObject, context);
    }

    private void DrawWireEnds(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        // Other object types keep only the wire that the base already drew.
        if (graphicalObject.DrawObj is not SCHInterfaces.ISchFunctionalConnectionLine line)
        {
            return;
        }

        int verticesCount = line.GetState_VerticesCount();
        // At least two vertices are needed to get a direction, and no arrows are drawn while an
        // end point is being edited.
        if (verticesCount < 2 || line.GetState_EditingEndPoint())
        {
            return;
        }

        // Only whether a marker is empty matters; every non-empty marker gets the same arrow
        // shape.
        string startMarker = line.GetState_LineEndMarker(0);
        string endMarker = line.GetState_LineEndMarker(1);
        Color color = ColorManager.FromDelphiColor(line.GetState_Color());
        Rt_Schematic.TSize lineSize = line.GetState_LineWidth();
        int lineWidth = SchematicConstants.LineWidth[lineSize];
        PenInfo pen = GetPenInfo(context, color, lineWidth, DashStyleInfo.Solid, 1f);

        Point tip, previous;
        float angle;
        if (!string.IsNullOrEmpty(startMarker))
        {
            // Vertices are read with indexes 1 to verticesCount. The start arrow's tip is vertex
            // 1, and it points away from vertex 2.
            tip = TLocationHelper.ToPoint(line.GetState_Vertex(1));
            previous = TLocationHelper.ToPoint(line.GetState_Vertex(2));
            angle = Utils.GetAngleFromLocations(previous, tip);
            DrawLineShape(context, tip.X, tip.Y, angle, lineWidth, pen);
        }

        if (!string.IsNullOrEmpty(endMarker))
        {
            int duplicateOffset = 0;
            // When the last two vertices coincide, the final segment has zero length. The arrow
            // then uses the segment before it: with 4 vertices and vertex 3 equal to vertex 4,
            // vertex 3 is the tip and vertex 2 is the previous point.
            if (Utils.LocationsEqual(line.GetState_Vertex(verticesCount - 1), line.GetState_Vertex(verticesCount)))
            {
                duplicateOffset = 1;
            }
            previous = TLocationHelper.ToPoint(line.GetState_Vertex(verticesCount - duplicateOffset - 1));
            tip = TLocationHelper.ToPoint(line.GetState_Vertex(verticesCount - duplicateOffset));
            angle = Utils.GetAngleFromLocations(previous, tip);
            DrawLineShape(context, tip.X, tip.Y, angle, lineWidth, pen);
        }
    }

    /// <summary>
    /// Draws a filled arrow head at the given point, rotated by the given angle.
    /// </summary>
    private void DrawLineShape(ISchPainterContext context, int x, int y, float angle, int penWidth, PenInfo pen)
    {
        // A zero pen width falls back to the small line width, so the arrow head does not collapse
        // to a point.
        int size = penWidth;
        if (size == 0)
        {
            size = SchematicConstants.LineWidth[Rt_Schematic.TSize.eSmall];
        }

        // Rotate prepends to Translate, so points are rotated about the origin first and then
        // moved to the tip.
        Matrix transform = new Matrix();
        transform.Translate(x, y);
        transform.Rotate(angle);

        // The shape is built pointing along +x with its tip at the origin. For a scaled size of 4,
        // the length is 8, the back corners sit at x = -24 and y = ±6, and the first point is
        // repeated to close the outline.
        size = SchematicConstants.LineShapeSizeCoefs[Rt_Schematic.TSize.eZeroSize] * size;
        int length = 2 * size;
        Point[] points = new Point[]
        {
            new Point(0, 0),
            new Point(-3 * length, 2 * (length + size) / 4),
            new Point(-3 * length, -2 * (length + size) / 4),
            new Point(0, 0)
        };
        transform.TransformPoints(points);

        // The arrow is filled and then outlined in the wire's color.
        FillPolygon(context, DrawGraphObjectBase.GetBrushInfo(context, pen.Color, true), points);
        DrawPolygon(context, pen, points);
    }

    protected override bool NeedDrawObjects(DrawObjectInfo grafObject)
    {
        return true;
    }
}

/*
 * Renders, selects and hit-tests a schematic polygon. DoDraw copies the 1-based vertices into a
 * point array and draws a filled and outlined polygon, a single line for exactly two vertices, or
 * nothing for fewer. The same vertex list drives the selection handles, the error zigzags and the
 * hit test. Vertex selection compares against two selected-vertex indices on the polygon. Hit
 * testing on a selected polygon tells a grab near a vertex apart from a move of the whole shape
 * before deferring to the base class.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using rt_basic;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class PolygonDrawGraphObject : ParametrizedGroupDrawGraphObject
{
    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        SCHInterfaces.IPolygon polygon = graphicalObject.DrawObj as SCHInterfaces.IPolygon;
        if (polygon == null)
            return;

        // Vertex indices run from 1 to the count, so array slot i takes vertex i + 1.
        Point[] points = new Point[polygon.GetState_VerticesCount()];
        for (int i = 0; i < points.Length; ++i)
        {
            var location = polygon.GetState_Vertex(i + 1);
            points[i].X = location.X;
            points[i].Y = location.Y;
        }

        Color color = ColorManager.FromDelphiColor(polygon.GetState_Color());
        PenInfo pen = GetPenInfo(context, color, SchematicConstants.LineWidth[polygon.GetState_LineWidth()], default, 1f);
        pen.DashStyle = SchematicConstants.LineStyle[polygon.GetState_LineStyle()];

        // The border is drawn after the fill so the fill cannot cover it.
        if (points.Length > 2)
        {
            // Areacolor
            if (polygon.GetState_IsSolid())
            {
                Color areaColor = ColorManager.FromDelphiColor(polygon.GetState_AreaColor());
                if (polygon.GetState_Transparent())
                {
                    // A transparent fill keeps the area colour but sets its alpha to 0x7d out of
                    // 255, roughly half opacity.
                    areaColor = Color.FromArgb(0x7d, areaColor);
                }
                BrushInfo brush = GetBrushInfo(context, areaColor, false);
                FillPolygon(context, brush, points);
            }
            // BorderColor
            DrawPolygon(context, pen, points);
        }
        else
        {
            if (points.Length == 2)
                DrawLine(context, pen, points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
    }

    protected override bool NeedDrawObjects(DrawObjectInfo grafObject)
    {
        return false;
    }

    #region GraphicalHandles

    /// <summary>
    /// Read-only objects take priority over everything else. Otherwise, a vertex whose index
    /// matches either selected index is marked as a selected vertex, and index 0 is never treated
    /// as selected. Any other vertex falls back to the whole object's selection state.
    /// </summary>
    SelectionState GetVertexSelectionState(ISchPainterContext context, DrawObjectInfo grafObject,
     SCHInterfaces.IPolygon poly, int index)
    {
        if (grafObject.IsReadOnly)
            return SelectionState.ReadOnlySelected;
        if (index != 0 && index == poly.GetState_SelectedVertexIndex())
            return SelectionState.VerticesSelected;
        if (index != 0 && index == poly.GetState_SelectedVertexIndex2())
            return SelectionState.VerticesSelected;
        return GetSelectionState(context, grafObject);
    }

    /// <summary>
    /// Draws the inherited handles first, then one handle at each vertex location, with each brush
    /// chosen by that vertex's own selection state.
    /// </summary>
    public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        base.DrawGraphicalHandles(graphicalObject, context);
        SCHInterfaces.IPolygon polygon = graphicalObject.DrawObj as SCHInterfaces.IPolygon;
        if (polygon == null)
            return;

        int vertCount = polygon.GetState_VerticesCount();
        PenInfo handlePen = GetGraphicalHandlePen(context);
        for (int i = 1; i <= vertCount; ++i)
        {
            BrushInfo handleBrush = GetGraphicalHandleBrush(context, graphicalObject,
             GetVertexSelectionState(context, graphicalObject, polygon, i));
            rt_basic.TLocation tl = polygon.GetState_Vertex(i);
            DrawGraphicalHandle(context, new Point(tl.X, tl.Y), handleBrush, handlePen);
        }
    }
    #endregion

    public override void DrawError(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        SCHInterfaces.IPolygon polygon = graphicalObject.DrawObj as SCHInterfaces.IPolygon;
        if (polygon == null)
            return;

        int vertCount = polygon.GetState_VerticesCount();
        Color color = GetErrorColorForObject(graphicalObject, context);
        // The loop stops at the last vertex, so zigzags mark the vertCount - 1 edges between
        // consecutive vertices and none from the last vertex back to the first.
        for (int i = 1; i < vertCount; ++i)
        {
            rt_basic.TLocation location = polygon.GetState_Vertex(i);
            rt_basic.TLocation location2 = polygon.GetState_Vertex(i + 1);

            DrawZigZag(context, location.X, location.Y, location2.X, location2.Y, color);
        }
    }

    public override THitTestResult HitTest(
        ISchPainterContext context, 
        DrawObjectInfo graphObject, 
        SCHInterfaces.ISCHHitTester hitTester, 
        int x,
        int y)
    {
        SCHInterfaces.IPolygon polygonDrawObj = graphObject.DrawObj as SCHInterfaces.IPolygon;
        if (polygonDrawObj == null)
            return THitTestResult.eHitTest_Fail;

        // Для выделенного полигона нужна отдельная проверка. Пользователь может нажать на вершину
        // полигона, и тогда его нужно перетянуть.
        if (polygonDrawObj.GetState_Selection())
        {
            // Asks the polygon which segment lies within the given tolerance of the click point.
            int segment = polygonDrawObj.GetState_HitSegment(
             new rt_basic.TLocation { X = x, Y = y }, 300000);
            int vertCount = polygonDrawObj.GetState_VerticesCount();

            // segments located in range [1, vertCount]
            if (segment > 0 && segment < vertCount)
            {
                Point fv = polygonDrawObj.GetState_Vertex(segment).ToPoint();
                Point sv = polygonDrawObj.GetState_Vertex(segment + 1).ToPoint();
                Point tv = new Point(x, y);
                int segWidth = fv.GetDistanceBetweenLocations(sv);
                int firstDist = tv.GetDistanceBetweenLocations(fv);
                int secondDist = tv.GetDistanceBetweenLocations(sv);

                if (firstDist < segWidth / 10 || secondDist < segWidth / 10)
                    return THitTestResult.eHTR_VertexHandle;

                return THitTestResult.eHitTest_Move;
            }

            // This is reached when no segment in that range matched; each vertex is then checked
            // against the handle area from the settings.
            for (int i = 1; i <= vertCount; ++i)
                if (context.Settings.IsPointOnHandle(polygonDrawObj.GetState_Vertex(i).ToPoint(), x, y))
                    return THitTestResult.eHTR_VertexHandle;
        }

        // Unselected polygons, and selected ones missed by both checks, get the base class result.
        return base.HitTest(context, graphObject, hitTester, x, y);
    }
}

/*
 * Paints harness layout coverings as one or more filled, outlined polygons taken from the
 * covering's Polygons list, plus their guide lines and two endpoint handles. Draw and DoDraw share
 * a guard that skips coverings with no polygons, an empty first polygon or ShouldBeDrawn false;
 * DoDraw also needs an owner document. HitTest reports the same start and end handles that
 * DrawGraphicalHandles paints. TryGetObjectsToBeDrawnBeforeUniqueIds lists the covering's items so
 * they can be ordered relative to it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;
using THitTestResult = Rt_Schematic.THitTestResult;
using THarnessBrush = Rt_Schematic.THarnessBrush;
using ISch_HarnessLayoutCovering = Rt_Schematic.ISch_HarnessLayoutCovering;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness;

public class HarnessLayoutCoveringDrawGraphObject : DrawGraphObjectBase
{
    public static bool TryGetObjectsToBeDrawnBeforeUniqueIds(IGraphicalObject graphicalObject, out List<string> objectsToBeDrawnBeforeUniqueIds)
    {
        // Returns false with a null list when the object is not a covering or has no items.
        // Otherwise the list holds each item's unique id in item order.
        objectsToBeDrawnBeforeUniqueIds = null;
        if (!(graphicalObject is ISch_HarnessLayoutCovering harnessLayoutCovering))
        {
            return false;
        }

        int itemsCount = harnessLayoutCovering.GetState_ItemsCount();
        if (itemsCount == 0)
        {
            return false;
        }

        objectsToBeDrawnBeforeUniqueIds = new List<string>();
        for (int i = 0; i < itemsCount; i++)
        {
            objectsToBeDrawnBeforeUniqueIds.Add(harnessLayoutCovering.GetState_Item(i).GetState_UniqueId());
        }

        return true;
    }

    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        // The object must satisfy both covering interfaces: polygons come from one, colours and
        // sizes from the other.
        if (!(graphicalObject.DrawObj is ISchematicHarnessLayoutCovering schematicLayoutCovering) ||
            schematicLayoutCovering.Polygons.Count == 0 ||
            schematicLayoutCovering.Polygons[0].Count == 0 ||
            !(graphicalObject.DrawObj is ISchHarnessLayoutCovering harnessLayoutCovering) ||
            !schematicLayoutCovering.ShouldBeDrawn)
        {
            return;
        }

        if (context.DrawProperties.OwnerDocument == null)
        {
            return;
        }

        Color borderColor = harnessLayoutCovering.GetState_Color().FromDelphiColor();

        BrushInfo brushToDrawWith = null;
        THarnessBrush brush = (schematicLayoutCovering as ISch_HarnessLayoutCovering).GetState_Brush();
        // A solid brush fills with the area colour; any other brush value is turned into a bitmap
        // pattern.
        if (brush == THarnessBrush.eBrushSolid)
        {
            Color color = harnessLayoutCovering.GetState_AreaColor().FromDelphiColor();
            if (harnessLayoutCovering.GetState_Transparent())
            {
                // Transparency sets alpha 125 of 255, roughly half opacity, keeping the colour's
                // red, green and blue.
                color = Color.FromArgb(125, color);
            }

            brushToDrawWith = GetBrushInfo(context, color, false);
        }
        else
        {
            Bitmap bitmap = brush.GetBitmapForBrush();
            // The pattern brush is given a fixed size of 1000000 by 1000000 regardless of the
            // polygon's size.
            var brushSize = new System.Windows.Size(1000000, 1000000);

            brushToDrawWith = GetBrushInfo(context, bitmap, brushSize);
        }

        PenInfo borderPen = GetPenInfo(context, borderColor, SchematicConstants.LineWidth[harnessLayoutCovering.GetState_BorderSize()], DashStyleInfo.Solid, 1f);

        // Each polygon is filled before being outlined, so the border lies over the fill edge.
        foreach (List<Point> points in schematicLayoutCovering.Polygons)
        {
            Point[] polygon = points.ToArray();

            FillPolygon(context, brushToDrawWith, polygon);

            DrawPolygon(context, borderPen, polygon);
        }
    }

    public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        // Guide lines outline the same polygons but skip the ShouldBeDrawn and owner-document
        // checks, so a covering DoDraw would skip still gets outlines here.
        if (!(graphicalObject.DrawObj is ISchematicHarnessLayoutCovering schematicLayoutCovering) ||
            schematicLayoutCovering.Polygons.Count == 0 ||
            schematicLayoutCovering.Polygons[0].Count == 0)
        {
            return;
        }

        PenInfo borderPen = GetGuideLinePenInfo(context, graphicalObject);

        foreach (List<Point> points in schematicLayoutCovering.Polygons)
        {
            Point[] polygon = points.ToArray();

            DrawPolygon(context, borderPen, polygon);
        }
    }

    public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
        // If either visual point equals Point.Empty, which is (0,0), neither handle is drawn.
        if (!(graphicalObject.DrawObj is ISchematicHarnessLayoutCovering schematicHarnessLayoutCovering) ||
            schematicHarnessLayoutCovering.StartVisualPoint == Point.Empty || schematicHarnessLayoutCovering.EndVisualPoint == Point.Empty)
        {
            return;
        }

        BrushInfo brush = GetGraphicalHandleBrush(context, graphicalObject);
        PenInfo pen = GetGraphicalHandlePen(context);

        DrawGraphicalHandle(context, schematicHarnessLayoutCovering.StartVisualPoint, brush, pen);
        DrawGraphicalHandle(context, schematicHarnessLayoutCovering.EndVisualPoint, brush, pen);
    }

    public override THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, ISCHHitTester hitTester, int x, int y)
    {
        if (!(graphObject.DrawObj is ISchematicHarnessLayoutCovering))
            return THitTestResult.eHitTest_Fail;

        // The start handle is tested first, so where both handles overlap the result is
        // eHit_CoveringStart. Any other position fails, including points on the polygon body.
        if (context.Settings.IsPointOnHandle(((ISchematicHarnessLayoutCovering)graphObject.DrawObj).StartVisualPoint, x, y))
            return THitTestResult.eHit_CoveringStart;

        if (context.Settings.IsPointOnHandle(((ISchematicHarnessLayoutCovering)graphObject.DrawObj).EndVisualPoint, x, y))
            return THitTestResult.eHit_CoveringEnd;

        return THitTestResult.eHitTest_Fail;
    }

    public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
    {
        // Uses DoDraw's guard minus the owner-document and second-interface checks before handing
        // off to DrawWithChildren.
        if (!(grafObject.DrawObj is ISchematicHarnessLayoutCovering schematicLayoutCovering) ||
            schematicLayoutCovering.Polygons.Count == 0 ||
            schematicLayoutCovering.Polygons[0].Count == 0 ||
            !schematicLayoutCovering.ShouldBeDrawn)
        {
            return;
        }

        DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
    }
}

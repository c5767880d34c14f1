/*
 * Draws a rectangular schematic block, paints its four corner handles and decides what a click on
 * it does. Drawing the outline and fill is done in DoDraw, while Draw makes sure the block's
 * children are drawn with it. The Handles struct is built from the block's bounding rectangle by
 * one helper. Both handle drawing and hit testing use that helper, so the handles you see are
 * exactly the spots that start a resize.
 */
using System.Drawing;

using Melnotro.Edp.Interfaces.SchematicInterfaces;

using TPoint = System.Windows.Point;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
  public class SchematicBlockDrawGraphicalObject : ParametrizedGroupDrawGraphObject
  {
    /// <summary>
    /// The four corners of the bounding rectangle, used as resize handle positions.
    /// </summary>
    private struct Handles
    {
      public Point LocationRightTop;

      public Point LocationLeftBottom;

      public Point LocationLeftTop;

      public Point LocationRightBottom;
    }

    public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles,
      bool allowGuideLines, bool ignoreEnableDraw) {
      // Non-block objects are not drawn at all, and blocks are drawn through DrawWithChildren so
      // that their contents are painted too.
      if (!(grafObject.DrawObj is SCHInterfaces.ISchSchematicBlock))
        return;
      DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
    }

    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context) {
      var drawObj = graphicalObject.DrawObj;
      if (!(drawObj is SCHInterfaces.ISchSchematicBlock)) {
        return;
      }

      var block = (SCHInterfaces.ISchSchematicBlock)drawObj;
      var isTransparent = block.GetState_Transparent();
      var color = ColorManager.FromDelphiColor(block.GetState_Color());
      var startPoint = block.GetState_Location();
      var endPoint = block.GetState_Corner();
      // The line width and dash style are looked up in tables indexed by the block's width and
      // style values.
      var penInfo = GetPenInfo(context, color, SchematicConstants.LineWidth[block.GetState_LineWidth()],
        GeometryMaker.DashStyleInfo.Solid);
      penInfo.DashStyle = SchematicConstants.LineStyle[block.GetState_LineStyle()];
      // Miter joins keep the outline corners square instead of rounded or bevelled.
      penInfo.LineJoin = SharpDX.Direct2D1.LineJoin.Miter;

      // The fill is drawn before the outline so that the border stays on top. Transparent blocks
      // use alpha 125 out of 255, about half opaque.
      if (block.GetState_IsSolid()) {
        var areaColor = ColorManager.FromDelphiColor(block.GetState_AreaColor());
        if (isTransparent) {
          areaColor = Color.FromArgb(125, areaColor);
        }

        var brushInfo = GetBrushInfo(context, areaColor, false);
        FillRectangle(context, brushInfo, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
      }
      DrawRectangle(context, penInfo, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
    }

    public override void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context) {
      var handles = PrepareGraphicalHandlesLocation(graphicalObject);

      var brushInfo = GetGraphicalHandleBrush(context, graphicalObject);
      var penInfo = GetGraphicalHandlePen(context);

      DrawGraphicalHandle(context, handles.LocationRightTop, brushInfo, penInfo);
      DrawGraphicalHandle(context, handles.LocationLeftBottom, brushInfo, penInfo);
      DrawGraphicalHandle(context, handles.LocationLeftTop, brushInfo, penInfo);
      DrawGraphicalHandle(context, handles.LocationRightBottom, brushInfo, penInfo);
    }

    /// <summary>
    /// Corners come from the object's own bounding rectangle, not from the block's location and
    /// corner points.
    /// </summary>
    private static Handles PrepareGraphicalHandlesLocation(DrawObjectInfo graphicalObject) {
      var bounds = graphicalObject.OwnBoundingRectangle;
      var handles = new Handles {
        LocationRightTop = new Point(bounds.Right, bounds.Top),
        LocationLeftBottom = new Point(bounds.Left, bounds.Bottom),
        LocationLeftTop = new Point(bounds.Left, bounds.Top),
        LocationRightBottom = new Point(bounds.Right, bounds.Bottom)
      };
      return handles;
    }

    public override Rt_Schematic.THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject,
      SCHInterfaces.ISCHHitTester hitTester, int x, int y) {
      var block = graphObject.DrawObj as SCHInterfaces.ISchSchematicBlock;
      // An object that is not a block reports a move hit rather than falling back to the base
      // test.
      if (block == null) {
        return Rt_Schematic.THitTestResult.eHitTest_Move;
      }

      var location = new rt_basic.TLocation { X = x, Y = y };
      // A control hit with zero tolerance takes priority over the handles and means move.
      if (block.IsControlHit(location, 0))
        return Rt_Schematic.THitTestResult.eHitTest_Move;

      // Handles count only while the block is selected. A hit on any corner gives a resize in any
      // direction, and the check order matters only when the handles overlap on a very small
      // block.
      if (block.GetState_Selection()) {
        var p = PrepareGraphicalHandlesLocation(graphObject);

        if (context.Settings.IsPointOnHandle(p.LocationRightTop, x, y)) {
          return Rt_Schematic.THitTestResult.eHitTest_Resize_Any;
        }

        if (context.Settings.IsPointOnHandle(p.LocationLeftBottom, x, y)) {
          return Rt_Schematic.THitTestResult.eHitTest_Resize_Any;
        }

        if (context.Settings.IsPointOnHandle(p.LocationLeftTop, x, y)) {
          return Rt_Schematic.THitTestResult.eHitTest_Resize_Any;
        }

        if (context.Settings.IsPointOnHandle(p.LocationRightBottom, x, y)) {
          return Rt_Schematic.THitTestResult.eHitTest_Resize_Any;
        }
      }

      // When no control or handle is hit, the inherited hit test decides.
      return base.HitTest(context, graphObject, hitTester, x, y);
    }
  }
}

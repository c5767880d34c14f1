/*
 * Paints a schematic library sheet in two parts. DrawAllObjects gathers the document's first-level
 * children of the allowed kinds into a list of DrawObjectInfo, sorts that list with SortDrawList
 * and paints the entries in that order. DrawWorkSpace paints the sheet background, the visible
 * grid, the optional axis lines through the origin and the virtual-world border. Both parts read
 * their settings from the shared ISchPainterContext.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Melnotro.Sch.Painter.Extensions;

using R_B = rt_basic;

using SCHIFace = SCHInterfaces;

using TPoint = System.Windows.Point;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
  public class SchLibDrawGraphObject : DocumentDrawGraphObject
  {
    /// <summary>
    /// Children that are not IGraphicalObject arrive here as null from the cast in the iteration
    /// callback and are dropped, so the list holds only drawable objects.
    /// </summary>
    private void BuildDrawList(ISchPainterContext context, List<DrawObjectInfo> objects, SCHIFace.IGraphicalObject obj) {
      if (obj == null) return;

      objects.Add(DrawObjectInfo.GetObjectInfo(context, obj));
    }

    protected override void DrawAllObjects(Rt_Schematic.ISch_BasicContainer doc, ISchPainterContext context, bool allowHandles,
      bool allowGuideLines, bool showTemplate) {
      // The set of kinds to visit starts from the spatial objects plus formulas. Comment threads
      // and the template are added only under the conditions below.
      List<Rt_Schematic.TObjectId> objIds = SchematicConstants.SpatialObjects.ToList();
      objIds.Add(Rt_Schematic.TObjectId.eFormula);

      // Comment threads and their notes are left out of metafile output even when they are shown
      // on screen.
      if (!context.Settings.IsMetaFile && GetShowCommentThreads()) {
        objIds.AddRange(new[] { Rt_Schematic.TObjectId.eCommentThread, Rt_Schematic.TObjectId.eCommentThreadNote });
      }

      if (showTemplate) {
        objIds.Add(Rt_Schematic.TObjectId.eTemplate);
      }

      var listObjects = new List<DrawObjectInfo>();
      // Only the first level of the container is visited, so nested children are not added to this
      // list.
      IterateContainer(doc, delegate(Rt_Schematic.ISch_BasicContainer x) {
        BuildDrawList(context, listObjects, x as SCHIFace.IGraphicalObject);
      }, new Rt_Schematic.TObjectSet(objIds.ToArray()), Rt_Schematic.TIterationDepth.eIterateFirstLevel, false);

      // Sorting comes before painting because objects painted later cover earlier ones, so
      // SortDrawList decides the stacking.
      SortDrawList(listObjects);

      DrawGraphics(context, listObjects, allowHandles, allowGuideLines);
    }

    private void DrawGraphics(ISchPainterContext context, List<DrawObjectInfo> objects, bool allowHandles,
      bool allowGuideLines) {
      for (int i = 0; i < objects.Count; i++) {
        Export_ToScreen_Show(context, objects[i], allowHandles, allowGuideLines);
      }
    }

    public override void DrawWorkSpace(SCHIFace.ISchDocument doc, ISchPainterContext context) {
      var schDocLib = doc as SCHIFace.ISchLib;
      if (schDocLib == null) return;

      // The sheet colour is also written into the context settings, so later painting that reads
      // SurfaceColor sees the library's area colour.
      context.Settings.SurfaceColor = ColorManager.FromDelphiColor(schDocLib.GetState_AreaColor());
      var surfaceColor = context.Settings.SurfaceColor;
      var rectangle = schDocLib.GetState_OwnBoundingRectangle().ToRectangle();
      FillRectangle(context, GetBrushInfo(context, context.Settings.SurfaceColor, false), rectangle);

      int visibleGridSize = 0;
      if (schDocLib.GetState_VisibleGridOn()) {
        // The stored grid size is scaled by ten to give the major spacing, and the minor spacing
        // is that value divided by ten. For a stored size of 10, major lines fall every 100 units
        // and minor lines every 10.
        visibleGridSize = schDocLib.GetState_VisibleGridSize() * 10;
      }

      if (visibleGridSize > 0 && !context.Settings.IsMetaFile) {
        // Integer division snaps the origin to a multiple of the major spacing, for example X =
        // 1234 with spacing 100 gives 1200, so grid lines stay aligned to the origin.
        rectangle.X = (rectangle.X / visibleGridSize) * visibleGridSize;
        rectangle.Y = (rectangle.Y / visibleGridSize) * visibleGridSize;

        var rect = rectangle.ToWindowsRect();
        Color smartGridColor = ColorManager.FromDelphiColor(
          context.Preferences.SmartVisibleGridColor(ColorManager.ToDelphiColor(surfaceColor)));
        if (context.Preferences.Get_VisibleGridStyle() == SCHInterfaces.TVisibleGrid.eLineGrid) {
          // The line grid uses dotted minor lines and solid major lines, darkened by 20. The dot
          // grid uses small dots darkened by 40 and large dots darkened by 50.
          DrawLineGrid(context, rect, rect, visibleGridSize / 10, smartGridColor, surfaceColor,
            GeometryMaker.DashStyleInfo.Dot);
          DrawLineGrid(context, rect, rect, visibleGridSize, ColorManager.ApplyDark(smartGridColor, 20), surfaceColor,
            GeometryMaker.DashStyleInfo.Solid);
        } else {
          DrawDotGrid(context, rect, rect, visibleGridSize / 10, ColorManager.ApplyDark(smartGridColor, 40),
            surfaceColor, GridDotSize.GridDotSmallNoneOnAxes);
          DrawDotGrid(context, rect, rect, visibleGridSize, ColorManager.ApplyDark(smartGridColor, 50), surfaceColor,
            GridDotSize.GridDotLargeNoneOnAxes);
        }
      }

      var penInfo = GetPenInfo(context, ColorManager.FromDelphiColor(schDocLib.GetState_Color()), 0,
        GeometryMaker.DashStyleInfo.Solid);
      // With the border on, two lines cross the whole virtual world along the X and Y axes through
      // the origin.
      if (schDocLib.GetState_BorderOn()) {
        DrawLine(context, penInfo, context.Settings.VirtualWorld.Left, 0,
          context.Settings.VirtualWorld.Right, 0);
        DrawLine(context, penInfo, 0, context.Settings.VirtualWorld.Top, 0,
          context.Settings.VirtualWorld.Bottom);
      }

      // The world outline is drawn whether or not the border is on.
      DrawRectangle(context, penInfo, context.Settings.VirtualWorld.Left, context.Settings.VirtualWorld.Top,
        context.Settings.VirtualWorld.Right, context.Settings.VirtualWorld.Bottom);
    }
  }
}

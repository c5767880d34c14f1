/*
 * Draws schematic objects and their selection decorations. The static Export_ToScreen_* entry
 * points look up a drawer for each object through GraphicsFactory by object id and call its
 * virtual Draw, DrawSelection, DrawGuideLines or HitTest. Export_ToScreen_Show first writes
 * display-adjusted colours and the thickened flag onto the model object and the shared settings,
 * then restores them in finally blocks, so drawers simply read colours from DrawObj. A draw runs
 * Draw → DrawWithoutChildren → DrawGroup or DrawGroupForVariant → InternalDraw, which calls the
 * overridable DoDraw and then adds hot spots, error zigzags and junctions inside a geometry group
 * keyed by the object's unique identifier. The protected helpers wrap context.DrawGroup
 * primitives, apply metafile and colour-mode rules to pens and brushes, emulate dash styles, and
 * lay out tabbed, wrapped and overlined text, all through the ISchPainterContext that each call
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using Melnotro.GeometryMaker.Shapes;
using Melnotro.Sch.Painter.Extensions;
using DXP.ApplicationImplementation;
using DXP.EDP.Interface;
using TextAlignment = Melnotro.Sch.Painter.TextAlignment;

using Point = System.Drawing.Point;
using Rt_Schematic;
using Rt_Util;
using RT_Workspace;
using SCHInterfaces;
using System.Drawing;
using System.Drawing.Imaging;
using System.Numerics;
using rt_basic;
using Utils = Melnotro.Sch.Painter.Extensions.Utils;
using Size = System.Drawing.Size;

namespace Melnotro.Sch.Painter
{
  /// <summary>
  /// With this class you can draw any of the geometric
  /// shapes that we support such as rectangles,
  /// rounded rectangles, lines, ellipses, polygons etc.
  /// </summary>
  [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
  public class DrawGraphObjectBase : IDrawGraphObject
  {
    /// <summary>
    /// Returns true when the object or any container above it reports thickened. A null object
    /// gives false because the loop condition fails before any state is read.
    /// </summary>
    private static bool IsObjectThickened(IGraphicalObject graphicalObject)
    {
      bool isThickened = false;

      // Walks up the container chain and stops at the first object that reports thickened. The
      // loop updates isThickened before moving current, so the object that sets the flag is the last
      // one checked.
      for (IGraphicalObject current = graphicalObject; !isThickened && current != null; isThickened = current.GetState_Thickened(), current = current.GetState_GraphicalContainer()) { }

      return isThickened;
    }

    /// <summary>
    /// Grayscale maps the colour to its gray level and monochrome forces black; any other mode
    /// keeps the colour. Unlike GetPenInfo, this applies on screen too, not only for metafiles.
    /// </summary>
    private static Color GetEffectiveTextColor(ISchPainterContext context, Color color)
    {
      Color effectiveTextColor = color;

      if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_GrayScale)
      {
        effectiveTextColor = ColorManager.GetStateGrayLevel(effectiveTextColor);
      }
      else if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_Monochrome)
      {
        effectiveTextColor = Color.Black;
      }

      return effectiveTextColor;
    }

    /// <summary>
    /// The document's own object id picks the drawer; a null document or an id with no drawer draws
    /// nothing.
    /// </summary>
    public static void Export_ToScreen_Workspace(ISchPainterContext context, ISchDocument doc)
    {
      if (doc == null)
        return;

      IDrawGraphObject drawing = GraphicsFactory.GetGraphicalObjectDrawing(doc.GetState_ObjectId());
      if (drawing == null)
        return;
      drawing.DrawWorkSpace(doc, context);
    }

    /// <summary>
    /// Single entry point for drawing one object and, through DrawWithChildren, its nested objects.
    /// Every change made here to the object's colours, its EnableDraw flag or Settings.Thickened is
    /// undone before returning, even when Draw throws.
    /// </summary>
    public static void Export_ToScreen_Show(ISchPainterContext context, DrawObjectInfo graphObject, bool allowHandles = false,
      bool allowGuideLines = false, bool ignoreEnableDraw = false, bool backgroundOnly = false, ISchDocument ownerDocOverride = null)
    {
      if (graphObject == null)
        return;

      TObjectId objectId = graphObject.ObjectId;

      IDrawGraphObject drawing = GraphicsFactory.GetGraphicalObjectDrawing(objectId);
      if (drawing == null)
        return;

      // Background-only mode skips colour substitution, handles and the main draw. DrawObj is
      // passed through an as-cast, so the drawer receives null when the object is not a document.
      if (backgroundOnly)
      {
        drawing.DrawAreaAroundSheet(graphObject.DrawObj as ISchDocument, context);
        return;
      }

      if (allowHandles && graphObject.Selected)
      {
        // Handles are turned off for sheets, templates and objects not editable in the current
        // view, even when the object is selected.
        if (objectId == TObjectId.eSheet || objectId == TObjectId.eTemplate
                                              || !graphObject.IsEditableInCurrentView(context))
        {
          allowHandles = false;
        }
      }

      if (context.Settings.DrawComments)
      {
        drawing.DrawCommentScreenshotBackground(graphObject.DrawObj as ISchDocument, context);
      }

      // Colours are kept in the model's uint format, so the originals are captured before anything
      // changes and the finally block can put them back.
      uint oldColor = graphObject.DrawObj.GetState_Color();
      uint oldAreaColor = graphObject.DrawObj.GetState_AreaColor();
      bool oldThickened = context.Settings.Thickened;
      // The adjusted colour (blended for disabled or dimmed objects, masked, or grayed for
      // physical view) is converted back to uint. Comparing it with the original tells whether the
      // object must be touched at all.
      uint newColor = ColorManager.ToDelphiColor(GetDrawingColorForObject(graphObject, context, ColorManager.FromDelphiColor(oldColor), ownerDocOverride));
      uint newAreaColor = ColorManager.ToDelphiColor(GetDrawingColorForObject(graphObject, context, ColorManager.FromDelphiColor(oldAreaColor), ownerDocOverride));
      try
      {
        context.Settings.Thickened = context.Settings.Thickened || IsObjectThickened(graphObject.DrawObj);

        if (oldColor != newColor)
        {
          // The adjusted colour is written onto the model object itself because drawers read their
          // colours from DrawObj.
          graphObject.DrawObj.SetState_Color(newColor);
        }

        if (oldAreaColor != newAreaColor)
        {
          graphObject.DrawObj.SetState_AreaColor(newAreaColor);
        }

        bool oldEnableDraw = graphObject.EnableDraw;
        // Hidden objects are skipped unless ignoreEnableDraw is set. In that case EnableDraw is
        // forced to true only for this call, and the inner finally restores the old value.
        if (oldEnableDraw || ignoreEnableDraw)
        {
          if (ignoreEnableDraw && !oldEnableDraw)
          {
            graphObject.EnableDraw = true;
          }

          try
          {
            drawing.Draw(graphObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
          }
          finally
          {
            graphObject.EnableDraw = oldEnableDraw;
          }
        }
      }
      finally
      {
        // Only the values that were replaced are written back, so an unchanged colour is never set
        // a second time.
        if (oldColor != newColor)
        {
          graphObject.DrawObj.SetState_Color(oldColor);
        }

        if (oldAreaColor != newAreaColor)
        {
          graphObject.DrawObj.SetState_AreaColor(oldAreaColor);
        }

        context.Settings.Thickened = oldThickened;
      }
    }


    protected static void DrawVirtualParameters(ISchVirtualParametersContainer virtualParametersContainer, ISchPainterContext context)
    {
      // Virtual parameters are never exported to metafiles.
      if (context.Settings.IsMetaFile)
        return;

      ISchVirtualParameter virtualParameter = virtualParametersContainer.GetVirtualParameter();

      // `!= false` returns both when there is no virtual parameter (null) and when it is hidden
      // (true).
      if (virtualParameter?.GetState_IsHidden() != false)
        return;

      // If the parameter is not an ISch_BasicContainer, the as-cast yields null and
      // IterateContainer returns at once. Children are drawn one level deep, without handles or
      // guide lines.
      IterateContainer(virtualParameter as ISch_BasicContainer, x =>
          Export_ToScreen_Show(context, DrawObjectInfo.GetObjectInfo(context, x as IGraphicalObject), allowHandles: false, allowGuideLines: false, ignoreEnableDraw: false, backgroundOnly: false),
        SchematicConstants.SpatialObjectsSet, TIterationDepth.eIterateFirstLevel);
    }

    /// <summary>
    /// Masked or disabled objects get a fixed level of 75 and dimmed objects get the user's dim
    /// preference. -1 means no blending, since the colour code blends only for levels above zero.
    /// </summary>
    private static int GetSelectedOnlyBlendLevel(ISchPainterContext context, IGraphicalObject obj, bool isMasked)
    {
      if (isMasked || obj.GetState_Disabled())
        return 75;
      if (obj.GetState_Dimmed())
        return context.Preferences.Get_AF_DimLevel();
      return -1;
    }

    /// <summary>
    /// Only the selected graphical objects of a document pass, and they are drawn with handles and
    /// guide lines allowed.
    /// </summary>
    private static void DrawDocumentSelectedOnly(ISch_BasicContainer container, ISchPainterContext context)
    {
      if (!(container is IGraphicalObject obj))
        return;
      if (!obj.GetState_Selection())
        return;
      Export_ToScreen_Show(context, DrawObjectInfo.GetObjectInfo(context, obj), allowHandles: true, allowGuideLines: true, ignoreEnableDraw: false, backgroundOnly: false);
    }

    protected static bool GetShowCommentThreads()
    {
      // Gives false when the comments service preferences are not available.
      return global::DXP.Edms.GetCurrentCommentsServicePreferences()?.SchShowCommentThreads() ?? false;
    }

    /// <summary>
    /// Redraws only the selected top-level objects of a document, through DrawDocumentSelectedOnly.
    /// </summary>
    public static void Export_ToScreen_SelectedOnly(ISchPainterContext context, ISchDocument doc)
    {
      if (!(doc is ISch_BasicContainer container))
        return;
      // ToList makes a new list, so the additions below do not change the shared SpatialObjects
      // constant.
      var includedObjects = SchematicConstants.SpatialObjects.ToList();
      includedObjects.Add(TObjectId.eArc);
      if (!context.Settings.IsMetaFile && GetShowCommentThreads())
      {
        // Comment threads and their notes are included only for on-screen drawing and only when
        // the user has chosen to show comment threads.
        includedObjects.Add(TObjectId.eCommentThread);
        includedObjects.Add(TObjectId.eCommentThreadNote);
      }
      if (doc.GetState_ShowTemplateGraphics())
      {
        includedObjects.Add(TObjectId.eTemplate);
      }
      if (doc.GetState_ObjectId() == TObjectId.eTemplate)
      {
        // When the document being drawn is itself a template, its sheet name object is left out of
        // the selection redraw.
        includedObjects.Remove(TObjectId.eSheetName);
      }
      IterateContainer(container, x =>
          DrawDocumentSelectedOnly(x, context),
        new TObjectSet(includedObjects.ToArray()), TIterationDepth.eIterateFirstLevel);
    }

    public static void Export_ToScreen_Selection(ISchPainterContext context, IGraphicalObject graphObject, bool allowHandles, bool allowGuideLines)
    {
      // A null object or an id with no registered drawer draws nothing.
      if (graphObject == null)
        return;
      var viewModel = DrawObjectInfo.GetObjectInfo(context, graphObject);
      var drawing = GraphicsFactory.GetGraphicalObjectDrawing(viewModel.ObjectId);
      drawing?.DrawSelection(viewModel, context, allowHandles, allowGuideLines);
    }

    /// <summary>
    /// Hook for DrawWithChildren: returning false draws the object but not the objects it contains.
    /// </summary>
    protected virtual bool NeedDrawObjects(DrawObjectInfo grafObject)
    {
      return true;
    }

    /// <summary>
    /// Hook for DrawWithChildren: returning true reuses the object's group through
    /// CreateOrFindGroup instead of going through CreateOrFindEmptyGroup.
    /// </summary>
    protected virtual bool NeedDrawObjectVariants(DrawObjectInfo grafObject, ISchPainterContext context)
    {
      return false;
    }

    protected void Export_ToScreen_GuideLines(ISchPainterContext context, DrawObjectInfo graphObject)
    {
      // Draws guide lines through the drawer registered for the object's id; a null object or a
      // missing drawer draws nothing.
      if (graphObject == null)
        return;
      var drawing = GraphicsFactory.GetGraphicalObjectDrawing(graphObject.ObjectId);
      drawing?.DrawGuideLines(graphObject, context);
    }

    public static THitTestResult GetState_HitTestResult(ISchPainterContext context, IGraphicalObject graphObject, ISCHHitTester hitTester, int argX, int argY)
    {
      // A null object or a missing drawer counts as a failed hit rather than an error.
      if (graphObject == null)
        return THitTestResult.eHitTest_Fail;
      var graphObjectViewModel = DrawObjectInfo.GetObjectInfo(context, graphObject);
      var drawing = GraphicsFactory.GetGraphicalObjectDrawing(graphObjectViewModel.ObjectId);
      return drawing?.HitTest(context, graphObjectViewModel, hitTester, argX, argY) ?? THitTestResult.eHitTest_Fail;
    }

    /// <summary>
    /// Draws a dashed rectangle around the object's own bounding rectangle in the guide line
    /// colour.
    /// </summary>
    private void DrawVirtualParametersGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      var boundingRect = graphicalObject.OwnBoundingRectangle;
      var penInfo = GetGuideLinePenInfo(context, graphicalObject);
      DrawRectangle(context, penInfo, boundingRect.Left, boundingRect.Top, boundingRect.Right, boundingRect.Bottom);
    }

    /// <summary>
    /// Draws feedback for cutting a polyline segment between start and stop into the overlay group,
    /// which is found or created at the root (null parent). The drawing uses a context cloned onto
    /// that group, so it does not land in any object's group.
    /// </summary>
    public void Export_ToScreen_InvertedCutoutSegment(ISchPainterContext context, IGraphicalObject graphObject, int segmentIndex, Point start, Point stop, bool drawBox, bool drawMarkers)
    {
      var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
      var groupContext = context.CloneWithNewGroup(group);
      int lineWidth = 0;

      // Objects that are not polylines keep a line width of 0 and a medium gray colour for the box
      // and markers.
      var lineColor = ColorManager.MedGray;

      if (graphObject is IBasicPolyline basicPolyline)
      {
        var lineWidthType = basicPolyline.GetState_LineWidth();
        var objectId = basicPolyline.GetState_ObjectId();
        // Buses and signal harnesses look up their width in the bus width table; every other
        // polyline uses the wire width table.
        if (objectId == TObjectId.eBus || objectId == TObjectId.eSignalHarness)
        {
          lineWidth = SchematicConstants.BusLineWidth[lineWidthType];
        }
        else
        {
          lineWidth = SchematicConstants.LineWidth[lineWidthType];
        }
        lineColor = ColorManager.FromDelphiColor(basicPolyline.GetState_Color());
        var lineStyle = SchematicConstants.LineStyle[basicPolyline.GetState_LineStyle()];

        // Without an owner document the segment is redrawn in medium gray. Otherwise it is the
        // line colour blended toward the document area colour by the filtered-objects level.
        var dimLineColor = ColorManager.MedGray;
        if (context.DrawProperties.OwnerDocument != null)
        {
          dimLineColor = ColorManager.ModifyColor(groupContext.Settings.FilteredObjectsBlend, lineColor,
            context.DrawProperties.DocumentAreaColor);
        }

        var dimPenInfo = GetPenInfo(groupContext, dimLineColor, lineWidth, lineStyle);
        DrawLine(groupContext, dimPenInfo, start.X, start.Y, stop.X, stop.Y);
      }


      // The angle and distance from start to stop drive the layout. The width is the line width
      // plus a fixed margin of 300000, so a line of width 100000 gives a 400000-wide outline.
      var angle1 = Utils.GetAngleFromLocations(start, stop);
      var distance = Utils.GetDistanceBetweenLocations(start, stop);
      var width = lineWidth + 300000;

      if (drawBox)
      {
        // Points 3 and 4 are offset by half the width at ±90° from the segment direction at start.
        // Points 6 and 5 repeat them moved by the segment length along the angle, so the four
        // lines form a dashed box around the segment.
        var point3 = Utils.GetLocationFromAngle(start, width / 2, angle1 - 90);
        var point4 = Utils.GetLocationFromAngle(start, width / 2, angle1 + 90);
        var point5 = Utils.GetLocationFromAngle(point4, distance, angle1);
        var point6 = Utils.GetLocationFromAngle(point3, distance, angle1);

        var penInfo = GetPenInfo(groupContext, lineColor, 0, DashStyleInfo.Dash);

        DrawLine(groupContext, penInfo, point3.X, point3.Y, point4.X, point4.Y);
        DrawLine(groupContext, penInfo, point4.X, point4.Y, point5.X, point5.Y);
        DrawLine(groupContext, penInfo, point5.X, point5.Y, point6.X, point6.Y);
        DrawLine(groupContext, penInfo, point6.X, point6.Y, point3.X, point3.Y);
      }

      if (drawMarkers)
      {
        // The markers are two perpendicular bars of full width on each side, one at the start and
        // one at the far end of the segment.
        Point point1 = Utils.GetLocationFromAngle(start, width, angle1 - 90);
        Point point2 = Utils.GetLocationFromAngle(start, width, angle1 + 90);
        var point7 = Utils.GetLocationFromAngle(point2, distance, angle1);
        var point8 = Utils.GetLocationFromAngle(point1, distance, angle1);

        var penInfo = GetPenInfo(groupContext, lineColor);

        DrawLine(groupContext, penInfo, point1.X, point1.Y, point2.X, point2.Y);
        DrawLine(groupContext, penInfo, point7.X, point7.Y, point8.X, point8.Y);
      }
    }

    /// <summary>
    /// Draws a marker circle of radius 400000 into the shared overlay group. It is black on slate
    /// gray when no object is given and crimson on dark orange otherwise.
    /// </summary>
    public void Export_ToScreen_InvertedBundleCover(ISchPainterContext context, IGraphicalObject grafObject, int slope, Point point)
    {
      var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
      var groupContext = context.CloneWithNewGroup(group);
      PenInfo penInfo;
      BrushInfo brushInfo;
        if (grafObject == null)
        {
          penInfo = GetPenInfo(groupContext, Color.Black);
          brushInfo = GetBrushInfo(groupContext, Color.SlateGray);
        }
        else
        {
          penInfo = GetPenInfo(groupContext, Color.Crimson);
          brushInfo = GetBrushInfo(groupContext, Color.DarkOrange);
        }
      // The fill is drawn before the outline so the outline stays visible on top of it.
      FillCircle(groupContext, brushInfo, point.X, point.Y, 400000);

      DrawCircle(groupContext, penInfo, point.X, point.Y, 400000);
    }

    protected bool ShiftPressed()
    {
      // Reads the live WPF keyboard state at the moment of the call, so the answer can change
      // between two calls in the same paint.
      return System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift) ||
             System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift);
    }

    /// <summary>
    /// Overridable; by default guide lines use the document's selection colour.
    /// </summary>
    protected virtual Color GetGuidlineColor(ISchPainterContext context, DrawObjectInfo obj)
    {
      return context.DrawProperties.SelectionColor;
    }

    protected PenInfo GetGuideLinePenInfo(ISchPainterContext context, DrawObjectInfo obj)
    {
      return GetPenInfo(context, GetGuidlineColor(context, obj), style: DashStyleInfo.Dash);
    }

    /// <summary>
    /// For metafiles the colour is made fully opaque, then grayscale maps it to gray and monochrome
    /// forces black. Only in full colour does Emphasize turn it red. On screen the colour mode is
    /// ignored and only Emphasize applies. The pen also takes the current Settings.Thickened value.
    /// </summary>
    protected PenInfo GetPenInfo(ISchPainterContext context, Color color,
      int width = 0, DashStyleInfo style = DashStyleInfo.Solid, float minWidth = 1f)
    {
      var c = color;

      if (context.Settings.IsMetaFile)
      {
        if (color.A != 255)
        {
          c = Color.FromArgb(255, c);
        }

        switch (context.Settings.PaintColorMode)
        {
          case TPaintColorMode.ePaintColorMode_GrayScale:
            c = ColorManager.GetStateGrayLevel(c);
            break;
          case TPaintColorMode.ePaintColorMode_Monochrome:
            c = Color.Black;
            break;
          default:
            if (context.Settings.Emphasize)
            {
              c = Color.Red;
            }
            break;
        }
      }
      else if (context.Settings.Emphasize)
      {
        c = Color.Red;
      }

      return new PenInfo(c, width, style, minWidth, context.Settings.Thickened);
    }

    /// <summary>
    /// Converts a model-format colour and always uses a minimum width of 1.
    /// </summary>
    protected PenInfo GetPenInfo(ISchPainterContext context, uint color,
      int width = 0, DashStyleInfo style = DashStyleInfo.Solid)
    {
      return GetPenInfo(context, ColorManager.FromDelphiColor(color), width, style, minWidth: 1);
    }

    public static FontInfo GetFontInfo(ISchPainterContext context, int fontId)
    {
      // A font id of 0 means the horizontal system font. The cache is keyed by the resolved id, so
      // 0 and the explicit system id share one entry.
      var horSysFontId = fontId == 0 ? context.Settings.HorizontalSysFontId : fontId;
      FontInfo fontInfo;

      if (!context.DrawProperties.FontCache.TryGetValue(horSysFontId, out fontInfo))
      {
        // These defaults apply only if GetFontSpec leaves the values unchanged; a size of 0 or
        // less falls back to 10 below.
        int size = 0;
        int rotation = 0;
        bool italic = false;
        bool bold = false;
        bool underline = false;
        bool strikeOut = false;
        string name = "Tahoma";
        context.FontManager.GetFontSpec(horSysFontId, ref size, ref rotation, ref italic, ref bold, ref underline, ref strikeOut, ref name);
        if (size <= 0)
          size = 10;
        // Point size is scaled by 100000 into drawing units, so a 10 pt font becomes 1,000,000.
        // The rotation from the font spec is discarded and 0 is used.
        fontInfo = new FontInfo(size * 100000, 0.0, italic, bold, underline, strikeOut, name);
        // The entry is added only on a cache miss, so later calls return the same FontInfo
        // instance for that id.
        context.DrawProperties.FontCache.Add(horSysFontId, fontInfo);
      }

      return fontInfo;
    }

    public static BrushInfo GetBrushInfo(ISchPainterContext context, Color color,
      bool useBlackForFillPrinting = false)
    {
      var c = color;
      // Brushes change only for metafiles. In monochrome, fills turn white unless the caller asks
      // for black, as the text and junction callers do. Unlike pens, brushes ignore Emphasize and
      // keep the colour's alpha.
      if (context.Settings.IsMetaFile)
      {
        switch (context.Settings.PaintColorMode)
        {
          case TPaintColorMode.ePaintColorMode_FullColor:
            break;
          case TPaintColorMode.ePaintColorMode_GrayScale:
            c = ColorManager.GetStateGrayLevel(color);
            break;
          case TPaintColorMode.ePaintColorMode_Monochrome:
            if(useBlackForFillPrinting)
              c = Color.Black;
            else
              c = Color.White;
            break;
        }
      }
      return new BrushInfo(c);
    }

    public static BrushInfo GetBrushInfo(ISchPainterContext context, uint color)
    {
      return GetBrushInfo(context, ColorManager.FromDelphiColor(color));
    }

    public static BrushInfo GetBrushInfo(ISchPainterContext context, Bitmap bitmap, System.Windows.Size size)
    {
      // The bitmap brush is bound to the current group's world transform, so it must be built with
      // the same context it is drawn with.
      return new BrushInfo(bitmap, size, context.DrawGroup.WorldTransform);
    }

    /// <summary>
    /// Calls the action for every child of the container that matches the object filter. A null
    /// container does nothing.
    /// </summary>
    public static void IterateContainer(ISch_BasicContainer container, Action<ISch_BasicContainer> action, TObjectSet filter,
      TIterationDepth iterationDepth = TIterationDepth.eIterateAllLevels, bool currentPartPrimitives = false)
    {
      if (container == null)
        return;
      var iterator = container.SchIterator_Create();
      try
      {
        // The depth is set only for non-default requests; for eIterateAllLevels the iterator keeps
        // its own default depth.
        if (iterationDepth != TIterationDepth.eIterateAllLevels)
          iterator.SetState_IterationDepth(iterationDepth);
        iterator.AddFilter_ObjectSet(ref filter);
        if (currentPartPrimitives)
          iterator.AddFilter_CurrentPartPrimitives();
        for (ISch_BasicContainer item = iterator.FirstSchObject(); item != null; item = iterator.NextSchObject())
        {
          action(item);
        }
      }
      finally
      {
        // The iterator is destroyed even if the action throws, so each Create is paired with a
        // Destroy.
        container.SchIterator_Destroy(ref iterator);
      }
    }

    private void DrawLineDash(ISchPainterContext context, PenInfo pen, double x1, double y1, double x2, double y2)
    {
      var lenX = x2 - x1;
      var lenY = y2 - y1;

      var len = Math.Sqrt(lenX * lenX + lenY * lenY);
      var w = pen.Width > 1.0 ? pen.Width : 100000.0;
      var n = (int)(len / w / 5.0);
      var periodX = lenX / n;
      var periodY = lenY / n;
      var spx = x1;
      var spy = y1;
      var dashX = periodX / 1.6;
      var dashY = periodY / 1.6;

      for (int index = 0; index < n; ++index)
      {
        context.DrawGroup.DrawLine(pen, spx, spy, spx + dashX, spy + dashY);
        spx += periodX;
        spy += periodY;
      }

      // The remainder from the last period to the end point is drawn solid, but only while the
      // current point has not passed x2 and y2 on either axis.
      if (spx <= x2 && spy <= y2)
        context.DrawGroup.DrawLine(pen, spx, spy, x2, y2);
    }

    /// <summary>
    /// Dash-dot emulation with a period of 7 pen widths. Each period holds a dash of half the
    /// period, a gap of a quarter, and a dot 1% of the period long.
    /// </summary>
    private void DrawLineDashDot(ISchPainterContext context, PenInfo pen, double x1, double y1, double x2, double y2)
    {
      var lenX = x2 - x1;
      var lenY = y2 - y1;

      var len = Math.Sqrt(lenX * lenX + lenY * lenY);
      var w = pen.Width > 1.0 ? pen.Width : 100000.0;
      var n = (int)(len / w / 7.0);
      var periodX = lenX / n;
      var periodY = lenY / n;
      var spx = x1;
      var spy = y1;
      var dashX = periodX / 2;
      var dashY = periodY / 2;
      var dotX = periodX / 100;
      var dotY = periodY / 100;
      var gapX = periodX / 4.0;
      var gapY = periodY / 4.0;
      for (int index = 0; index < n; ++index)
      {
        context.DrawGroup.DrawLine(pen, spx, spy, spx + dashX, spy + dashY);
        var x = spx + dashX + gapX;
        var y = spy + dashY + gapY;
        context.DrawGroup.DrawLine(pen, x, y, x + dotX, y + dotY);
        spx += periodX;
        spy += periodY;
      }

      if (spx <= x2 && spy <= y2)
        context.DrawGroup.DrawLine(pen, spx, spy, x2, y2);
    }

    /// <summary>
    /// Dash-dot-dot emulation with a period of 11 pen widths. Each period holds a dash of 1/2.25 of
    /// the period followed by two dots of 1/11, each preceded by a gap of 1/8.
    /// </summary>
    private void DrawLineDashDotDot(ISchPainterContext context, PenInfo pen, double x1, double y1, double x2, double y2)
    {
      var lenX = x2 - x1;
      var lenY = y2 - y1;

      var len = Math.Sqrt(lenX * lenX + lenY * lenY);
      var w = pen.Width > 1.0 ? pen.Width : 100000.0;
      var n = (int)(len / w / 11.0);
      var periodX = lenX / n;
      var periodY = lenY / n;
      var spx = x1;
      var spy = y1;
      var dashX = periodX / 2.25;
      var dashY = periodY / 2.25;
      var dotX = periodX / 11.0;
      var dotY = periodY / 11.0;
      var gapX = periodX / 8.0;
      var gapY = periodY / 8.0;
      for (int index = 0; index < n; ++index)
      {
        context.DrawGroup.DrawLine(pen, spx, spy, spx + dashX, spy + dashY);
        var dotStartX = spx + dashX + gapX;
        var dotStartY = spy + dashY + gapY;
        context.DrawGroup.DrawLine(pen, dotStartX, dotStartY, dotStartX + dotX, dotStartY + dotY);
        dotStartX += dotX + gapX;
        dotStartY += dotY + gapY;
        context.DrawGroup.DrawLine(pen, dotStartX, dotStartY, dotStartX + dotX, dotStartY + dotY);
        spx += periodX;
        spy += periodY;
      }

      if (spx <= x2 && spy <= y2)
        context.DrawGroup.DrawLine(pen, spx, spy, x2, y2);
    }

    /// <summary>
    /// Dot emulation: a period of 2 pen widths holding one dot 1% of the period long. Unlike the
    /// dash variants, nothing is drawn after the last full period.
    /// </summary>
    private void DrawLineDot(ISchPainterContext context, PenInfo pen, double x1, double y1, double x2, double y2)
    {
      var lenX = x2 - x1;
      var lenY = y2 - y1;
      var len = Math.Sqrt(lenX * lenX + lenY * lenY);
      var w = pen.Width > 1.0 ? pen.Width : 100000.0;
      var n = (int)(len / w / 2.0);
      var periodX = lenX / n;
      var periodY = lenY / n;
      var spx = x1;
      var spy = y1;
      var dotX = periodX / 100.0;
      var dotY = periodY / 100.0;
      for (int index = 0; index < n; ++index)
      {
        context.DrawGroup.DrawLine(pen, spx, spy, spx + dotX, spy + dotY);
        spx += periodX;
        spy += periodY;
      }
    }

    protected void DrawLine(ISchPainterContext context, PenInfo pen, double x1, double y1, double x2, double y2)
    {
      // Only metafile output with a non-solid pen goes through the emulators. They draw with a
      // solid, non-thickened copy of the pen; an unknown dash style falls back to the original
      // pen.
      if (context.Settings.IsMetaFile && pen.DashStyle != DashStyleInfo.Solid)
      {
        //For some reason we draw Metafiles with PS_DOT | PS_DASH style that is incompatible with Metafiles.
        PenInfo metaFilePen = new PenInfo(pen.Color, pen.Width, DashStyleInfo.Solid, pen.MinWidth, false);
        switch (pen.DashStyle)
        {
          case DashStyleInfo.Dash:
            DrawLineDash(context, metaFilePen, x1, y1, x2, y2);
            break;
          case DashStyleInfo.DashDot:
            DrawLineDashDot(context, metaFilePen, x1, y1, x2, y2);
            break;
          case DashStyleInfo.DashDotDot:
            DrawLineDashDotDot(context, metaFilePen, x1, y1, x2, y2);
            break;
          case DashStyleInfo.Dot:
            DrawLineDot(context, metaFilePen, x1, y1, x2, y2);
            break;
          default:
            context.DrawGroup.DrawLine(pen, x1, y1, x2, y2);
            break;
        }
      }
      else
      {
        context.DrawGroup.DrawLine(pen, x1, y1, x2, y2);
      }
    }

    /// <summary>
    /// Points are converted to WPF points, and the whole polyline is drawn with one pen and no dash
    /// emulation.
    /// </summary>
    protected void DrawLines(ISchPainterContext context, PenInfo pen, Point[] points)
    {
      context.DrawGroup.DrawLines(pen, points.ToWindowsPoint());
    }

    /// <summary>
    /// x and y are the centre; the radius is doubled into the diameter that DrawEllipse takes.
    /// </summary>
    protected void DrawCircle(ISchPainterContext context, PenInfo pen, int x, int y, int radius)
    {
      context.DrawGroup.DrawEllipse(pen, x, y, radius * 2d, radius * 2d);
    }

    protected void DrawArc(ISchPainterContext context, PenInfo pen, int x, int y, int width, int height, float startAngle, float endAngle)
    {
      // Zero or negative radii draw nothing. Width and height are radii and are doubled for the
      // underlying call.
      if (width <= 0 || height <= 0)
        return;
      context.DrawGroup.DrawArc(pen, x, y, width * 2d, height * 2d, startAngle, endAngle);
    }

    protected void FillCircle(ISchPainterContext context, BrushInfo brush, int x, int y, int radius)
    {
      context.DrawGroup.FillEllipse(brush, x, y, radius * 2d, radius * 2d);
    }

    protected void DrawString(ISchPainterContext context, string s, FontInfo font, BrushInfo brush, int x, int y)
    {
      // In monochrome mode text is always black, on screen as well as in metafiles.
      if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_Monochrome)
        brush = new BrushInfo(Color.Black);

      context.DrawGroup.DrawString(s, font, brush, x, y);
    }

    /// <summary>
    /// Takes two corner points, not a corner plus width and height.
    /// </summary>
    protected void FillRectangle(ISchPainterContext context, BrushInfo brush, int x1, int y1, int x2, int y2)
    {
      context.DrawGroup.FillRectangle(brush, x1, y1, x2, y2);
    }

    /// <summary>
    /// Takes a centre and a size, unlike FillRectangle, which takes two corners.
    /// </summary>
    protected void FillFixedRectangle(ISchPainterContext context, BrushInfo brush, int xc, int yc, int width, int height)
    {
      context.DrawGroup.FillFixedRectangle(brush, xc, yc, width, height);
    }

    protected void DrawFixedRectangle(ISchPainterContext context, PenInfo pen, int xc, int yc, int width, int height)
    {
      context.DrawGroup.DrawFixedRectangle(pen, xc, yc, width, height);
    }

    protected void FillRectangle(ISchPainterContext context, BrushInfo brush, Rectangle rect)
    {
      context.DrawGroup.FillRectangle(brush, rect.Left, rect.Top, rect.Right, rect.Bottom);
    }

    protected void GradientFill(ISchPainterContext context, int x1, int y1, int x2, int y2, Color start, Color end)
    {
      // A rectangle of zero width or zero height draws nothing.
      if (x1 == x2 || y1 == y2)
        return;

      // The gradient runs vertically along x1, from the smaller y (start colour) to the larger y
      // (end colour), whichever corner was given first.
      var start2 = new System.Windows.Point(x1, Math.Min(y1, y2));
      var end2 = new System.Windows.Point(x1, Math.Max(y1, y2));

      var brush = new BrushInfo(start, end, start2, end2, context.DrawGroup.WorldTransform);
      FillRectangle(context, brush, x1, y1, x2, y2);
    }

    protected void DrawPixel(ISchPainterContext context, BrushInfo brush, int x, int y)
    {
      // Fills a square one drawing unit wide at (x, y).
      context.DrawGroup.FillRectangle(brush, x, y, x + 1, y + 1);
    }

    protected void DrawRectangle(ISchPainterContext context, PenInfo pen, int x1, int y1, int x2, int y2)
    {
      context.DrawGroup.DrawRectangle(pen, x1, y1, x2, y2);
    }

    protected void DrawRectangle(ISchPainterContext context, PenInfo pen, Rectangle rect)
    {
      context.DrawGroup.DrawRectangle(pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
    }

    protected void DrawPolygon(ISchPainterContext context, PenInfo pen, Point[] points)
    {
      context.DrawGroup.DrawPolygon(pen, points.ToWindowsPoint());
    }

    protected void FillPolygon(ISchPainterContext context, BrushInfo brush, Point[] points)
    {
      context.DrawGroup.FillPolygon(brush, points.ToWindowsPoint());
    }

    /// <summary>
    /// Appends points along an elliptical arc with angles in radians; y subtracts the sine term.
    /// The segment count is round(udsteps × sweep / 2π) + 1. Example: a quarter arc (π/2) with 72
    /// steps gives 19 segments, so 20 points when both endpoints are wanted.
    /// </summary>
    public void AddEllipsePoints(List<System.Windows.Point> points, System.Windows.Point center,
      double radiusX, double radiusY, double startAngle, double sweepAngle,
      bool needFirstPoint, bool needLastPoint, int udsteps = 72)
    {
      var pointCount = (int)(Math.Round(0.0001 + udsteps * sweepAngle * 0.5 / Math.PI) + 1);
      var step = sweepAngle / pointCount;
      var angle = startAngle;

      for (int i = 0; i <= pointCount; i++)
      {
        if (i == 0 && !needFirstPoint) continue;
        if (i == pointCount && !needLastPoint) continue;

        var x = center.X + Math.Cos(angle) * radiusX;
        var y = center.Y - Math.Sin(angle) * radiusY;
        points.Add(new System.Windows.Point(x, y));

        angle += step;
      }
    }

    /// <summary>
    /// Builds the outline as four quarter arcs around the inset corner centres, starting on the x2
    /// side with the (x2, y1) corner and going through the (x1, y1), (x1, y2) and (x2, y2) corners
    /// in turn. Each arc keeps both endpoints, so the straight edges are the gaps between
    /// consecutive arcs.
    /// </summary>
    private System.Windows.Point[] CalculateRoundedRectanglePoints(int x1, int y1, int x2, int y2,
      int radiusX, int radiusY)
    {
      var points = new List<System.Windows.Point>();
      var topRight = new System.Windows.Point(x2 - radiusX, (y1 + radiusY));
      var topLeft = new System.Windows.Point(x1 + radiusX, (y1 + radiusY));
      var bottomLeft = new System.Windows.Point(x1 + radiusX, (y2 - radiusY));
      var bottomRight = new System.Windows.Point(x2 - radiusX, (y2 - radiusY));

      AddEllipsePoints(points, topRight, radiusX, radiusY, 0, Math.PI / 2, true, true);
      AddEllipsePoints(points, topLeft, radiusX, radiusY, Math.PI / 2, Math.PI / 2, true, true);
      AddEllipsePoints(points, bottomLeft, radiusX, radiusY, Math.PI, Math.PI / 2, true, true);
      AddEllipsePoints(points, bottomRight, radiusX, radiusY, 3 * Math.PI / 2, Math.PI / 2, true, true);
      return points.ToArray();
    }

    private double[] CalculateDashSize(PenInfo pen)
    {
      // Pattern entries are multiples of the pen width; a hairline uses MinWidth × 100000.
      // Example: width 0 and MinWidth 1 scale each entry by 100000.
      var dashPattern = pen.DashStyle.ToDashPattern();
      var dashes = new double[dashPattern.Length];
      for (int i = 0; i < dashPattern.Length; i++)
      {
        dashes[i] = dashPattern[i] * Math.Max(pen.Width, pen.MinWidth * 100000f);
      }
      return dashes;
    }

    private void DrawDashedPoints(System.Windows.Point[] points, ISchPainterContext context, PenInfo pen, bool closed)
    {
      var numberOfPoints = points.Length;
      // If the last point repeats the first (within 0.001) and there are more than two points, it
      // is dropped so the closing edge is not drawn twice.
      var closingVector = points[0] - points[numberOfPoints - 1];
      if (numberOfPoints > 2 && closingVector.Length < 0.001)
        --numberOfPoints;

      // The pattern index and the length already used from the current entry carry over from edge
      // to edge, so dashes continue around corners without restarting.
      double dashPartSize = 0;
      var currentItem = 0;
      var dash = CalculateDashSize(pen);
      var solidPen = new PenInfo(pen.Color, pen.Width, DashStyleInfo.Solid, pen.MinWidth, thickened: false);
      for (int index = 0; index < numberOfPoints; ++index)
      {
        // Open outlines stop before the edge from the last point back to the first.
        if (!closed && index == numberOfPoints - 1)
          break;
        int nextIndex = index + 1;
        if (nextIndex == numberOfPoints)
          nextIndex = 0;
        var startX = points[index].X;
        var startY = points[index].Y;
        var lenX = points[nextIndex].X - startX;
        var lenY = points[nextIndex].Y - startY;
        var len = Math.Sqrt(lenX * lenX + lenY * lenY);
        double dashedlen = 0;
        while (dashedlen < len)
        {
          var right = Math.Min(len - dashedlen, dash[currentItem] - dashPartSize);
          var stopX = startX + lenX * (right / len);
          var stopY = startY + lenY * (right / len);
          // Entries at even indexes are drawn and entries at odd indexes are gaps. Example: with
          // entries 300000 and 100000 on a 500000 edge, the walk draws 300000, skips 100000, and
          // draws 100000; the remaining 200000 of that dash continues on the next edge.
          if (currentItem % 2 == 0)
            DrawLine(context, solidPen, startX, startY, stopX, stopY);
          startX = stopX;
          startY = stopY;
          dashedlen += right;
          dashPartSize += right;
          // The small tolerance lets floating-point rounding finish an entry; without it the walk
          // could get stuck on an entry that never quite reaches its length.
          if (dashPartSize >= dash[currentItem] - 0.000001)
          {
            dashPartSize -= dash[currentItem];
            currentItem = (currentItem + 1) % dash.Length;
          }
        }
      }
    }

    private void DrawDashedRoundedRectangle(ISchPainterContext context, PenInfo pen, int x1, int y1, int x2, int y2,
      int cornerXRadius, int cornerYRadius)
    {
      // Solid pens are never routed here; the native calls draw those, and this path draws dashes
      // as solid pieces by hand.
      var points = CalculateRoundedRectanglePoints(x1, y1, x2, y2, cornerXRadius, cornerYRadius);
      DrawDashedPoints(points, context, pen, true);
    }

    protected void DrawEllipse(ISchPainterContext context, PenInfo pen, int x, int y, int width, int height)
    {
      // Solid ellipses use the native call. Dashed ones become a rounded rectangle whose corner
      // radii are half the width and height, so the four arcs meet and form the whole ellipse. Odd
      // sizes lose one unit to integer division.
      if (pen.DashStyle == DashStyleInfo.Solid)
      {
        context.DrawGroup.DrawEllipse(pen, x, y, width, height);
        return;
      }

      var cornerXRadius = width / 2;
      var cornerYRadius = height / 2;
      DrawDashedRoundedRectangle(context, pen, x - cornerXRadius, y - cornerYRadius, x + cornerXRadius, y + cornerYRadius, cornerXRadius, cornerYRadius);
    }

    protected void FillEllipse(ISchPainterContext context, BrushInfo brush, int x, int y, int width, int height)
    {
      context.DrawGroup.FillEllipse(brush, x, y, width, height);
    }

    protected void DrawRoundedRectangle(ISchPainterContext context, PenInfo pen, int x1, int y1, int x2, int y2,
      int cornerXRadius, int cornerYRadius)
    {
      // Solid pens use the native rounded rectangle; dashed ones are walked point by point with
      // DrawDashedPoints.
      if (pen.DashStyle == DashStyleInfo.Solid)
      {
        context.DrawGroup.DrawRoundedRectangle(pen, x1, y1, x2, y2, cornerXRadius, cornerYRadius);
        return;
      }

      DrawDashedRoundedRectangle(context, pen, x1, y1, x2, y2, cornerXRadius, cornerYRadius);
    }

    protected void FillRoundedRectangle(ISchPainterContext context, BrushInfo brush, int x1, int y1, int x2, int y2,
      int cornerXRadius, int cornerYRadius)
    {
      context.DrawGroup.FillRoundedRectangle(brush, x1, y1, x2, y2, cornerXRadius, cornerYRadius);
    }

    protected void DrawShadowAroundRectangle(ISchPainterContext context, int x1, int y1, int x2, int y2)
    {
    }

    /// <summary>
    /// The clip stays in effect until the returned object is disposed, so callers wrap the drawing
    /// in using, as DrawTextFrame does.
    /// </summary>
    protected IDisposable PushClip(ISchPainterContext context, int x1, int y1, int x2, int y2)
    {
      return context.DrawGroup.PushClip(x1, y1, x2, y2);
    }

    protected Size MeasureString(ISchPainterContext context, string str, FontInfo font,
      bool includeExtent = false)
    {
      var stringSize = context.Graphics.MeasureString(str, font, includeExtent);
      // Sizes are truncated to whole drawing units.
      return new Size((int)stringSize.X, (int)stringSize.Y);
    }

    protected void CoordSwap(ref int x1, ref int x2)
    {
      var t = x2;
      x2 = x1;
      x1 = t;
    }

    /// <summary>
    /// DrawOverLine draws the bars and strips the backslashes from printString, then the plain text
    /// is drawn. An empty string or one made only of backslashes draws nothing.
    /// </summary>
    protected void DrawTextWithOverline(ISchPainterContext context, int x, int y, string str, FontInfo font,
      Color color, TextAlignment justifyFlag, TRotationBy90 orientation = TRotationBy90.eRotate0)
    {
      var printString = str;
      if (!DrawOverLine(context, x, y, ref printString, font, color, justifyFlag, orientation))
        return;
      DrawSingleLineText(context, x, y, printString, font, GetBrushInfo(context, color, true), justifyFlag,
        orientation, true);
    }

    /// <summary>
    /// A backslash marks the character before it as overlined. When the string starts with a
    /// backslash and single-slash negation is on, a backslash is put after every character, so the
    /// whole text is overlined.
    /// </summary>
    protected bool DrawOverLine(ISchPainterContext context, int x, int y, ref string str, FontInfo font, Color color,
      TextAlignment justifyFlag, TRotationBy90 orientation)
    {
      if (string.IsNullOrEmpty(str))
        return false;
      if (str.IndexOf('\\') < 0)
        return true;
      var strNoBackSlash = new StringBuilder();
      foreach (var character in str)
      {
        if (character != '\\')
          strNoBackSlash.Append(character);
      }
      if (strNoBackSlash.Length == 0)
        return false;
      if (str[0] == '\\' && context.Preferences.Get_SingleSlashNegation())
      {
        var sb = new StringBuilder();
        foreach (var ch in strNoBackSlash.ToString())
        {
          sb.Append(ch);
          sb.Append('\\');
        }
        str = sb.ToString();
      }
      var textStart = new Point(x, y);
      var overlineEnd = Point.Empty;
      var overlineStart = Point.Empty;
      // The bar sits at the text's y, or one text height higher when the text is bottom-justified,
      // matching the shift ApplyTextAlignment makes.
      var size = MeasureString(context, str, font);
      overlineEnd.Y = textStart.Y;
      if ((justifyFlag & TextAlignment.Bottom) == TextAlignment.Bottom)
        overlineEnd.Y += size.Height;
      overlineStart.Y = overlineEnd.Y;
      // Centred and right-justified text is shifted by the width without backslashes, so the bars
      // line up with the text that is actually drawn.
      if ((justifyFlag & TextAlignment.Center) == TextAlignment.Center)
      {
        size = MeasureString(context, str.Replace('\\'.ToString(), ""), font);
        textStart.X -= size.Width / 2;
      }
      else if ((justifyFlag & TextAlignment.Right) == TextAlignment.Right)
      {
        size = MeasureString(context, str.Replace('\\'.ToString(), ""), font);
        textStart.X -= size.Width;
      }
      var penInfo = GetPenInfo(context, color, 100000);
      var matrix = new Matrix();
      // The bar end points are rotated about the anchor (x, y) by the text orientation, so they
      // follow rotated text.
      matrix.RotateAt((float)SchematicConstants.RotateBy90Angle[orientation],
        new PointF(x, y));
      // Each backslash is removed in turn. Example: "A\B\" first draws a bar over "A" (prefix
      // "A"), then the string becomes "AB\" and a bar over "B" is drawn from the end of "AB". A
      // backslash at index 0 is simply removed and draws no bar.
      for (int startIndex = str.IndexOf('\\'); startIndex >= 0; startIndex = str.IndexOf('\\'))
      {
        var textBefore = str.Substring(0, startIndex);
        str = str.Remove(startIndex, 1);
        if (startIndex > 0)
        {
          size = MeasureString(context, textBefore, font, (startIndex < str.Length));
          overlineEnd.X = textStart.X + size.Width;

          size = MeasureString(context, str[startIndex - 1].ToString(), font, (startIndex < str.Length));
          overlineStart.X = overlineEnd.X - size.Width;
          var points = new Point[]
            {new(overlineEnd.X, overlineEnd.Y), new(overlineStart.X, overlineStart.Y)};
          matrix.TransformPoints(points);
          DrawLine(context, penInfo, points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
      }
      return true;
    }

    /// <summary>
    /// Returns a new bitmap the caller owns. Each output channel is 0.3 R + 0.59 G + 0.11 B of the
    /// source, and alpha is left unchanged.
    /// </summary>
    protected Image GetGrayScale(Image source)
    {
      var image = new Bitmap(source.Width, source.Height);
      using (var graphics = Graphics.FromImage(image))
      {
        graphics.Clear(Color.Transparent);
        var newColorMatrix = new ColorMatrix(
          new float[][]
          {
            new float[]{ 0.3f, 0.3f, 0.3f, 0, 0},
            new float[]{ 0.59f, 0.59f, 0.59f, 0, 0},
            new float[]{ 0.11f, 0.11f, 0.11f, 0, 0},
            new float[]{ 0, 0, 0, 1, 0},
            new float[]{ 0, 0, 0, 0, 1}
          });
        var imageAttributes = new ImageAttributes();
        imageAttributes.SetColorMatrix(newColorMatrix);
        graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width,
          source.Height, GraphicsUnit.Pixel, imageAttributes);
      }

      return image;
    }

    /// <summary>
    /// Splits off text up to the first tab. Example: "ab\tcd" returns "ab" and leaves "cd". Without
    /// a tab the whole text is returned and text becomes empty.
    /// </summary>
    private string GetNextWord(ref string text)
    {
      var word = text;
      var indexOfTab = text.IndexOf('\t');
      if (indexOfTab < 0)
      {
        text = "";
      }
      else
      {
        word = word.Substring(0, indexOfTab);
        text = text.Substring(indexOfTab + 1);
      }
      return word;
    }

    /// <summary>
    /// Width of a tab-separated string measured from 0, where each tab moves to the next multiple
    /// of the tab width. Example with tab width 1,000,000: "ab" of width 600,000 plus a tab reaches
    /// 1,000,000, and "cd" of width 500,000 then ends at 1,500,000.
    /// </summary>
    private int GetTabbedStringWidth(ISchPainterContext context, string text, FontInfo font)
    {
      int sum = 0;
      var tabWidth = GetTabWidth(context, font);

      // A font whose measured tab width is 0 falls back to 4,000,000 so the modulo below never
      // divides by zero.
      if (tabWidth == 0)
        tabWidth = 4000000;

      while (text != "")
      {
        bool needDoubleTab = text.IndexOf('\t') > -1;
        sum += MeasureString(context, GetNextWord(ref text), font).Width;
        if (needDoubleTab)
        {
          // If a word ends with a tabulator, this tabulator counts as two tabulators. This is a special case for AD18.
          sum = sum % tabWidth == 0 ? sum + tabWidth : (int)Math.Round(Math.Ceiling(sum * 1.0 / tabWidth) * tabWidth);
        }
      }

      return sum;
    }

    /// <summary>
    /// Tab width is measured as 2/13 of the width of the string containing upper and lowercase English letters.
    /// <returns>
    /// Two thirteenths of the width of the string containing upper and lowercase English letters.
    /// </returns>
    /// </summary>
    private int GetTabWidth(ISchPainterContext context, FontInfo font)
    {
      // Integer arithmetic: width × 8 / 52 truncates. Example: an alphabet width of 5,200,000
      // gives a tab width of 800,000.
      return MeasureString(context, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", font).Width * 8 / (13 * 4);
    }

    /// <summary>
    /// Returns the longest prefix whose tabbed width fits maxWidth, pulled back to a word break
    /// when possible. Example: if "hello wo" is the longest fit for "hello world", the result is
    /// "hello ". Empty text gives "".
    /// </summary>
    protected string GetSubstringByWidth(ISchPainterContext context, string text, FontInfo font, int maxWidth)
    {
      var substr = "";
      if (text != "")
      {
        // A string that already fits is returned as a whole without measuring character by
        // character.
        if (GetTabbedStringWidth(context, text, font) <= maxWidth)
          return text;
        var index = 0;
        substr = text[index].ToString();
        var len = GetTabbedStringWidth(context, substr, font);
        // If even the first character is at or over the limit, it is still returned alone, so
        // wrapping always makes progress.
        if (len < maxWidth)
        {
          do
          {
            if (++index >= text.Length) break;
            substr = substr + text[index];
            len = GetTabbedStringWidth(context, substr, font);
          }
          while (len < maxWidth);
          // The loop stops at the first prefix at or over the limit; only a prefix strictly wider
          // than the limit drops its last character.
          if (len > maxWidth)
            substr = substr.Substring(0, substr.Length - 1);
        }
      }

      // A space or tab right after the fitted prefix is kept with it, so the next line does not
      // start with it.
      if (substr.Length < text.Length && IsTabOrSpace(text[substr.Length]))
      {
        substr = substr + text[substr.Length];
      }

      if (substr == "" || (substr == text) || (IsTabOrSpace(text[substr.Length])))
      {
        return substr;
      }

      //Now we need to break the word using a space.
      var lastSpaceInSubstring = substr.Length - 1;
      while (lastSpaceInSubstring >= 0)
      {
        if (IsTabOrSpace(substr[lastSpaceInSubstring]))
        {
          break;
        }
        --lastSpaceInSubstring;
      }

      // A space found only at index 0 cannot be a break point, because cutting there would leave
      // an empty line.
      if (lastSpaceInSubstring <= 0)
      {
        //We won't be able to break using a space. Need to break a word in the middle.
        return substr;
      }

      return substr.Substring(0, lastSpaceInSubstring + 1);
    }


    /// <summary>
    /// Draws tab-separated words, moving each next word to the next tab stop counted from the
    /// starting x. It uses the same stop rule as GetTabbedStringWidth, so measured and drawn widths
    /// match. A zero tab width puts words straight after one another.
    /// </summary>
    protected void DrawStringPart(ISchPainterContext context, string text, FontInfo font, BrushInfo brush, int x, int y)
    {
      if (string.IsNullOrEmpty(text))
        return;
      var tabWidth = GetTabWidth(context, font);
      var currentX = x;
      while (true)
      {
        var word = GetNextWord(ref text);
        DrawString(context, word, font, brush, currentX, y);
        if (string.IsNullOrEmpty(text))
          return;
        currentX += MeasureString(context, word, font).Width;
        var tabbedDist = currentX - x;
        currentX = tabWidth == 0 || tabbedDist % tabWidth == 0
          ? currentX + tabWidth
          : x + (int)Math.Ceiling(tabbedDist * 1.0 / tabWidth) * tabWidth;
      }
    }

    private bool IsTabOrSpace(char ch)
    {
      return ch == '\t' || ch == ' ';
    }

    protected int GetStartScreenX(ISchPainterContext context, string text, FontInfo font,
      THorizontalAlign align, Rectangle rect)
    {
      switch (align)
      {
        case THorizontalAlign.eHorizontalCentreAlign:
          // Equal to X + (Width − textWidth) / 2. Example: X = 0, width 10,000,000 and text width
          // 4,000,000 start at 3,000,000.
          return (rect.X * 2 + rect.Width - GetTabbedStringWidth(context, text, font)) / 2;
        case THorizontalAlign.eRightAlign:
          return rect.X + rect.Width - GetTabbedStringWidth(context, text, font);
        default:
          return rect.X;
      }
    }

    /// <summary>
    /// Draws each line at rectangle.Y after the vertical adjustment, stepping one font size lower
    /// (Y decreasing) per line. Each line is placed horizontally with GetStartScreenX and drawn
    /// with tab stops. Null text draws nothing, and empty text yields no lines.
    /// </summary>
    protected virtual void DrawMultiLineString(ISchPainterContext context, FontInfo font, Color textColor, string text,
      bool wordWrap, THorizontalAlign align, bool clipToRect, Rectangle rectangle, TVerticalAlign verticalAlign = TVerticalAlign.eVerticalAlign_Bottom)
    {
      if (text == null)
        return;

      var lines = GetLines(context, rectangle, text, font, wordWrap);

      ModifyStartingPointVertically(ref rectangle, verticalAlign, font, lines);

      // Passing true keeps monochrome metafile text black instead of white.
      var brushInfo = GetBrushInfo(context, textColor, true);

      var y = rectangle.Y + rectangle.Height;
      for (var index = 0; index < lines.Count && (!clipToRect || rectangle.Y < y); ++index)
      {
        var s = lines[index];
        var screenX = GetStartScreenX(context, s, font, align, rectangle);
        DrawStringPart(context, s, font, brushInfo, screenX, rectangle.Y);
        rectangle.Y -= (int)font.Size;
        rectangle.Height -= (int)font.Size;
      }
    }

    /// <summary>
    /// Splits only on '\n', so a '\r' stays at the end of its line. A trailing '\n' adds no empty
    /// last line. Example: "a\n\nb" gives "a", "", "b" without wrapping; with wrapping the empty
    /// line gives no entries, because GetSubstringsByWidth yields nothing for "".
    /// </summary>
    protected IReadOnlyList<string> GetLines(ISchPainterContext context, Rectangle rectangle, string text, FontInfo font, bool wordWrap)
    {
      var lines = new List<string>();
      var lastIndex = 0;
      while (lastIndex < text.Length)
      {
        var nextIndex = text.IndexOf("\n", lastIndex);
        if (nextIndex == -1)
          nextIndex = text.Length;
        var line = text.Substring(lastIndex, nextIndex - lastIndex); //Line without /n.
        if (wordWrap)
          lines.AddRange(GetSubstringsByWidth(context, line, font, rectangle.Width));
        else
          lines.Add(line);
        lastIndex = nextIndex + 1;
      }

      return lines;
    }

    protected void ModifyStartingPointVertically(ref Rectangle rectangle, TVerticalAlign verticalAlign, FontInfo font,
      IReadOnlyList<string> lines, int maxNumberOfLines = int.MaxValue)
    {
      if (verticalAlign == TVerticalAlign.eVerticalAlign_Bottom)
        return; //No changes needed as the original implementation works only with the bottom alignment.

      // Block height is one font size per line, limited to maxNumberOfLines. Example: 3 lines of a
      // 1,000,000 font give 3,000,000.
      int textVerticalSize = (int)font.Size * Math.Min(lines.Count, maxNumberOfLines);

      if (!DoesTextVerticalSizeFitLimit(textVerticalSize, rectangle))
        return;

      // Example: a rectangle 2,000,000 high with a 3,000,000 block shifts Y by +1,000,000 for top
      // alignment and by +500,000 for middle alignment.
      if (verticalAlign == TVerticalAlign.eVerticalAlign_Top)
      {
        rectangle.Y -= (rectangle.Height - textVerticalSize);
      }
      else if (verticalAlign == TVerticalAlign.eVerticalAlign_Middle)
      {
        rectangle.Y -= (rectangle.Height - textVerticalSize) / 2;
      }
    }

    protected virtual bool DoesTextVerticalSizeFitLimit(int textVerticalSize, Rectangle rectangle)
    {
      // In the base class the vertical shift is applied only when the text block is taller than
      // the rectangle; subclasses may override this test.
      return textVerticalSize > rectangle.Height;
    }

    /// <summary>
    /// Lazily cuts text into chunks that fit maxWidth, removing each chunk from the front until
    /// nothing is left. GetLines runs it when AddRange enumerates it.
    /// </summary>
    protected IEnumerable<string> GetSubstringsByWidth(ISchPainterContext context, string text, FontInfo font, int maxWidth)
    {
      while (text != "")
      {
        var substr = GetSubstringByWidth(context, text, font, maxWidth);

        if (substr == "")
        {
          substr = text[0].ToString();
          if (text.Length > 1 && IsTabOrSpace(text[1]))
          {
            substr = substr + text[0];
          }
        }

        yield return substr;
        text = text.Substring(substr.Length);
      }
    }

    protected void DrawTextFrame(ISchPainterContext context, string text, FontInfo font, Rectangle destRect,
      Color color, Color areaColor, THorizontalAlign align, bool wordWrap = false, bool clip = false, TVerticalAlign verticalAlign = TVerticalAlign.eVerticalAlign_Bottom)
    {
      // Empty or null text draws nothing. Colour-mode rules are applied here once, before the
      // brush is built downstream.
      if (string.IsNullOrEmpty(text))
        return;
      var effectiveTextColor = GetEffectiveTextColor(context, color);

      // The rectangle is normalised so the left edge is the smaller x and the top is the larger y,
      // with positive sizes, whichever corners the caller passed. The clip then runs from that top
      // down by the height.
      var destRectLeft = Math.Min(destRect.Left, destRect.Right);
      var destRectTop = Math.Max(destRect.Top, destRect.Bottom);
      var destRectWidth = destRect.Width.MathAbs();
      var destRectHeight = destRect.Height.MathAbs();

      var newRect = new Rectangle(destRectLeft, destRectTop, destRectWidth, destRectHeight);
      if (clip)
      {
        using (PushClip(context, destRectLeft, destRectTop,
                 destRectLeft + destRectWidth,
                 destRectTop - destRectHeight))
        {
          DrawMultiLineString(context, font, effectiveTextColor, text,
            wordWrap, align, clip, newRect, verticalAlign);
        }
      }
      else
      {
        DrawMultiLineString(context, font, effectiveTextColor, text,
          wordWrap, align, clip, newRect, verticalAlign);
      }
    }

    /// <summary>
    /// Hook for drawing a document's workspace; the base class draws nothing.
    /// </summary>
    public virtual void DrawWorkSpace(ISchDocument doc, ISchPainterContext context)
    {
    }

    /// <summary>
    /// Hook for the background drawn under comments; it runs before the object is drawn when
    /// comment drawing is on. The base class draws nothing.
    /// </summary>
    public virtual void DrawCommentScreenshotBackground(ISchDocument doc, ISchPainterContext context)
    {
    }

    /// <summary>
    /// Hook used for background-only drawing; the base class draws nothing.
    /// </summary>
    public virtual void DrawAreaAroundSheet(ISchDocument doc, ISchPainterContext context)
    {
    }

    public virtual void DrawError(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      // Despite its name, this holds a Color, which DrawZigZag turns into a pen.
      var brushInfo = GetErrorColorForObject(graphicalObject, context);
      Rectangle bounds = graphicalObject.NonAccessibleChildrenBounds;

      // A bounding box with zero width gets a horizontal zigzag reaching 500000 past each side,
      // 100000 below the bottom.
      if(bounds.Right == bounds.Left)
      {
        // For vertical line draw horizontal ZigZag line at the bottom of object
        DrawZigZag(context, bounds.Left - 500000, bounds.Bottom - 100000, bounds.Right + 500000, bounds.Bottom - 100000, brushInfo);
      }
      else
      {
        // For angled or horizontal line draw horizontal ZigZag line at the bottom of object
        if (Math.Abs((bounds.Top - bounds.Bottom) / (bounds.Right - bounds.Left)) < 1)
        {
          DrawZigZag(context, bounds.Left, bounds.Bottom - 100000, bounds.Right, bounds.Bottom - 100000, brushInfo);
        }
        // For angled line with angle between 45 and 89 draw vertical ZigZag line at the right of object
        else
        {
          DrawZigZag(context, bounds.Right - 100000, bounds.Bottom, bounds.Right - 100000, bounds.Top, brushInfo);
        }
      }
    }

    public virtual THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject,
      ISCHHitTester hitTester, int x, int y)
    {
      // By default the hit test is delegated entirely to the supplied hit tester.
      return hitTester.GetState_HitTestResult(graphObject.DrawObj, x, y);
    }

    /// <summary>
    /// Main override point for subclasses. InternalDraw calls it first, before hot spots, errors
    /// and junctions; the base class draws nothing.
    /// </summary>
    public virtual void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
    }

    private void FindAndDrawConnection(ISchPainterContext context, IConnectionsArray connectionsArray,
      TLocation location, int radiusMin, Dictionary<TSize, int> widths, PenInfo pen, BrushInfo brush)
    {
      var connectionAt = connectionsArray.GetConnectionAt(location);
      // Only automatic junctions are drawn: there must be a connection at the location, it must
      // not be a manual junction, and at least three objects must meet there.
      if (connectionAt == null || connectionAt.GetState_IsManualJunction() || connectionAt.GetState_ObjectsCount() < 3)
        return;
      // The radius is the larger of the configured minimum and the width table entry for the
      // connection's size. A size missing from the table throws KeyNotFoundException.
      var radius = Math.Max(radiusMin, widths[connectionAt.GetState_Size()]);
      DrawColoredCircle(context, location.X, location.Y, radius, pen, brush);
    }

    public void DrawJunctions(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      var wireConnections = context.DrawProperties.WireConnections;
      var busConnections = context.DrawProperties.BusConnections;
      // Junctions need both connection arrays. The method also returns early when neither wires
      // nor buses are displayed with at least one connection.
      if ((wireConnections == null) || (busConnections == null))
        return;

      if (!context.DrawProperties.WireDisplay || wireConnections.GetState_ConnectionsCount() == 0)
      {
        if (!context.DrawProperties.BusDisplay || busConnections.GetState_ConnectionsCount() == 0)
          return;
      }

      var hotSpotArray = context.HotSpotArrayFactory.CreateHotSpotArray();
      hotSpotArray.AddObjectHotSpots(graphicalObject.DrawObj);
      var hotSpotCount = hotSpotArray.GetState_Count();
      if (hotSpotCount == 0)
        return;
      var wireAutoJunctionsColor = context.DrawProperties.WireAutoJunctionsColor;
      var busAutoJunctionsColor = context.DrawProperties.BusAutoJunctionsColor;
      // Pens and brushes are built once outside the loop. The brushes ask for black in monochrome
      // metafiles so the dots are not filled white.
      var wirePenInfo = GetPenInfo(context, wireAutoJunctionsColor);
      var wireBrush = GetBrushInfo(context, wireAutoJunctionsColor, true);
      var busPenInfo = GetPenInfo(context, busAutoJunctionsColor);
      var busBrush = GetBrushInfo(context, busAutoJunctionsColor, true);
      // The hot spot array is indexed from 1 to Count inclusive.
      for (var index = 1; index <= hotSpotCount; ++index)
      {
        var hotSpot = hotSpotArray.GetState_HotSpot(index);
        if (context.DrawProperties.WireDisplay)
          FindAndDrawConnection(context, wireConnections, hotSpot,
            context.DrawProperties.RadiusJunctionWire,
            SchematicConstants.LineWidth, wirePenInfo, wireBrush);
        if (context.DrawProperties.BusDisplay)
          FindAndDrawConnection(context, busConnections, hotSpot,
            context.DrawProperties.RadiusJunctionBus, SchematicConstants.BusLineWidth, busPenInfo,
            busBrush);
      }
    }

    /// <summary>
    /// The base drawing ignores contained objects; drawers that have children call DrawWithChildren
    /// from an override.
    /// </summary>
    public virtual void Draw(DrawObjectInfo grafObject, ISchPainterContext context,
      bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
    {
      DrawWithoutChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
    }

    private void DrawWithoutChildren(DrawObjectInfo grafObject, ISchPainterContext context,
      bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
    {
      uint doLineColor = 0;
      uint doBackgroundColor = 0;

      // Override colours apply to everything except selected objects while selections are shown.
      // Pins get their own override colour. The values saved here are the ones
      // Export_ToScreen_Show may already have adjusted.
      if (!grafObject.Selected || !context.Settings.DisplaySelections)
      {
        if (context.Settings.OverrideColors)
        {
          doLineColor = grafObject.DrawObj.GetState_Color();
          doBackgroundColor = grafObject.DrawObj.GetState_AreaColor();

          if (grafObject.ObjectId == TObjectId.ePin)
          {
            grafObject.DrawObj.SetState_Color(ColorManager.ToDelphiColor(context.Settings.OveridePinColor));
          }
          else
          {
            grafObject.DrawObj.SetState_Color(ColorManager.ToDelphiColor(context.Settings.OverideLineColor));
          }

          grafObject.DrawObj.SetState_AreaColor(ColorManager.ToDelphiColor(context.Settings.OverideAreaColor));
        }
      }

      try
      {
        if (context.Settings.IsMultiVariantExport)
        {
          DrawGroupForVariant(grafObject, context);
        }
        else
        {
          DrawGroup(grafObject, context);
        }
      }
      finally
      {
        // Restores under the same condition that saved the colours, so the object is left as it
        // was even if drawing throws.
        if (!grafObject.Selected || !context.Settings.DisplaySelections)
        {
          if (context.Settings.OverrideColors)
          {
            grafObject.DrawObj.SetState_Color(doLineColor);
            grafObject.DrawObj.SetState_AreaColor(doBackgroundColor);
          }
        }
      }
    }

    private void DrawGroup(DrawObjectInfo grafObject, ISchPainterContext context)
    {
      var uniqueIdentifier = grafObject.GetUniqueIdentifier(context);
      // InternalDraw runs only when CreateOrFindEmptyGroup returns true, using a context cloned
      // onto the returned group so the primitives land under the object's identifier.
      if (context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueIdentifier, out var group))
      {
        InternalDraw(grafObject, context.CloneWithNewGroup(group));
      }
    }

    private void DrawGroupForVariant(DrawObjectInfo grafObject, ISchPainterContext context)
    {
      // Objects without variants are drawn in multi-variant export only when the project has no
      // variant or the variant override is set; otherwise they are skipped.
      if (!HasVariants(grafObject, context))
      {
        if (context.ProjectContext.IsNoVariant || context.Settings.OverideVariant)
        {
          DrawGroup(grafObject, context);
        }

        return;
      }

      var uniqueId = grafObject.GetUniqueIdentifier(context);

      // The variant path nests a group per current variation id under the object's root group. It
      // uses CreateOrFindGroup, so the draw always runs.
      var rootGroup = context.Graphics.CreateOrFindGroup(context.DrawGroup, uniqueId);
      var newGroup = context.Graphics.CreateOrFindGroup(rootGroup, GetCurrentVariantGroupId(context));

      InternalDraw(grafObject, context.CloneWithNewGroup(newGroup));
    }

    private void InternalDraw(DrawObjectInfo grafObject, ISchPainterContext context)
    {
      // Order matters: the body is drawn first, then hot spot crosses, then error marks, and
      // junction dots last so they end up on top.
      DoDraw(grafObject, context);

      DrawHotSpots(grafObject.DrawObj, context);

      // Error marks need an error kind, the object's own display flag, a non-optimized draw and
      // the global display setting.
      if (grafObject.DrawObj.GetState_ErrorKind() != TErrorKind.eNone && grafObject.DrawObj.GetState_DisplayError() &&
          !context.Settings.Optimized)
      {
        if (context.Settings.DisplayErrors)
        {
          DrawError(grafObject, context);
        }
      }

      DrawJunctions(grafObject, context);
    }

    public virtual void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      // By default only virtual parameters draw guide lines.
      if (graphicalObject.DrawObj is ISchVirtualParameter)
      {
        DrawVirtualParametersGuideLines(graphicalObject, context);
      }
    }

    public virtual void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
    }

    private void DrawHandleCross(ISchPainterContext context, int x, int y, BrushInfo brush)
    {
      // The cross is a geometry item bound to the group's current world transform.
      var geoItem = new HotSpotGeometryItem(brush, x, y, context.DrawGroup.WorldTransform);
      context.DrawGroup.DrawGeometryItem(geoItem);
    }

    public virtual void DrawHotSpots(IGraphicalObject graphicalObject, ISchPainterContext context)
    {
      // Hot spots are drawn only on screen and only when an owner document is known.
      if (context.Settings.IsMetaFile || graphicalObject == null)
        return;

      if (context.DrawProperties.OwnerDocument == null)
        return;

      var hotSpotArray = context.HotSpotArrayFactory.CreateHotSpotArray();
      hotSpotArray.AddObjectHotSpots(graphicalObject);
      var hotSpotCount = hotSpotArray.GetState_Count();

      if (hotSpotCount <= 0)
        return;

      var backgroundColor = context.DrawProperties.DocumentAreaColor;
      var foreColor = ColorManager.FromDelphiColor(15780518u);
      // A fixed colour is blended toward the document area colour by the filtered-objects level.
      var blendedColor = ColorManager.ModifyColor(context.Settings.FilteredObjectsBlend, foreColor, backgroundColor);
      var brushInfo = GetBrushInfo(context, blendedColor);
      // The hot spot array is indexed from 1 to Count inclusive.
      for (var index = 1; index <= hotSpotCount; ++index)
      {
        var hotSpot = hotSpotArray.GetState_HotSpot(index);
        DrawHandleCross(context, hotSpot.X, hotSpot.Y, brushInfo);
      }
    }

    public virtual void DrawSelection(DrawObjectInfo graphicalObject, ISchPainterContext context, bool allowHandles,
      bool allowGuideLines)
    {
      // Null or unselected objects, and objects with EnableDraw off, get no decorations. Guide
      // lines are drawn before handles so the handles sit on top.
      if (graphicalObject?.Selected != true)
        return;

      if (!graphicalObject.EnableDraw)
        return;

      if (allowGuideLines)
      {
        DrawGuideLines(graphicalObject, context);
      }

      if (allowHandles)
      {
        DrawGraphicalHandles(graphicalObject, context);
      }
    }

    public static Color GetDrawingColorForObject(DrawObjectInfo graphicalObject, ISchPainterContext context,
      Color originalColor, ISchDocument ownerDocOverride = null)
    {
      // Colour pipeline: the blend level wins over compilation masking, and objects not editable
      // in the current view then get the physical-view treatment. Sheets and templates are exempt
      // from that step. Without any owner document the colour is returned unchanged.
      var ownerDoc = ownerDocOverride ?? context.DrawProperties.OwnerDocument;
      if (ownerDoc == null)
        return originalColor;
      var blendLevel = GetBlendLevelForObject(graphicalObject, context);
      var backgroundColor = context.DrawProperties.DocumentAreaColor;
      var color = originalColor;
      if (blendLevel > 0)
      {
        color = ColorManager.ModifyColor(blendLevel, originalColor, backgroundColor);
      }
      else if (graphicalObject.CompilationMasked)
      {
        color = ColorManager.GetCompilationMaskedColor(backgroundColor);
      }
      var objectId = graphicalObject.ObjectId;
      if (objectId != TObjectId.eTemplate && objectId != TObjectId.eSheet &&
          !graphicalObject.IsEditableInCurrentView(context, ownerDoc))
      {
        color = GetColorForPhysicalObject(graphicalObject, context, color, backgroundColor);
      }

      return color;
    }

    protected Color GetDrawingColorForObject(DrawObjectInfo graphicalObject, ISchPainterContext context,
      uint originalColor, uint backgroundColor)
    {
      // Forwards to the overload that takes an explicit background colour, not to the one that
      // reads the document area colour.
      return GetDrawingColorForObject(graphicalObject, context, ColorManager.FromDelphiColor(originalColor),
        ColorManager.FromDelphiColor(backgroundColor));
    }

    /// <summary>
    /// Same pipeline with a caller-supplied background. It uses only the context's owner document
    /// and applies the physical-view step to every object id, sheets and templates included.
    /// </summary>
    public static Color GetDrawingColorForObject(DrawObjectInfo graphicalObject, ISchPainterContext context,
      Color originalColor, Color backgroundColor)
    {
      if (context.DrawProperties.OwnerDocument == null)
        return originalColor;
      var blendLevel = GetBlendLevelForObject(graphicalObject, context);
      var color = originalColor;
      if (blendLevel > 0)
      {
        color = ColorManager.ModifyColor(blendLevel, originalColor, backgroundColor);
      }
      else if (graphicalObject.CompilationMasked)
      {
        color = ColorManager.GetCompilationMaskedColor(backgroundColor);
      }

      if (!graphicalObject.IsEditableInCurrentView(context))
      {
        color = GetColorForPhysicalObject(graphicalObject, context, color, backgroundColor);
      }
      return color;
    }

    protected virtual Color GetErrorColorForObject(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      // The error colour is blended and grayed like other colours but never compilation-masked.
      var color = ColorManager.FromDelphiColor(graphicalObject.DrawObj.GetState_ErrorColor());
      if (context.DrawProperties.OwnerDocument != null)
      {
        var blendLevel = GetBlendLevelForObject(graphicalObject, context);
        var backgroundColor = context.DrawProperties.DocumentAreaColor;
        if (blendLevel > 0)
        {
          color = ColorManager.ModifyColor(blendLevel, color, backgroundColor);
        }

        if (!graphicalObject.IsEditableInCurrentView(context))
        {
          color = GetColorForPhysicalObject(graphicalObject, context, color, backgroundColor);
        }
      }

      return color;
    }

    protected static Color GetColorForPhysicalObject(DrawObjectInfo graphicalObject, ISchPainterContext context,
      Color originalColor, Color backgroundColor)
    {
      var retVal = originalColor;
      // Physical-view dimming is skipped when the whole document is already dimmed or masked. A
      // positive level first grays the colour and then blends it toward the background.
      if (!context.DrawProperties.DocumentIsDimmed && !context.DrawProperties.DocumentIsMasked)
      {
        var blevel = context.DrawProperties.PhysicalViewDimLevel;
        if (blevel > 0)
          retVal = ColorManager.GetStateGrayLevel(retVal);
        retVal = ColorManager.ModifyColor(blevel, retVal, backgroundColor);
      }

      return retVal;
    }

    protected static int GetBlendLevelForObject(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      // Disabled objects, and sheets or templates of a masked document, use the filtered-objects
      // level. Dimmed objects use the dim level, and anything else gets -1, which callers treat as
      // no blend.
      if (graphicalObject.Disabled)
        return context.Settings.FilteredObjectsBlend;
      if ((graphicalObject.ObjectId == TObjectId.eTemplate ||
           graphicalObject.ObjectId == TObjectId.eSheet) &&
          context.DrawProperties.DocumentIsMasked)
        // Sheet drawn above components and project variants
        return context.Settings.FilteredObjectsBlend;
      return graphicalObject.Dimmed ? context.DrawProperties.AFDimLevel : -1;
    }

    /// <summary>
    /// Moves the anchor by half or all of the text width for centre or right justification, and up
    /// by the text height for bottom justification. The rotation returned pivots on the original
    /// point. Example: width 2,000,000, height 1,000,000, Center|Bottom at (0,0) gives (−1,000,000,
    /// 1,000,000) with the pivot at (0,0).
    /// </summary>
    protected IDrawTransform ApplyTextAlignment(ISchPainterContext context, ref double x, ref double y,
      string str, FontInfo font, TextAlignment justifyFlag, TRotationBy90 orientation)
    {
      var textSize = context.Graphics.MeasureString(str, font, false);

      float offsetX = 0;
      float offsetY = 0;

      if ((justifyFlag & TextAlignment.Center) == TextAlignment.Center)
      {
        offsetX = textSize.X / 2;
      }
      else if ((justifyFlag & TextAlignment.Right) == TextAlignment.Right)
      {
        offsetX = textSize.X;
      }

      if ((justifyFlag & TextAlignment.Bottom) == TextAlignment.Bottom)
      {
        offsetY = textSize.Y;
      }

      x = x - offsetX;
      y = y + offsetY;

      return new RotateBy90Transform(new System.Windows.Point(x + offsetX, y - offsetY), orientation);
    }

    protected virtual void DrawSingleLineText(ISchPainterContext context, int x, int y, string str, FontInfo font,
      BrushInfo brush,
      TextAlignment justifyFlag, TRotationBy90 orientation = TRotationBy90.eRotate0, bool applyAlignment = true)
    {
      if (string.IsNullOrEmpty(str))
        return;

      var textBrush = brush;
      // Monochrome text is always black, whatever brush the caller passes.
      if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_Monochrome)
        textBrush = new BrushInfo(Color.Black);

      if (applyAlignment)
      {
        double finalX = x;
        double finalY = y;

        var transform = ApplyTextAlignment(context, ref finalX, ref finalY, str, font, justifyFlag, orientation);
        // The rotation is in effect only while the text is drawn, so later primitives are not
        // rotated.
        using (context.DrawGroup.PushTransform(transform))
        {
          context.DrawGroup.DrawString(str, font, textBrush, finalX, finalY);
        }
      }
      else
      {
        // Without alignment the text is drawn at (x, y) with no justification and no rotation.
        context.DrawGroup.DrawString(str, font, textBrush, x, y);
      }
    }

    protected virtual void DrawMultiLineText(ISchPainterContext context, string str, Rectangle destRect,
      FontInfo font, Color color, THorizontalAlign align,
      TextAlignment justifyFlag, TRotationBy90 orientation, bool applyTextAlignment = true)
    {
      // Whitespace-only text is skipped here, whereas DrawTextFrame skips only null or empty text.
      if (string.IsNullOrWhiteSpace(str))
        return;

      var effectiveTextColor = GetEffectiveTextColor(context, color);

      var left = destRect.X;
      var top = destRect.Y;
      var width = destRect.Width.MathAbs();
      var height = destRect.Height.MathAbs();
      var newRect = new Rectangle(left, top, width, height);
      if (applyTextAlignment)
      {
        double finalX = left;
        double finalY = top;

        // Alignment and the rotation pivot are measured on the whole multi-line string, not line
        // by line.
        var transform = ApplyTextAlignment(context, ref finalX, ref finalY, str, font, justifyFlag, orientation);
        using (context.DrawGroup.PushTransform(transform))
        {
          DrawMultiLineString(context, font, effectiveTextColor, str,
            wordWrap: false, align, clipToRect: false, newRect, verticalAlign: TVerticalAlign.eVerticalAlign_Bottom); //Text is never clipped by us.
        }
      }
      else
      {
        DrawMultiLineString(context, font, effectiveTextColor, str,
          wordWrap: false, align, clipToRect: false, newRect, verticalAlign: TVerticalAlign.eVerticalAlign_Bottom); //Text is never clipped by us.
      }
    }

    protected void DrawColoredCircle(ISchPainterContext context, int x, int y, int radius,
      PenInfo pen, BrushInfo brush)
    {
      // Filled first and then outlined so the border stays visible.
      context.DrawGroup.FillEllipse(brush, x, y, radius * 2d, radius * 2d);
      context.DrawGroup.DrawEllipse(pen, x, y, radius * 2d, radius * 2d);
    }

    /// <summary>
    /// Draws an error zigzag with 100000 steps between points that share a y (horizontal) or an x
    /// (vertical); any other pair draws nothing. Points alternate between the base line and one
    /// step off it. Example: x1 = 0 and x2 = 1,000,000 give 11 points at x = 0…1,000,000, at y1 +
    /// 100000, y1, y1 + 100000, and so on.
    /// </summary>
    protected void DrawZigZag(ISchPainterContext context, int x1, int y1, int x2, int y2, Color color)
    {
      int dist = 100000;
      var pen = GetPenInfo(context, color);
      int xZigZagStart = x1;
      int yZigZagStart = y1;
      int xZigZagEnd = x2;
      int yZigZagEnd = y2;

      if (y1 == y2)
      {
        int sign = x1 < x2 ? 1 : -1;
        int sign2 = 1;

        int x = xZigZagStart - sign * dist;
        int y = yZigZagStart;

        // The count starts one step before x1, so the first point lands exactly on x1.
        var lines = new Point[Utils.MathAbs(x - xZigZagEnd) / dist];
        for (int index = 0; index < lines.Length; ++index)
        {
          x += sign * dist;
          y += sign2 * dist;
          lines[index] = new Point(x, y);
          sign2 = -sign2;
        }
        context.DrawGroup.DrawLines(pen, lines.ToWindowsPoint());
      }
      else if (x1 == x2)
      {
        int sign = y1 < y2 ? 1 : -1;
        int sign2 = 1;

        int x = xZigZagStart;
        int y = yZigZagStart - sign * dist;

        var lines = new Point[Utils.MathAbs(y - yZigZagEnd) / dist];
        for (int index = 0; index < lines.Length; ++index)
        {
          x += sign2 * dist;
          y += sign * dist;
          lines[index] = new Point(x, y);
          sign2 = -sign2;
        }
        context.DrawGroup.DrawLines(pen, lines.ToWindowsPoint());
      }
    }

    protected BrushInfo GetGraphicalHandleBrush(ISchPainterContext context, DrawObjectInfo obj, SelectionState selectionState)
    {
      switch (selectionState)
      {
        case SelectionState.FirstSelected:
          return GetBrushInfo(context, ColorManager.FromDelphiColor(context.Preferences.Get_ResizeColor()));
        case SelectionState.MultiSelected:
          return GetBrushInfo(context, ColorManager.FromDelphiColor(context.Preferences.Get_MultiSelectionColor()));
        case SelectionState.VerticesSelected:
          return GetBrushInfo(context, ColorManager.ActiveSelectionHandle);
        case SelectionState.ReadOnlySelected:
          return GetBrushInfo(context, ColorManager.FromDelphiColor(context.Preferences.Get_ReadOnlySelectionColor()));
        default:
          //Seems that we need to use transparent color. But we don't support the transparent color now.
          //Therefore, we handcraft the color.
          return GetBrushInfo(context, context.DrawProperties.DocumentAreaColor);
      }
    }

    protected BrushInfo GetGraphicalHandleBrush(ISchPainterContext context, DrawObjectInfo obj)
    {
      return GetGraphicalHandleBrush(context, obj, GetSelectionState(context, obj));
    }

    protected PenInfo GetGraphicalHandlePen(ISchPainterContext context)
    {
      return GetPenInfo(context, ColorManager.HandleBorder);
    }

    /// <summary>
    /// Read-only objects report ReadOnlySelected even when they are not selected. Without a
    /// first-selected object nothing counts as selected, and FirstSelected is decided by reference
    /// equality with DrawObj.
    /// </summary>
    protected virtual SelectionState GetSelectionState(ISchPainterContext context, DrawObjectInfo obj)
    {
      if (obj.IsReadOnly)
      {
        return SelectionState.ReadOnlySelected;
      }
      if (!obj.Selected || context.DrawProperties.FirstSelectedObj == null)
      {
        return SelectionState.None;
      }

      if (obj.DrawObj == context.DrawProperties.FirstSelectedObj)
      {
        return SelectionState.FirstSelected;
      }
      return SelectionState.MultiSelected;
    }

    protected void DrawGraphicalHandle(ISchPainterContext context, Point point, BrushInfo brush,
      PenInfo pen)
    {
      var x = point.X;
      var y = point.Y;
      int width = 8;
      int height = 8;

      // An 8×8 square centred on the point, filled first and then outlined.
      FillFixedRectangle(context, brush, x, y, width, height);
      DrawFixedRectangle(context, pen, x, y, width, height);
    }

    /// <summary>
    /// The base class reports no variants, so DrawGroupForVariant takes its no-variant path.
    /// </summary>
    protected virtual bool HasVariants(DrawObjectInfo graphicalObject, ISchPainterContext context)
    {
      return false;
    }

    protected string GetCurrentVariantGroupId(ISchPainterContext context, string uniqueId = null)
    {
      // The default variation for uniqueId is used only when a uniqueId is given and the project
      // has no variant. Every other case, including the call from DrawGroupForVariant without a
      // uniqueId, uses the current variation id.
      if (string.IsNullOrEmpty(uniqueId) || !context.ProjectContext.IsNoVariant)
      {
        return "variant=true;id=" + context.ProjectContext.CurrentVariationId;
      }

      return "variant=true;id=" + context.ProjectContext.GetDefaultVariations(uniqueId);
    }

    protected void DrawWithChildren(DrawObjectInfo graphObject, ISchPainterContext context, bool allowHandles,
      bool allowGuideLines, bool ignoreEnableDraw)
    {
      string uniqueIdentifier = graphObject.GetUniqueIdentifier(context);
      IGeometryGroupContext group;
      // With variants the object's group is reused through CreateOrFindGroup. Otherwise drawing
      // stops when CreateOrFindEmptyGroup returns false, which also skips the children.
      if (NeedDrawObjectVariants(graphObject, context))
      {
        group = context.Graphics.CreateOrFindGroup(context.DrawGroup, uniqueIdentifier);
      }
      else if (!context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, uniqueIdentifier, out group))
      {
        return;
      }

      ISchPainterContext groupContext = context.CloneWithNewGroup(group);
      DrawWithoutChildren(graphObject, groupContext, allowHandles, allowGuideLines, ignoreEnableDraw);
      if (!NeedDrawObjects(graphObject))
        return;
      var container = graphObject.DrawObj as ISch_BasicContainer;
      if (container == null)
        return;
      // First-level spatial children go through Export_ToScreen_Show with the group context, so
      // they nest inside this object's group and each gets its own colour treatment. Their
      // DrawObjectInfo is built from the outer context.
      IterateContainer(container, x =>
          Export_ToScreen_Show(groupContext, DrawObjectInfo.GetObjectInfo(context, x as IGraphicalObject),
        allowHandles, allowGuideLines, ignoreEnableDraw, backgroundOnly: false), SchematicConstants.SpatialObjectsSet, TIterationDepth.eIterateFirstLevel);
    }

    protected Point GetJustifiedLocation(ISchPainterContext context, Rectangle boundingRect, TRotationBy90 orientation)
    {
      int locationX = boundingRect.Left;
      int locationY = boundingRect.Top;

      // With rotated strings the anchor corner turns with the orientation: top-left at 0°,
      // top-right at 90°, bottom-right at 180°, and bottom-left for any other value.
      if (context.DrawProperties.DisplayStringsAsRotated)
      {
        if (orientation == TRotationBy90.eRotate0)
        {
          locationX = boundingRect.Left;
          locationY = boundingRect.Top;
        }
        else if (orientation == TRotationBy90.eRotate90)
        {
          locationX = boundingRect.Right;
          locationY = boundingRect.Top;
        }
        else if (orientation == TRotationBy90.eRotate180)
        {
          locationX = boundingRect.Right;
          locationY = boundingRect.Bottom;
        }
        else
        {
          locationX = boundingRect.Left;
          locationY = boundingRect.Bottom;
        }
      }
      else
      {
        // Without rotated strings, 0° and 180° anchor top-left and 90° and 270° anchor top-right.
        // Any other value keeps the top-left default.
        if (orientation == TRotationBy90.eRotate0 || orientation == TRotationBy90.eRotate180)
        {
          locationX = boundingRect.Left;
          locationY = boundingRect.Top;
        }
        else if (orientation == TRotationBy90.eRotate90 || orientation == TRotationBy90.eRotate270)
        {
          locationX = boundingRect.Right;
          locationY = boundingRect.Top;
        }
      }

      return new Point(locationX, locationY);
    }
  }
}

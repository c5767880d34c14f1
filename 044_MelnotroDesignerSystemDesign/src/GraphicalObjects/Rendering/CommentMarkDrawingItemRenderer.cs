/*
 * Draws a comment mark on the screen canvas and the helpers shown while the comment is placed or
 * active. Sizes are divided by the zoom level, so text, borders and dots keep one on-screen size
 * at any zoom. MeasureMark sets the geometry of the label-and-tail mark, and both GetBounds and
 * DrawMark use it. InternalRender picks what to draw from the mark's IsBeingCreated, Active and
 * Area state. Property changes on the comment and content scale changes go through
 * OnGeometryChanged, which clears the cached bounds and moves the control location to the text
 * position.
 */
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

#nullable disable
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
  internal class CommentMarkDrawingItemRenderer : DrawingItemRendererBase
  {
    private readonly ITextCachingService textCachingService;
    /// <summary>
    /// Bounds of the mark in canvas units; built lazily by GetBounds and reset to null by
    /// UpdateControlLocation on each geometry change.
    /// </summary>
    private Rect? cachedBounds;
    /// <summary>
    /// Transparent fill and line, so a shape draws only its outline (NoFill) or only its fill
    /// (NoLine).
    /// </summary>
    private static readonly Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle NoFill = new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle()
    {
      Color = System.Windows.Media.Colors.Transparent
    };
    private static readonly LineStyle NoLine = new LineStyle()
    {
      Color = System.Windows.Media.Colors.Transparent
    };

    public CommentMarkDrawingItemRenderer(
      CommentMarkDocumentItem commentMark,
      IDrawingPageRenderer pageRenderer)
      : base((DrawingDocumentItem) commentMark, pageRenderer)
    {
      // CommentMark must be assigned before OnGeometryChanged runs, because UpdateControlLocation
      // reads CommentMark.TextPosition.
      this.textCachingService = CompositionService.TryResolve<ITextCachingService>();
      this.CommentMark = commentMark;
      this.OnGeometryChanged(true);
      if (this.CommentMark != null)
        this.CommentMark.PropertyChanged += new PropertyChangedEventHandler(this.CommentPropertyChanged);
      ((INavigable) this.UI).OnContentScaleChanged += new System.Action<INavigable, double>(this.OnScaleChanged);
    }

    protected override void Dispose(bool disposing)
    {
      // The handlers removed here match the ones added in the constructor, since delegate removal
      // compares target and method; without this the comment and the UI would keep the renderer
      // alive.
      base.Dispose(disposing);
      if (!disposing)
        return;
      if (this.CommentMark != null)
        this.CommentMark.PropertyChanged -= new PropertyChangedEventHandler(this.CommentPropertyChanged);
      ((INavigable) this.UI).OnContentScaleChanged -= new System.Action<INavigable, double>(this.OnScaleChanged);
    }

    public override DrawingDocumentItem DrawingItem => (DrawingDocumentItem) this.CommentMark;

    public CommentMarkDocumentItem CommentMark { get; private set; }

    public override void OnGeometryChanged(bool invalidate)
    {
      this.UpdateControlLocation();
      base.OnGeometryChanged(invalidate);
    }

    public override ControlPointData[] ControlPoints => new ControlPointData[0];

    public override void ApplyControlPointLocations(ControlPointData[] points)
    {
    }

    public override SelectionIndicatorPrimitive[] SelectionIndicators => new SelectionIndicatorPrimitive[0];

    /// <summary>
    /// The bounds run from the body top down to the tail tip at position.Y, so the tail's height is
    /// included; the width is the body width.
    /// </summary>
    public override Rect GetBounds()
    {
      if (!this.cachedBounds.HasValue)
      {
        Point position;
        Rect bodyRect;
        IFormattedText formattedText;
        Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle scaledFont;
        double tailLength;
        this.MeasureMark(out position, out bodyRect, out formattedText, out scaledFont, out tailLength);
        this.cachedBounds = new Rect?(new Rect(bodyRect.Left, bodyRect.Top, bodyRect.Size.Width, position.Y - bodyRect.Top));
      }
      return this.cachedBounds.Value;
    }

    /// <summary>
    /// Worked example: text 30x12 gives padding 6x4, a body of 36x16 and a tail of 16/3≈5.33. The
    /// body is moved up by its height plus the tail, so its bottom sits 5.33 above the canvas
    /// position of TextPosition, where the tail tip is.
    /// </summary>
    public void MeasureMark(
      out Point position,
      out Rect bodyRect,
      out IFormattedText formattedText,
      out Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle scaledFont,
      out double tailLength)
    {
      UI.Graphics.Font.FontStyle clone = RenderingDefaults.Comment.MarkFont.Clone();
      // Dividing by zoom cancels the page magnification: size 12 at zoom 2 becomes 6 page units,
      // which is still 12 on screen.
      clone.Size = RenderingDefaults.Comment.MarkFont.Size / this.PageRenderer.ParentDocumentControl.ZoomLevel;
      scaledFont = clone;
      formattedText = this.textCachingService.GetFormattedText(this.CommentMark.Text, scaledFont, new Color(), Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left);
      Size padding = new Size(formattedText.Height / 2.0, formattedText.Height / 3.0);
      Size bodySize = new Size(formattedText.Width + padding.Width, formattedText.Height + padding.Height);
      tailLength = bodySize.Height / 3.0;
      Point textPosition = this.CommentMark.TextPosition;
      position = this.PageRenderer.PointOnPageToCanvas(textPosition);
      bodyRect = new Rect(position, bodySize);
      bodyRect.Offset(0.0, -bodyRect.Height - tailLength);
    }

    protected override void InternalRender(DrawingContextWrapper context)
    {
      // Comment marks are shown only on screen; other targets, such as output that is not to the
      // screen, draw nothing.
      if (!context.IsScreen)
        return;
      Rect? area;
      // Frame, callout, freehand strokes and highlights of the commented item appear only while
      // the comment is being created or is active.
      if (this.CommentMark.IsBeingCreated || this.CommentMark.Active)
      {
        area = this.CommentMark.Area;
        if (area.HasValue && !area.GetValueOrDefault().IsEmpty)
        {
          area = this.CommentMark.Area;
          // With a 1e-8 tolerance, HasDistance between the corners separates an area with real
          // extent, which gets a frame, from an area that is only a point.
          if (area.Value.TopLeft.HasDistance(area.Value.BottomRight, 1E-08))
          {
            area = this.CommentMark.Area;
            double inflation = 0.0;
            this.DrawFrame(context, area.Value, inflation);
          }
          else
          {
            Point textPosition = this.CommentMark.TextPosition;
            area = this.CommentMark.Area;
            // A point-like area gets a dot only when it is apart from the text position, so the
            // dot does not sit under the mark.
            if (textPosition.HasDistance(area.Value.TopLeft, 1E-08))
            {
              area = this.CommentMark.Area;
              Point topLeft = area.Value.TopLeft;
              this.DrawSpotDot(context, topLeft);
            }
          }
          Point commentMarkPosition = this.CommentMark.TextPosition;
          area = this.CommentMark.Area;
          Rect commentArea = area.Value;
          this.DrawCallOut(context, commentMarkPosition, commentArea);
        }
        if (this.CommentMark.FreehandDrawing != null)
          this.DrawFreehandLines(context, this.CommentMark.FreehandDrawing);
        DrawingDocumentItem commentedItem = this.CommentMark.CommentedItem;
        if (commentedItem != null)
        {
          // Flatten yields the children of a container as well, so each nested item gets its own
          // highlight; items whose renderer is not ICommentedItemRenderer are skipped.
          foreach (DrawingDocumentItem drawingItem in this.Flatten(commentedItem))
            (this.PageRenderer.GetItemRenderer(drawingItem) as ICommentedItemRenderer)?.RenderHighlight(context);
        }
      }
      // While the comment is being created, the mark itself is not drawn. With no area yet, only a
      // placing dot at the text position shows.
      if (this.CommentMark.IsBeingCreated)
      {
        area = this.CommentMark.Area;
        if (!area.HasValue || area.GetValueOrDefault().IsEmpty)
        {
          Point textPosition = this.CommentMark.TextPosition;
          this.DrawSpotDot(context, textPosition);
          return;
        }
      }
      else
        this.DrawMark(context);
    }

    private void DrawMark(DrawingContextWrapper context)
    {
      Point position;
      Rect bodyRect;
      IFormattedText formattedText;
      Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle scaledFont;
      double tailLength;
      this.MeasureMark(out position, out bodyRect, out formattedText, out scaledFont, out tailLength);
      double tailBaseWidth = tailLength / 2.0;
      // Active takes precedence over Resolved when choosing the text color.
      Color textColor = this.CommentMark.Active ? RenderingDefaults.Comment.ActiveTextColor : (this.CommentMark.Resolved ? RenderingDefaults.Comment.ResolvedTextColor : RenderingDefaults.Comment.RegularTextColor);
      Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle fillStyle = this.CommentMark.Active ? RenderingDefaults.Comment.MarkActiveFill : RenderingDefaults.Comment.MarkRegularFill;
      LineStyle clone = RenderingDefaults.Comment.MarkBorderLine.Clone();
      clone.Thickness = RenderingDefaults.Comment.MarkBorderLine.Thickness / this.PageRenderer.ParentDocumentControl.ZoomLevel;
      LineStyle lineStyle = clone;
      // The corner radius equals half the tail length, so it scales with the body.
      context.DrawRoundedRectangle(bodyRect, new Size(tailBaseWidth, tailBaseWidth), lineStyle, fillStyle);
      // p2 lies straight above the tip, tailBaseWidth inside the body bottom; p3 lies on the body
      // bottom, tailLength to the right. The tail therefore overlaps the body and joins it with no
      // gap.
      Point p2 = new Point(position.X, position.Y - tailLength - tailBaseWidth);
      Point p3 = new Point(position.X + tailLength, position.Y - tailLength);
      // The triangle is filled with no outline, and only its two outer sides are stroked, so no
      // border line crosses where the tail meets the body.
      this.CreateTriangle(context, position, p2, p3).Draw((LineStyle) null, new Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle()
      {
        Color = fillStyle.Color
      });
      context.DrawLine(position, p2, lineStyle);
      context.DrawLine(position, p3, lineStyle);
      // The text is centered in the body; with the example above, x = left + (36-30)/2 = left + 3.
      double x = bodyRect.Left + (bodyRect.Width - formattedText.Width) / 2.0;
      double y = bodyRect.Top + (bodyRect.Height - formattedText.Height) / 2.0;
      context.DrawText(this.CommentMark.Text, new Point(x, y), scaledFont, textColor, Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left, Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Top);
    }

    private StreamGeometryWrapper CreateTriangle(
      DrawingContextWrapper context,
      Point p1,
      Point p2,
      Point p3)
    {
      StreamGeometryWrapper streamGeometryWrapper = StreamGeometryWrapper.Create(context.RenderingContext, this.CompositionService);
      streamGeometryWrapper.BeginFigure(p1, true, true);
      streamGeometryWrapper.LineTo(p2, true, true);
      streamGeometryWrapper.LineTo(p3, true, true);
      return streamGeometryWrapper;
    }

    private void DrawSpotDot(DrawingContextWrapper context, Point drawingPosition)
    {
      // Example: a pointer size of 8 at zoom 2 gives a dot 4 units across with corner radius 2, so
      // the rounded rectangle is a circle centered on the point.
      double dotSize = RenderingDefaults.Comment.PlacingPointerSize / this.PageRenderer.ParentDocumentControl.ZoomLevel;
      Size cornerRadius = new Size(dotSize / 2.0, dotSize / 2.0);
      Point p = this.PageRenderer.PointOnPageToCanvas(drawingPosition);
      Rect rectangle = new Rect(p.X - cornerRadius.Width, p.Y - cornerRadius.Height, cornerRadius.Width * 2.0, cornerRadius.Height * 2.0);
      context.DrawRoundedRectangle(rectangle, cornerRadius, NoLine, RenderingDefaults.Comment.PlacingDotFill);
    }

    private void DrawFrame(
      DrawingContextWrapper context,
      Rect drawingRect,
      double inflation = 0.0)
    {
      if (drawingRect.IsEmpty)
        return;
      LineStyle lineStyle = this.BackScaleLine(RenderingDefaults.Comment.AreaFrameLine);
      // inflation is given in screen units and turned into page units so the gap stays constant on
      // screen.
      double pageInflation = inflation / this.PageRenderer.ParentDocumentControl.ZoomLevel;
      Size cornerRadius = new Size(lineStyle.Thickness / 2.0, lineStyle.Thickness / 2.0);
      Rect rectangle = this.PageRenderer.RectOnPageToCanvas(drawingRect);
      rectangle.Inflate(pageInflation, pageInflation);
      context.DrawRoundedRectangle(rectangle, cornerRadius, lineStyle, NoFill);
    }

    private void DrawCallOut(
      DrawingContextWrapper context,
      Point commentMarkPosition,
      Rect commentArea)
    {
      // The callout runs from the mark to the area corner nearest to it and is skipped when that
      // corner coincides with the mark.
      Point point = GeometryUtils.ClosestVertex(commentMarkPosition, commentArea);
      if (!point.HasDistance(commentMarkPosition, 1E-08))
        return;
      LineStyle lineStyle = this.BackScaleLine(RenderingDefaults.Comment.CallOutLine);
      context.DrawLine(this.PageRenderer.PointOnPageToCanvas(commentMarkPosition), this.PageRenderer.PointOnPageToCanvas(point), lineStyle);
    }

    private void DrawFreehandLines(
      DrawingContextWrapper context,
      CommentFreehandDrawing freehandDrawing)
    {
      foreach (IEnumerable<Point> line in freehandDrawing.Lines)
      {
        // The stroke still being drawn is found by reference equality with ActiveLine and gets its
        // own style.
        LineStyle lineStyle = line == freehandDrawing.ActiveLine ? this.BackScaleLine(RenderingDefaults.Comment.FreehandStillDrawingLine) : this.BackScaleLine(RenderingDefaults.Comment.FreehandLine);
        Point? previousPoint = new Point?();
        // Each point is joined to the one before it, so a line with fewer than two points draws
        // nothing.
        foreach (Point point in line)
        {
          if (previousPoint.HasValue)
          {
            context.DrawLine(this.PageRenderer.PointOnPageToCanvas(previousPoint.Value), this.PageRenderer.PointOnPageToCanvas(point), lineStyle);
          }
          previousPoint = new Point?(point);
        }
      }
    }

    private LineStyle BackScaleLine(LineStyle lineStyle)
    {
      // Passes 1/zoom as the scale to the LineStyle copy constructor; at zoom 4 the factor is
      // 0.25.
      return new LineStyle(lineStyle, 1.0 / this.PageRenderer.ParentDocumentControl.ZoomLevel);
    }

    private void UpdateControlLocation()
    {
      this.cachedBounds = new Rect?();
      this.ControlLocation = this.CommentMark.TextPosition;
    }

    private void CommentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      this.OnGeometryChanged(true);
    }

    /// <summary>
    /// A zoom change alters every measured size, so the geometry is refreshed just as for a
    /// property change.
    /// </summary>
    private void OnScaleChanged(INavigable arg1, double arg2) => this.OnGeometryChanged(true);

    /// <summary>
    /// Recursive post-order walk: the children of a container, and all of their descendants, are
    /// yielded before the container itself.
    /// </summary>
    private IEnumerable<DrawingDocumentItem> Flatten(DrawingDocumentItem item)
    {
      if (item is ItemsHostDrawingDocumentItem documentItemHost)
      {
        foreach (DrawingDocumentItem child in documentItemHost.Children)
        {
          foreach (DrawingDocumentItem drawingDocumentItem in this.Flatten(child))
            yield return drawingDocumentItem;
        }
      }
      yield return item;
    }
  }
}

/*
 * Draws dashed alignment guide lines for the current Point when it lies within snapping distance
 * of page primitives. Setting Point redraws only when the value actually changes. OnRender asks
 * the alignment service whether the point is in a snapping zone and shifts it by the returned
 * offset. It then fetches the alignment lines for the shifted point and draws each with a
 * zoom-scaled pen, after converting page coordinates to canvas coordinates.
 */
#nullable enable

using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering;

internal class PointSnappingControl : FrameworkElement
{
  [Import] private IGraphicResourcesService graphicResourcesService = default!;
  [Import] private IPrimitiveAlignmentService primitiveAlignmentService = default!;

  public PointSnappingControl(DocumentPageControl pageControl)
    : base()
  {
    PageControl = pageControl;
  }

  public DocumentPageControl PageControl { get; set; }

  private Point point;

  public Point Point
  {
    get => point;
    set
    {
      // Skipping equal values avoids redundant InvalidateVisual calls while the point stays still.
      if (point == value)
      {
        return;
      }

      point = value;
      InvalidateVisual();
    }
  }

  /// <summary>
  /// Optional filter passed as is to IsPointInSnappingZone; null is forwarded unchanged.
  /// </summary>
  public Func<DrawingDocumentItem, bool>? CheckPrimitiveFunction { get; set; }

  protected override void OnRender(DrawingContext drawingContext)
  {
    // Any exception, including one from an unset import, ends this render silently with nothing
    // drawn.
    try
    {
      // Outside the snapping zone nothing is drawn, and any guides from the previous render
      // disappear.
      if (!primitiveAlignmentService.IsPointInSnappingZone(point, primitiveAlignmentService.GetSnappingDistance(), PageControl.Page, CheckPrimitiveFunction,
            out var offset))
      {
        return;
      }

      // The offset from the zone test is subtracted, so the lines are found for the adjusted point
      // rather than the raw one.
      var alignmentLines = primitiveAlignmentService.GetActualAlignmentLinesForPointOnPageForDrawing(point - offset, PageControl.Page);

      if (alignmentLines != null)
      {
        var zoom = PageControl.ParentDocumentControl.ZoomLevel;
        // Thickness divides by zoom and the dash value multiplies by it. At zoom 2, thickness is
        // 0.25 and each dash and gap value is 6.
        var dashLength = 3 * PageControl.ParentDocumentControl.ZoomLevel;

        foreach (var line in alignmentLines)
        {
          var lineStyle = new LineStyle
          {
            Color = line.AlignmentType == AlignmentType.Horizontal ?
              System.Windows.Media.Colors.MediumBlue :
              System.Windows.Media.Colors.Green,
            Thickness = 0.5 / zoom,
            DashPattern = new double[] { dashLength, dashLength },
          };

          // This uses the raw WPF context rather than a wrapper, so both endpoints are converted
          // from page to canvas coordinates here.
          drawingContext.DrawLine(graphicResourcesService.GetPen(lineStyle), PageControl.PointOnPageToCanvas(line.StartPoint), PageControl.PointOnPageToCanvas(line.EndPoint));
        }
      }
    }
    catch (Exception)
    { }
  }
}

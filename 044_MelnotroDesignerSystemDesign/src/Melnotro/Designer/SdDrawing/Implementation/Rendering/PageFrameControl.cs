/*
 * Draws the page frame: a rectangle inset from the sheet edges by the sheet margins, in the
 * document's border colour. One private Render(DrawingContextWrapper) serves WPF display, PDF
 * export through XGraphics, and geometry output. Each entry point wraps its target with
 * DrawingContextWrapper.Create using the stored composition service. Only OnRender swallows
 * exceptions; RenderToPdf and RenderToGeometry let them reach the caller.
 */
#nullable enable

using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;
using System;
using System.Windows;
using System.Windows.Media;
using Melnotro.GeometryMaker;
using PdfSharp.Drawing;
using RenderingContext = Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering;

internal class PageFrameControl : FrameworkElement
{
  private const double BaseThickness = 1.1;

  private readonly IComponentCompositionService componentCompositionService;

  public PageFrameControl(IComponentCompositionService componentCompositionService, DocumentPageControl pageControl)
    : base()
  {
    PageControl = pageControl;

    this.componentCompositionService = componentCompositionService;
    // Composes this instance once with the supplied service. The same service is kept for creating
    // wrappers in every render path.
    componentCompositionService.SatisfyImportsOnce(this);

    // The frame ignores mouse input, so clicks pass through to elements beneath it.
    IsHitTestVisible = false;
  }

  public DocumentPageControl PageControl { get; private set; }

  private DrawingDocumentPage Page => PageControl.Page;

  private void UpdateControlSize()
  {
    // The sheet size is used so the frame can be drawn across the whole page area.
    Width = Page.SheetProperties.Size.Width;
    Height = Page.SheetProperties.Size.Height;
  }

  protected override void OnRender(DrawingContext drawingContext)
  {
    try
    {
      UpdateControlSize();
      // The argument is a raw DrawingContext, so this calls the public Render(DrawingContext)
      // overload, which wraps it.
      Render(drawingContext);
    }
    catch (Exception)
    { }
  }

  private void Render(DrawingContextWrapper context)
  {
    // For example, width 210 with left margin 10 and right margin 5 gives x = 10 and width 195.
    // Margins larger than the sheet give a negative size, which throws from Size.
    context.DrawRectangle(
      new Rect(
        new Point(Page.SheetProperties.Margin.Left, Page.SheetProperties.Margin.Top),
        new Size(
          Page.SheetProperties.Size.Width - Page.SheetProperties.Margin.Left - Page.SheetProperties.Margin.Right,
          Page.SheetProperties.Size.Height - Page.SheetProperties.Margin.Top - Page.SheetProperties.Margin.Bottom)),

      new LineStyle
      {
        Color = Page.Document.DocumentOptions.BorderColor,
        Thickness = 0.6,
      },
      RenderingDefaults.TransparentFill
    );
  }

  public void RenderToPdf(XGraphics context)
  {
    // No try/catch here, so drawing errors during PDF export propagate to the caller.
    Render(DrawingContextWrapper.Create(new RenderingContext { PdfDrawingContext = context }, componentCompositionService));
  }

  public void RenderToGeometry(IGeometryGroupContext context)
  {
    Render(DrawingContextWrapper.Create(new RenderingContext { GeometryContext = context }, componentCompositionService));
  }

  public void Render(DrawingContext drawingContext)
  {
    Render(DrawingContextWrapper.Create(new RenderingContext { WpfDrawingContext = drawingContext }, componentCompositionService));
  }
}

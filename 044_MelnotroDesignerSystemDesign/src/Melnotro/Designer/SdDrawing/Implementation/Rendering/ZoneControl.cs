/*
 * Draws the zone reference grid in a page's margins: tick marks between zones on all four edges
 * and a label for each zone, with letters on one axis and numbers on the other. Render reads zone
 * counts and options and seeds the two label counters through GetPageInitialLetterIndex and
 * GetPageInitialNumericIndex, continuing from earlier pages when that option is set. GetNextSymbol
 * then steps the counters up or down according to the zone origin, and CenterFitTextToBounds
 * searches for a font size that fits each margin cell. WPF display, PDF export and geometry output
 * all share the private Render; only OnRender swallows exceptions.
 */
#nullable enable

using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;
using PdfSharp.Drawing;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.GeometryMaker;
using RenderingContext = Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Math = System.Math;

internal class ZoneControl : FrameworkElement
{
  [Import] private IGraphicResourcesService graphicResourcesService = default!;
  [Import] private ITextCachingService textCachingService = default!;
  [Import] private IComponentCompositionService componentCompositionService = default!;

  public ZoneControl(DocumentPageControl pageControl)
    : base()
  {
    PageControl = pageControl;
  }

  public DocumentPageControl PageControl { get; set; }

  protected override void OnRender(DrawingContext drawingContext)
  {
    try
    {
      // Exceptions here, including an unsupported zone origin, are swallowed; the PDF and geometry
      // paths let them propagate.
      Render(DrawingContextWrapper.Create(new RenderingContext { WpfDrawingContext = drawingContext }, componentCompositionService));
    }
    catch (Exception)
    { }
  }

  /// <summary>
  /// Gives the numeric counter's starting value for this page. It is 0 unless zones iterate across
  /// sheets and numbers run along columns.
  /// </summary>
  private int GetPageInitialNumericIndex(DrawingDocumentPage page, ZoneOrigin zoneOrigin, ZoneLetterPosition zoneLetterPosition, bool iterateAcrossSheets)
  {
    if (!iterateAcrossSheets)
    {
      return 0;
    }

    if (zoneLetterPosition == ZoneLetterPosition.Columns)
    {
      return 0;
    }

    var pageCount = page.Document.Pages.Count;
    // If the page is not found, IndexOf returns -1, the loop does not run, and the start is 0.
    var thisPageIndex = page.Document.Pages.IndexOf(page);

    var totalNumbers = 0;

    // Adds up the column counts of every earlier page. Two earlier pages with 4 and 6 columns give
    // 10, so this page's first column is numbered 11.
    for (var i = 0; i < thisPageIndex; i++)
    {
      totalNumbers += page.Document.Pages[i].SheetProperties.HorizontalZoneCount;
    }

    return totalNumbers;
  }

  /// <summary>
  /// Gives the letter counter's starting value. It is nonzero only when zones iterate across sheets
  /// and letters run along columns; it sums the column counts of earlier pages in the same way.
  /// </summary>
  private int GetPageInitialLetterIndex(DrawingDocumentPage page, ZoneOrigin zoneOrigin, ZoneLetterPosition zoneLetterPosition, bool iterateAcrossSheets)
  {
    if (!iterateAcrossSheets)
    {
      return 0;
    }

    if (zoneLetterPosition == ZoneLetterPosition.Rows)
    {
      return 0;
    }

    var pageCount = page.Document.Pages.Count;
    var thisPageIndex = page.Document.Pages.IndexOf(page);

    var totalNumbers = 0;

    for (var i = 0; i < thisPageIndex; i++)
    {
      totalNumbers += page.Document.Pages[i].SheetProperties.HorizontalZoneCount;
    }

    return totalNumbers;
  }

  private void Render(DrawingContextWrapper context)
  {
    // With zones hidden, nothing is drawn on any target.
    if (!PageControl.Page.SheetProperties.ShowZones)
    {
      return;
    }

    // These two factors are passed as the minimum and maximum font sizes, 0.5 and 14, to
    // CenterFitTextToBounds.
    const double offsetToMarginFactor = 0.5;
    const double offsetToTickFactor = 14;

    var rows = PageControl.Page.SheetProperties.VerticalZoneCount;
    var columns = PageControl.Page.SheetProperties.HorizontalZoneCount;
    var zoneOrigin = PageControl.Page.Document.DocumentOptions.ZoneOrigin;
    var zoneLetterPosition = PageControl.Page.Document.DocumentOptions.ZoneLetterPosition;
    var iterateZonesAcrossSheets = PageControl.Page.Document.DocumentOptions.IterateZonesAcrossSheets;

    var pen = graphicResourcesService.GetPen(RenderingDefaults.PageBorderLineStyle);

    var lineStyle = new LineStyle
    {
      Color = PageControl.Page.Document.DocumentOptions.BorderColor,
      Thickness = 0.6,
    };

    // Zone size is the inner sheet extent divided by the zone count. A count of zero makes the
    // matching loop below run no times.
    var horizontalStep = (PageControl.Page.SheetProperties.Size.Width - PageControl.Page.SheetProperties.Margin.Left - PageControl.Page.SheetProperties.Margin.Right) / columns;
    var verticalStep = (PageControl.Page.SheetProperties.Size.Height - PageControl.Page.SheetProperties.Margin.Top - PageControl.Page.SheetProperties.Margin.Bottom) / rows;

    var currentSymbolChar = GetPageInitialLetterIndex(PageControl.Page, zoneOrigin, zoneLetterPosition, iterateZonesAcrossSheets);
    var currentSymbolNum = GetPageInitialNumericIndex(PageControl.Page, zoneOrigin, zoneLetterPosition, iterateZonesAcrossSheets);

    // GetNextSymbol decrements before it returns for BottomRight, so each counter is moved one
    // past its last label. With 4 columns carrying letters, the letter counter starts at 5 and the
    // labels come out D, C, B, A.
    if (zoneOrigin == ZoneOrigin.BottomRight)
    {
      currentSymbolChar += zoneLetterPosition == ZoneLetterPosition.Columns ? columns + 1 : rows + 1;
      currentSymbolNum += zoneLetterPosition == ZoneLetterPosition.Columns ? rows + 1 : columns + 1;
    }

    // Each column advances the column-axis counter exactly once, and the header and footer share
    // that one label.
    for (var col = 0; col < columns; col++)
    {
      // Ticks go only between zones; the last zone's right edge lies on the frame and gets no
      // tick.
      if (col < columns - 1)
      {
        // For example, with a left margin of 20 and a step of 50, column 0 gets its tick at x =
        // 70, running from the sheet edge across the margin.
        var xPos = PageControl.Page.SheetProperties.Margin.Left + ((col + 1) * horizontalStep);

        context.DrawLine(new Point(xPos, 0), new Point(xPos, PageControl.Page.SheetProperties.Margin.Top), lineStyle);

        context.DrawLine(
          new Point(xPos, PageControl.Page.SheetProperties.Size.Height),
          new Point(xPos, PageControl.Page.SheetProperties.Size.Height - PageControl.Page.SheetProperties.Margin.Bottom),
          lineStyle);
      }


      // Draw header text.
      var zoneLabel = GetNextSymbol(ref currentSymbolChar, ref currentSymbolNum, true, zoneOrigin, zoneLetterPosition);
      Point location;
      double fontSize;
      // The label cell is this column's slice of the top margin strip.
      var bounds = new Rect(new Point(PageControl.Page.SheetProperties.Margin.Left + (col * horizontalStep), 0),
        new Size(horizontalStep, PageControl.Page.SheetProperties.Margin.Top));
      CenterFitTextToBounds(zoneLabel, bounds, offsetToMarginFactor, offsetToTickFactor, "Century Gothic", out location, out fontSize);

      var fontStyle = new FontStyle { FamilyName = "Century Gothic", Size = fontSize };
      context.DrawText(zoneLabel, location, fontStyle, PageControl.Page.Document.DocumentOptions.BorderColor, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Top);

      // Draw footer text.
      bounds = new Rect(new Point(PageControl.Page.SheetProperties.Margin.Left + (col * horizontalStep), PageControl.Page.SheetProperties.Size.Height - PageControl.Page.SheetProperties.Margin.Bottom),
        new Size(horizontalStep, PageControl.Page.SheetProperties.Margin.Bottom));

      CenterFitTextToBounds(zoneLabel, bounds, offsetToMarginFactor, offsetToTickFactor, "Century Gothic", out location, out fontSize);

      fontStyle = new FontStyle { FamilyName = "Century Gothic", Size = fontSize };
      context.DrawText(zoneLabel, location, fontStyle, PageControl.Page.Document.DocumentOptions.BorderColor, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Top);
    }

    // The rows use the second counter through GetNextSymbol with isColumn false, so the two axes
    // number independently.
    for (var row = 0; row < rows; row++)
    {
      if (row < rows - 1)
      {
        // The horizontal ticks are placed at the row boundaries and cross the left and right
        // margins.
        var yPos = PageControl.Page.SheetProperties.Margin.Top + ((row + 1) * verticalStep);

        context.DrawLine(new Point(0, yPos), new Point(PageControl.Page.SheetProperties.Margin.Left, yPos), lineStyle);

        context.DrawLine(
          new Point(PageControl.Page.SheetProperties.Size.Width, yPos),
          new Point(PageControl.Page.SheetProperties.Size.Width - PageControl.Page.SheetProperties.Margin.Right, yPos),
          lineStyle);
      }

      var zoneLabel = GetNextSymbol(ref currentSymbolChar, ref currentSymbolNum, false, zoneOrigin, zoneLetterPosition);
      Point location;
      double fontSize;

      // Draw left text.
      var bounds = new Rect(new Point(0, PageControl.Page.SheetProperties.Margin.Top + (row * verticalStep)),
        new Size(PageControl.Page.SheetProperties.Margin.Left, verticalStep));

      CenterFitTextToBounds(zoneLabel, bounds, offsetToMarginFactor, offsetToTickFactor, "Century Gothic", out location, out fontSize);

      var fontStyle = new FontStyle { FamilyName = "Century Gothic", Size = fontSize };
      context.DrawText(zoneLabel, location, fontStyle, PageControl.Page.Document.DocumentOptions.BorderColor, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Top);

      // Draw right text.
      bounds = new Rect(new Point(PageControl.Page.SheetProperties.Size.Width - PageControl.Page.SheetProperties.Margin.Right, PageControl.Page.SheetProperties.Margin.Top + (row * verticalStep)),
        new Size(PageControl.Page.SheetProperties.Margin.Right, verticalStep));

      CenterFitTextToBounds(zoneLabel, bounds, offsetToMarginFactor, offsetToTickFactor, "Century Gothic", out location, out fontSize);

      fontStyle = new FontStyle { FamilyName = "Century Gothic", Size = fontSize };
      context.DrawText(zoneLabel, location, fontStyle, PageControl.Page.Document.DocumentOptions.BorderColor, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Top);
    }
  }

  public void RenderToPdf(XGraphics context)
  {
    Render(DrawingContextWrapper.Create(new RenderingContext { PdfDrawingContext = context }, componentCompositionService));
  }

  public void RenderToGeometry(IGeometryGroupContext context)
  {
    Render(DrawingContextWrapper.Create(new RenderingContext() { GeometryContext = context }, componentCompositionService));
  }

  public void Render(DrawingContext drawingContext)
  {
    Render(DrawingContextWrapper.Create(new RenderingContext { WpfDrawingContext = drawingContext }, componentCompositionService));
  }

  /// <summary>
  /// Converts a 1-based index to spreadsheet-style letters: 1 gives A, 26 gives Z, 27 gives AA. For
  /// 28, the first pass takes 27 % 26 = 1, giving B, and leaves 1. The second pass takes 0, giving
  /// A, so the result is AB. An index of 0 or below returns an empty string.
  /// </summary>
  private string CharFromIndex(int index)
  {
    var dividend = index;
    var columnName = string.Empty;

    // Decrementing before each division makes the base-26 digits run 0–25 without a zero digit, so
    // every number maps to exactly one letter string.
    while (--dividend >= 0)
    {
      var modulo = (char)(65 + (dividend % 26));
      columnName = modulo + columnName;
      dividend /= 26;
    }

    return columnName;
  }

  /// <summary>
  /// Advances and formats one of the two counters. Letters are used when the current axis is the
  /// one that carries letters: columns when ZoneLetterPosition is Columns, otherwise rows.
  /// </summary>
  private string GetNextSymbol(ref int currentSymbolChar, ref int currentSymbolNum, bool isColumn, ZoneOrigin zoneOrigin, ZoneLetterPosition zoneLetterPosition)
  {
    var symbolsImplementation = isColumn && zoneLetterPosition == ZoneLetterPosition.Columns || !isColumn && zoneLetterPosition != ZoneLetterPosition.Columns;

    switch (zoneOrigin)
    {
      case ZoneOrigin.TopLeft:

        if (symbolsImplementation)
        {
          currentSymbolChar++;
          return CharFromIndex(currentSymbolChar);
        }

        currentSymbolNum++;

        return currentSymbolNum.ToString();


      // BottomRight counts downward, which is why Render seeds the counters one past the highest
      // label.
      case ZoneOrigin.BottomRight:

        if (symbolsImplementation)
        {
          currentSymbolChar--;
          return CharFromIndex(currentSymbolChar);
        }

        currentSymbolNum--;

        return currentSymbolNum.ToString();
    }

    // Only TopLeft and BottomRight are handled; any other origin throws.
    throw new Exception();
  }

  /// <summary>
  /// Searches for the largest font size between minFontSize and maxFontSize whose measured text
  /// fits within bounds. It outputs that size and a location that centres the text in the bounds.
  /// </summary>
  private void CenterFitTextToBounds(string text, Rect bounds, double minFontSize, double maxFontSize, string fontFamily, out Point location, out double fontSize)
  {
    fontSize = minFontSize;

    var textStyle = new FontStyle { FamilyName = fontFamily };

    textStyle.Size = minFontSize;

    var size = (Size)GetTextSize(text, textStyle);

    // If the text does not fit even at the minimum size, it is centred at that size and may
    // overflow the bounds.
    if (size.Width > bounds.Width || size.Height > bounds.Height)
    {
      // x is bounds.Left plus half the spare width. y is bounds.Top plus half the spare height
      // plus the text height, which is the lower edge of the centred text box.
      location = new Point((bounds.Width - size.Width) / 2, (bounds.Height - size.Height) / 2 + size.Height) + (Vector)(bounds.TopLeft);
      return;
    }

    // Bisection state: lowestIncorrect is the smallest size seen not to fit, and topestFit is the
    // largest size seen to fit.
    var lowestIncorrect = maxFontSize;
    var topestFit = minFontSize;
    // The first probe is half the range, 6.75 for 0.5 to 14, rather than the range's midpoint.
    var currentTest = (maxFontSize - minFontSize) / 2;

    // Math.Log(2, maxFontSize) is the log of 2 in base maxFontSize. For 14 that is about 0.26,
    // which rounds to 0 and gives 1, so the Max makes it six passes.
    var iterationCount = Math.Max(6, (int)Math.Round(Math.Log(2, maxFontSize), 0) + 1);

    // If every probe fits, the sizes tried are 6.75, 10.375, 12.1875, 13.09375, 13.546875 and
    // 13.7734375. The maximum itself is never tested.
    for (var i = 1; i <= iterationCount; i++)
    {
      textStyle.Size = currentTest;
      size = (Size)GetTextSize(text, textStyle);

      if (size.Width > bounds.Width || size.Height > bounds.Height)
      {
        lowestIncorrect = currentTest;
        currentTest = (currentTest + topestFit) / 2;
      }
      else
      {
        topestFit = currentTest;
        currentTest = (currentTest + lowestIncorrect) / 2;
      }
    }

    // The result is the last size that fit. It stays at the minimum if no probe fit.
    fontSize = topestFit;
    textStyle.Size = topestFit;
    size = (Size)GetTextSize(text, textStyle);

    location = new Point((bounds.Width - size.Width) / 2, (bounds.Height - size.Height) / 2 + size.Height) + (Vector)(bounds.TopLeft);
  }

  /// <summary>
  /// Measures through the text caching service with the border colour and left alignment. Width and
  /// height come back as a Vector, and callers cast it to Size.
  /// </summary>
  private Vector GetTextSize(string text, FontStyle fontStyle)
  {
    var textBox = textCachingService.GetFormattedText(text, fontStyle, PageControl.Page.Document.DocumentOptions.BorderColor, global::Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left);
    return new Vector(textBox.Width, textBox.Height);
  }
}

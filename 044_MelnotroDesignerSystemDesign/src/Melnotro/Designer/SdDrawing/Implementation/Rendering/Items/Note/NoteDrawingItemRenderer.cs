using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.Implementation.Serialization;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.UI.Graphics.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Note;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using FillStyle = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Note;
using Math = System.Math;

/// <summary>
/// The note drawing item renderer.
/// </summary>
internal class NoteDrawingItemRenderer : DrawingItemRendererBase, INoteDocumentItemRenderer
{
    private ITextCachingService textCachingService;
    private IBorderDrawingService borderDrawingService;
    private INoteNumberingService noteNumberingService;
    private IDocumentParameterService documentParameterService;

    private const double BulletSpacing = 3; //reference spacing
    private const double SelectionSpacing = 1.5;
    private ControlPointData[] controlPoints;
    private readonly Dictionary<Rect, NoteElementItem> elementRects = [];
    private Rect boundRect;
    private bool boundRectValid = false;

    public NoteDrawingItemRenderer(NoteDocumentItem note, IDrawingPageRenderer pageRenderer) : base(note, pageRenderer)
    {
        Note = note;
        // Subscribe to notifications
        Note.PropertyChanged += Note_PropertyChanged;
        if (Note.Document != null)
        {
            Note.Document.ItemPropertyChanged += DocumentItemPropertyChanged;
            Note.Document.ItemRemoved += DocumentItemRemoved;
            Note.Document.DocumentOptionsChanged += Document_DocumentOptionsChanged;
            Note.Document.PropertyChanged += Document_PropertyChanged;
        }

        UI.OnProjectChangedNotificationReceived += UI_OnProjectChangedNotificationReceived;
    }

    private void UI_OnProjectChangedNotificationReceived(object sender, Melnotro.Designer.SystemDesign.Interfaces.UI.DxpNotificationEventArgs e)
    {
        // Any project change recalculates geometry, because parameter values in the text may
        // change its height.
        OnGeometryChanged(true);
    }

    private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Parameter changes can alter the processed text and therefore the element heights.
        if (e.PropertyName == nameof(Note.Document.Parameters))
            OnGeometryChanged(true);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing)
        {
            // unsubscribe not to leak
            if (Note != null)
            {
                Note.PropertyChanged -= Note_PropertyChanged;
                if (Note.Document != null)
                {
                    Note.Document.ItemPropertyChanged -= DocumentItemPropertyChanged;
                    Note.Document.ItemRemoved -= DocumentItemRemoved;
                    Note.Document.DocumentOptionsChanged -= Document_DocumentOptionsChanged;
                    Note.Document.PropertyChanged -= Document_PropertyChanged;
                }
            }
            UI.OnProjectChangedNotificationReceived -= UI_OnProjectChangedNotificationReceived;
        }
    }

    private void Document_DocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Note.Document.DocumentOptions.FontStyle))
        {
            // A document font change matters only when the title or elements use the document
            // font.
            if (Note.UseDocumentFontForElements || Note.UseDocumentFontForTitle)
                OnGeometryChanged(true);
        }
    }

    public override DrawingDocumentItem DrawingItem => Note;

    /// <summary>
    /// The text.
    /// </summary>
    public NoteDocumentItem Note { get; private set; }

    #region IPageItemRenderer Members

    /// <summary>
    /// Triggered when the renderer has been initialized
    /// </summary>
    public override void OnRendererInitialized()
    {
        OnGeometryChanged(true);
    }

    public override void OnGeometryChanged(bool invalidate)
    {
        // recalculate bounds
        CalculateBoundsImpl();

        // update control points
        UpdateControlPoints();

        // update the control location cache property to avoid repeated bounds calculations call
        UpdateControlLocation();

        base.OnGeometryChanged(invalidate);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// The text caching service.
    /// </summary>
    public ITextCachingService TextCachingService => textCachingService ?? (textCachingService = CompositionService.TryResolve<ITextCachingService>());

    /// <summary>
    /// The drawing service.
    /// </summary>
    public IBorderDrawingService BorderDrawingService => borderDrawingService ?? (borderDrawingService = CompositionService.TryResolve<IBorderDrawingService>());
    /// <summary>
    /// Note numbering service
    /// </summary>
    public INoteNumberingService NoteNumberingService
        => noteNumberingService ?? (noteNumberingService = CompositionService.TryResolve<INoteNumberingService>());

    /// <summary>
    /// The document parameter service
    /// </summary>
    public IDocumentParameterService DocumentParameterService
        => documentParameterService ?? (documentParameterService = CompositionService.TryResolve<IDocumentParameterService>());

    /// <summary>
    /// Gets the start point for the upcoming text
    /// </summary>
    private Point GetElementsStartingPoint()
    {
        return new Point(Note.StartPoint.X + HorizontalSpacing, Note.StartPoint.Y);
    }

    public NoteElementItem GetNoteElementAtPoint(Point point)
    {
        foreach (var rect in elementRects.Keys)
        {
            if (rect.Contains(point))
                return elementRects[rect];
        }
        return null;
    }

    /// <summary>
    /// Returns the size of the element number bullet
    /// </summary>
    /// <returns></returns>
    private double GetBulletSize()
    {
        var bulletText = "99";
        var number = TextCachingService.GetFormattedText(bulletText, ElementFont, Note.ElementTextColor, HorizontalAlignment.Left);

        // The bullet is a square that fits "99" in both width and height, plus 3 on each side. For
        // example, text 14 wide and 10 high gives 20.
        var number2DigitsSize = Math.Max(number.Width, number.Height);
        var number2DigitsSizeWithMargin = number2DigitsSize + 3 * 2; // to handle italic artifacts
        return number2DigitsSizeWithMargin;
    }

    /// <summary>
    /// The note element font
    /// </summary>
    private FontStyle ElementFont
    {
        get
        {
            return Note.UseDocumentFontForElements ? Note.Document.DocumentOptions.FontStyle : Note.ElementFont;
        }
    }

    /// <summary>
    /// Returns the total height of all the elements text
    /// </summary>
    /// <returns></returns>
    private double MeasureElementsHeight()
    {
        var totalHeight = 0.0;
        foreach (var noteElement in Note.Elements)
        {
            totalHeight += MeasureElementHeight(noteElement);
        }
        // Only half of the last element's trailing vertical spacing is removed here.
        totalHeight -= Note.VerticalSpacing / 2;

        return totalHeight;
    }

    /// <summary>
    /// Returns the height of the specified element
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    private double MeasureElementHeight(NoteElementItem element)
    {
        return MeasureElementHeight(element, out _, out _, out _);
    }

    /// <summary>
    /// Returns the height of the specified element
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    private double MeasureElementHeight(NoteElementItem element, out string elementText, out double elementTextHeight, out IFormattedText elementFormattedText)
    {
        // The element height should be none-zero even if there is no element text or the text height is lower than bullet height
        double bulletHeight = GetBulletSize();

        var maxTextWidth = GetMaxTextWidth();
        elementText = DocumentParameterService.ProcessParameters(element.Text, Note);
        elementFormattedText = TextCachingService.GetFormattedText(elementText, ElementFont, Note.ElementTextColor, HorizontalAlignment.Left, maxTextWidth);
        elementTextHeight = elementFormattedText.Height;

        // set to bullet height margin in case the font height is lower
        return Math.Max(elementTextHeight, bulletHeight) + Note.VerticalSpacing;
    }

    // Handle one space, one box, one space and one text element in row
    private double HorizontalSpacing
    {
        get
        {
            var bulletSize = GetBulletSize();
            // Caps the spacing so the bullet plus five spacings never exceed the note width.
            var maxSpacing = (Note.Width - bulletSize) / 5.0;

            return Note.HorizontalSpacing > maxSpacing ? maxSpacing : Note.HorizontalSpacing;
        }
    }

    /// <summary>
    /// Renders the path.
    /// </summary>
    protected override void InternalRender(DrawingContextWrapper wrapper)
    {
        var context = new PageCoordsAdapterDrawingContextWrapper(wrapper, PageRenderer);

        var startPoint = GetElementsStartingPoint();
        var titleFontInfo = Note.UseDocumentFontForTitle ? Note.Document.DocumentOptions.FontStyle : Note.TitleFont;
        var bulletWidth = GetBulletSize();
        var textWidth = GetMaxTextWidth();

        // Y decreases as elements are laid out, so elements stack below StartPoint and each rect
        // extends downward from the current y.
        var y = startPoint.Y; // starting at the title

        // Font of elements may differ from title one, so measure height on each iteration via ElementFont.
        // Same situation is with TextCachingService.GetFormattedText return value - it should be saved for each element!
        var textLineHeight = TextCachingService.GetFormattedText("M", ElementFont, Note.ElementTextColor, HorizontalAlignment.Left).Height;

        // Hit rects are rebuilt on every render, so GetNoteElementAtPoint reflects only the last
        // rendered layout.
        elementRects.Clear();

        var title = DocumentParameterService.ProcessParameters(Note.Title, Note);
        if (Note.TitleVisible)
        {
            // Text boundary is menu width decreased by horizontal spacing multiplied 2.
            //          |<----------------|  <-Width->  |---------------->|
            //                                  Note
            // |<------ringht spacing------>|         |<-----left spacing--->|
            var titleWidth = Note.Width - HorizontalSpacing * 2;
            var formattedTitle = TextCachingService.GetFormattedText(title, titleFontInfo, Note.ElementTextColor, HorizontalAlignment.Left, titleWidth);
            // The title is drawn above StartPoint, offset by its own height plus half the vertical
            // spacing.
            context.DrawText(title, startPoint + new Vector(0, formattedTitle.Height + Note.VerticalSpacing / 2), titleFontInfo, Note.TitleTextColor, HorizontalAlignment.Left, VerticalAlignment.Top, titleWidth);
        }

        var bulletRectLeft = Note.StartPoint.X + HorizontalSpacing;
        var elementTextLeft = bulletRectLeft + bulletWidth + HorizontalSpacing;
        int nodeNumber = 1;

        // calculate each elements from previous notes
        var orderedNodes = NoteNumberingService.GetNotesInNumberedOrder(Note.Document);
        // Numbering continues across notes: the first number is 1 plus the element counts of all
        // notes ordered before this one. For example, preceding notes with 3 and 2 elements make
        // this note start at 6.
        foreach (var n in orderedNodes)
        {
            if (n == Note)
                break;
            nodeNumber += n.Elements.Count;
        }

        // render each element of the note
        foreach (var noteElement in Note.Elements)
        {
            // element height is height of the formatted text + vertical spacing
            var elementHeight = MeasureElementHeight(noteElement, out var elementText, out var textHeight, out var formattedElementText);

            // whole element rect
            var elementRect = new Rect(
                                       new Point(
                                                 Note.StartPoint.X + HorizontalSpacing / 2,
                                                 y - elementHeight),
                                       // Height is text height + vertical spacing
                                       new Size(Note.Width - HorizontalSpacing, elementHeight));

            elementRects.Add(elementRect, noteElement);

            if (Note.Selected && noteElement == Note.SelectedElement)
            {
                DrawSelectedItem(context, noteElement, elementRect);
            }


            //element text Y offset in case box is higher than text
            var yOffset = (elementHeight - textHeight) / 2;

            context.DrawText(elementText, new Point(elementTextLeft, y - yOffset), ElementFont, Note.ElementTextColor, HorizontalAlignment.Left, VerticalAlignment.Top, textWidth);


            #region draw bullet number


            var lineStyle = new LineStyle() { Color = System.Windows.Media.Colors.Black, Thickness = MeasurementUnitsHelper.MmsToPoints(0.2) };
            var fillStyle = new FillStyle { Color = System.Windows.Media.Colors.Transparent };


            double nodeDownWardShift = 0;

            string number = nodeNumber.ToString();
            var nodeNumberText = TextCachingService.GetFormattedText(number, ElementFont, Note.ElementTextColor, HorizontalAlignment.Left);

            if (noteElement.BorderStyle == ReferenceBorderStyle.Circle)
                number += ".";

            double bulletY;
            double numberY;
            // When the text fits within the bullet, the bullet is centered in the element.
            // Otherwise it is aligned to the top, just below the vertical spacing.
            if (formattedElementText.Height <= bulletWidth)
            {
                bulletY = y - (elementHeight - bulletWidth) / 2;

                numberY = y - (elementHeight - nodeNumberText.Height) / 2;
            }
            else
            {
                bulletY = y - Note.VerticalSpacing;

                numberY = y - Note.VerticalSpacing - ((bulletWidth - nodeNumberText.Height) / 2);
            }

            // Round bullets position the number like the element text, with a "." suffix added
            // above.
            if (noteElement.BorderStyle == ReferenceBorderStyle.Circle)
                numberY = y - (elementHeight - textHeight) / 2;


            BorderDrawingService.DrawBorder(context, noteElement.BorderStyle, new Point(bulletRectLeft, bulletY), bulletWidth, lineStyle, fillStyle);
            if (noteElement.BorderStyle == ReferenceBorderStyle.Triangle)
            {
                // Triangle bullets draw their number lower by a sixth of the bullet width.
                nodeDownWardShift = bulletWidth / 6;
            }

            context.DrawText(number, 
                new Point(bulletRectLeft + (bulletWidth - nodeNumberText.Width) / 2, numberY - nodeDownWardShift), 
                ElementFont, 
                Note.ElementTextColor, 
                HorizontalAlignment.Left, 
                VerticalAlignment.Top);

            #endregion


            y -= elementHeight;

            nodeNumber++;
        }

        // draw bounds if rendering on the screen
        if (context.IsScreen)
        {
            context.DrawRectangle(
                   PageRenderer.RectOnPageToCanvas(BoundRect),
                   null,
                   new FillStyle() { Color = System.Windows.Media.Colors.Transparent });
        }
    }

    private void DrawSelectedItem(DrawingContextWrapper context, NoteElementItem selectedElement, Rect boundRect)
    {
        context.DrawRectangle(boundRect,
                              new LineStyle { Color = System.Windows.Media.Color.FromRgb(38, 160, 218), Thickness = 0.5 },
                              new FillStyle { Color = System.Windows.Media.Color.FromArgb(100, 184, 224, 227) });
    }

    public override void ApplyControlPointLocations(ControlPointData[] points)
    {
        var controlPoint = points.First();
        // Four points means the whole selection frame was dragged and the note is translated. A
        // single point means one corner is resizing width only.
        if (points.Length == 4)
        {
            // The offset is measured against the control points stored at the last geometry
            // update, not against the note's current state.
            var initialLocation = controlPoints[controlPoint.Index];
            var offset = new Point(controlPoint.Location.X - initialLocation.Location.X, controlPoint.Location.Y - initialLocation.Location.Y);

            // whole selection frame control (performs translate)
            Note.StartPoint = new Point(Note.StartPoint.X + offset.X, Note.StartPoint.Y + offset.Y);
        }
        else if (points.Length == 1)
        {
            var bulletSize = GetBulletSize();

            //left
            if (controlPoint.Index == 0 || controlPoint.Index == 3)
            {
                var initialLocation = controlPoints[controlPoint.Index];
                var offset = new Point(controlPoint.Location.X - initialLocation.Location.X, controlPoint.Location.Y - initialLocation.Location.Y);

                // left resize (left middle point moves)
                // top left and bottom left contain vertical middle point, so regardless of what is set to offset.Y we use 0 for Y value to prevent vertical movement
                Note.StartPoint = new Point(Note.StartPoint.X + offset.X, Note.StartPoint.Y);

                // to keep lower right control point in its position
                var newWidth = Note.Width - offset.X;

                // set minimum document size so 2 notes fit into page cells
                if (newWidth < 88.5 + bulletSize)
                    newWidth = 88.5 + bulletSize;

                Note.Width = newWidth;
            }
            // right
            else if (controlPoint.Index == 1 || controlPoint.Index == 2)
            {
                // right resize (right middle point moves)
                var initialLocation = controlPoints[controlPoint.Index];
                var offsetX = controlPoint.Location.X - initialLocation.Location.X;

                var newWidth = Note.Width + offsetX;

                if (newWidth < 88.5 + bulletSize)
                    newWidth = 88.5 + bulletSize;

                Note.Width = newWidth;
            }
        }
        else
        {
            // Any point count other than 1 or 4 throws.
            throw new Exception("Note renderer. Unpredictable behavior. Unexpected control points count: " + points.Length);
        }
    }

    /// <summary>
    /// Calculates and sets the control location property
    /// </summary>
    private void UpdateControlLocation()
    {
        var boundRect = CalculateBoundsImpl();
        ControlLocation = boundRect.TopLeft;
    }

    /// <summary>
    /// Redraws the note elements
    /// </summary>
    private void RedrawElements()
    {
        // No need to force geometry updating and resulting item geometry marker re-creation,
        // simply invalidate page to give it opportunity to redraw
        InvalidateVisual();
    }

    private void Note_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Selection and position changes only repaint; every other property recalculates the
        // geometry.
        if (e.PropertyName == nameof(Note.SelectedElement) ||
            e.PropertyName == nameof(Note.Selected) ||
            e.PropertyName == nameof(Note.ElementPosition))
        {
            RedrawElements();
        }
        else
        {
            OnGeometryChanged(true);
        }
    }

    /// <summary>
    /// Register DocumentItemPropertyChanged
    /// </summary>
    private void DocumentItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (sender is NoteDocumentItem)
        {
            // These document-level changes only repaint, so numbering shown by other notes updates
            // without recalculating this note's bounds.
            if (e.PropertyName == nameof(Note.ElementCount) || e.PropertyName == nameof(Note.StartPoint))
            {
                RedrawElements();
            }
        }
    }

    private void DocumentItemRemoved(object sender, DrawingDocumentItemEventArgs e)
    {
        if (sender is NoteDocumentItem)
        {
            // Force the recalculate the element order
            RedrawElements();
        }
    }

    #region Rendering

    private void UpdateControlPoints()
    {
        // Indices run clockwise from top-left. ApplyControlPointLocations treats 0 and 3 as the
        // left edge and 1 and 2 as the right.
        controlPoints = [new()
                          {
                              Index = 0, Location = BoundRect.TopLeft
                          }, new()
                             {
                                 Index = 1, Location = BoundRect.TopRight
                             }, new()
                                {
                                    Index = 2, Location = BoundRect.BottomRight
                                }, new()
                                   {
                                       Index = 3, Location = BoundRect.BottomLeft
                                   }];
        OnControlPointsChanged();
    }

    public override ControlPointData[] ControlPoints => controlPoints.ToArray();

    private Rect BoundRect => GetBounds();

    /// <summary>
    /// Gets the max spacing for the text.
    /// This method was extracted to have one calculation place.
    /// </summary>
    private double GetMaxTextWidth()
    {
        var bulletWidth = GetBulletSize();
        // Text width is what remains after left spacing, bullet, gap and right spacing. It is
        // clamped at 0 so a narrow note never gives a negative wrap width.
        var maxTextWidth = Note.Width - HorizontalSpacing * 3 - bulletWidth;
        return maxTextWidth > 0 ? maxTextWidth : 0;
    }

    /// <summary>
    /// Measures the actual bounds of the note.
    /// </summary>
    /// <returns></returns>
    private Rect CalculateBoundsImpl()
    {
        // Bounds are cached after the first calculation and refreshed only when this method runs
        // again, through OnGeometryChanged or UpdateControlLocation.
        boundRectValid = true;

        // Total height is the sum of max(text, bullet) + spacing for each element, minus half a
        // spacing, plus one spacing. For example, two 20-high elements with spacing 4 give 48 - 2
        // + 4 = 50.
        var elementsHeight = MeasureElementsHeight() + Note.VerticalSpacing;
        boundRect = new Rect(Note.StartPoint - new Vector(0, elementsHeight), new Size(Note.Width, elementsHeight));

        return boundRect;
    }

    /// <summary>
    /// Returns the actual note bounds.
    /// </summary>
    public override Rect GetBounds()
    {
        if (boundRectValid)
        {
            return boundRect;
        }

        return CalculateBoundsImpl();
    }

    public override SelectionIndicatorPrimitive[] SelectionIndicators => [
        new()
        {
            Points = [BoundRect.TopLeft, BoundRect.TopRight, BoundRect.BottomRight, BoundRect.BottomLeft, BoundRect.TopLeft]
        }];
    #endregion
    #endregion
}

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Models
{
    /// <summary>
    /// The colours a page is printed in. The PCB dialogs name them FullColor, GrayScale and
    /// BlackAndWhite.
    /// </summary>
    public enum PageColorSet
    {
        Color,
        Grayscale,
        Monochrome,
        FullColor = Color,
        GrayScale = Grayscale,
        BlackAndWhite = Monochrome,
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape,
    }

    /// <summary>
    /// Which pages are printed: all, the current one or a range of pages. The PCB dialogs name them
    /// All, CurrentPage and SpecificRange; the schematic dialogs CurrentDocument (all sheets of the
    /// document), CurrentPage and Pages.
    /// </summary>
    public enum PrintRange
    {
        AllPages,
        Current,
        Range,
        All = AllPages,
        CurrentDocument = AllPages,
        CurrentPage = Current,
        SpecificRange = Range,
        Pages = Range,
    }

    /// <summary>
    /// How the drawing is scaled onto the page: fitted to the page, or at a given scale (the scale
    /// entry is available then). The PCB dialogs name them FitToPage and UseScaleFactor; the
    /// schematic dialogs FitTheBorderToSheet and UseCurrentScale.
    /// </summary>
    public enum ScaleMode
    {
        FitToPage,
        ActualSize,
        FitTheBorderToSheet = FitToPage,
        UseScaleFactor = ActualSize,
        UseCurrentScale = ActualSize,
    }
}

namespace EDP
{
    /// <summary>
    /// What a .NET output generator is given to draw pages for: the reference device, its resolution,
    /// the page's and the printable area's sizes in pixels and mils, margins and overlaps.
    /// </summary>
    public interface IInputValues
    {
        uint ReferenceDC { get; }
        int PixelsPerInchX { get; }
        int PixelsPerInchY { get; }
        int PixelPageWidth { get; }
        int PixelPageHeight { get; }
        int MilsPageWidth { get; }
        int MilsPageHeight { get; }
        int PixelPrintingWidth { get; }
        int PixelPrintingHeight { get; }
        int MilsPrintingWidth { get; }
        int MilsPrintingHeight { get; }
        int OverlapHorizontal { get; }
        int OverlapVertical { get; }
        int PixelMarginLeft { get; }
        int PixelMarginBottom { get; }
        int MilsMarginLeft { get; }
        int MilsMarginBottom { get; }
        bool VectorDevice { get; }
        bool FitPrintSizeToDoc { get; }
        double FramesPerSecond { get; }
    }
}

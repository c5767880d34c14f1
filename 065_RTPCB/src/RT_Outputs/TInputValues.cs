using System.Runtime.InteropServices;

namespace RT_Outputs;

/// <summary>
/// The measures of the output target a page set is generated for: printable area, page size and
/// margins in mils and in device pixels, resolution, tile overlap, frame rate and the reference
/// device context. Filled by the output medium (defaults or the target printer) and passed by value
/// to GeneratePageSet.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TInputValues
{
    public int Mils_PrintingWidth;
    public int Mils_PrintingHeight;
    public int Pixel_PrintingWidth;
    public int Pixel_PrintingHeight;
    public int Mils_MarginLeft;
    public int Mils_MarginBottom;
    /// <summary>
    /// Handle of the device context the pages are measured against; 0 when there is none.
    /// </summary>
    public nint ReferenceDC;
    public int Pixel_PageWidth;
    public int Pixel_PageHeight;
    public int Pixel_MarginLeft;
    public int Pixel_MarginBottom;
    public int Mils_PageWidth;
    public int Mils_PageHeight;
    public int PixelsPerInchX;
    public int PixelsPerInchY;
    public int OverlapHorizontal;
    public int OverlapVertical;
    public double FramesPerSecond;
}

using System.Runtime.InteropServices;

namespace RT_Outputs;

/// <summary>
/// Page setup of a print or export: orientation, paper, colour kind, scaling, offsets, centring,
/// corrections and quality. Passed by value between the output settings and the page generator.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TPageOptionsRecord
{
    public int Orientation;
    public int PaperIndex;
    [MarshalAs(UnmanagedType.I1)]
    public bool PaperIndexUnknown;
    public string PaperKind;
    public TPrintKind PrintKind;
    public TPrintScaleMode PrintScaleMode;
    public double PrintScale;
    public int LeftOffset;
    public int BottomOffset;
    [MarshalAs(UnmanagedType.I1)]
    public bool CenterHorizontal;
    [MarshalAs(UnmanagedType.I1)]
    public bool CenterVertical;
    public double XCorrection;
    public double YCorrection;
    public int PrintQuality;
    // The page's border and paper, as the BOM output jobs (020) hand them to the export.
    public int BorderSize;
    public int PaperLength;
    public int PaperWidth;
    public int PaperSource;
    public int Scale;
    public int MediaType;
    public int DitherType;
    [MarshalAs(UnmanagedType.I1)]
    public bool SkipColorCheck;
}

/*
 * Declares the printing and publishing enums, the records and callback types passed between
 * managed and native code, and the COM interfaces through which print settings, page rendering and
 * table-of-contents generation are reached. Each enum has a companion static class whose First and
 * Last constants bound its declared range. Several enums also carry alias members that reuse
 * existing values, so the aliases add no new values. The structs use sequential layout with fixed
 * packing so their field order and offsets match what the native side reads.
 */
using System.Runtime.InteropServices;
using System.Text;
using Rt_Util;

namespace RT_Outputs;

public enum TPrintWhat
{
    ePrintAllDocuments,
    ePrintActiveDocument,
    ePrintSelection,
    ePrintScreenRegion
}

/// <summary>
/// First and Last are both constants, so loops and range checks written as First..Last stay valid
/// only while they are updated together with the enum. Here they span 0 to 3.
/// </summary>
public static class TPrintWhatConsts
{
    public const TPrintWhat First = TPrintWhat.ePrintAllDocuments;
    public const TPrintWhat Last = TPrintWhat.ePrintScreenRegion;
}

public enum TPrintPosition
{
    ePrintCenter,
    eTopRight,
    eTopLeft,
    eBottomRight,
    eBottomLeft
}

public static class TPrintPositionConsts
{
    public const TPrintPosition First = TPrintPosition.ePrintCenter;
    public const TPrintPosition Last = TPrintPosition.eBottomLeft;
}

public enum TPrintJobKind
{
    ePrintAsSingleJob,
    ePrintAsMultipleJobs
}

public static class TPrintJobKindConsts
{
    public const TPrintJobKind First = TPrintJobKind.ePrintAsSingleJob;
    public const TPrintJobKind Last = TPrintJobKind.ePrintAsMultipleJobs;
}

/// <summary>
/// Members without initialisers take 0, 1 and 2. Each alias is assigned an existing member, so
/// ePrintRangeAll equals ePrintAllPages (0), and comparisons or switches treat the two names as one
/// value.
/// </summary>
public enum TPrintRange
{
    ePrintAllPages,
    ePrintCurrent,
    ePrintRange,
    // The names the schematic print preview (142) reads the ranges under.
    ePrintRangeAll = ePrintAllPages,
    ePrintRangeCurrentPage = ePrintCurrent,
    ePrintRangeRange = ePrintRange
}

/// <summary>
/// Last is ePrintRange (2). The aliases all equal 0 to 2, so they fall inside this range without
/// being listed.
/// </summary>
public static class TPrintRangeConsts
{
    public const TPrintRange First = TPrintRange.ePrintAllPages;
    public const TPrintRange Last = TPrintRange.ePrintRange;
}

/// <summary>
/// The distinct values are ePrintStandard 0, ePrintExtents 1 and ePrintFitPageWidth 2. The aliases
/// are not in declaration order: ePrintScaleShrinkToFit maps to 2 while
/// ePrintScaleFitDocumentOnPage maps to 1.
/// </summary>
public enum TPrintScaleMode
{
    ePrintStandard,
    ePrintExtents,
    ePrintFitPageWidth,
    // The names the BOM output jobs (020) read the modes under.
    ePrintScaleNone = ePrintStandard,
    ePrintScaleShrinkToFit = ePrintFitPageWidth,
    ePrintScaleFitDocumentOnPage = ePrintExtents,
    // And those the schematic print preview (142) reads them under.
    ePrintScaleModeCustomScale = ePrintStandard,
    ePrintScaleModeScaleToFit = ePrintFitPageWidth,
    ePrintScaleModeScaleToFitDocument = ePrintExtents
}

public static class TPrintScaleModeConsts
{
    public const TPrintScaleMode First = TPrintScaleMode.ePrintStandard;
    public const TPrintScaleMode Last = TPrintScaleMode.ePrintFitPageWidth;
}

/// <summary>
/// There are three distinct values, 0 to 2. eColor and eColored both equal ePrintKind_FullColor
/// (0), and eBlackAndWhite equals eMonochrome (2). Because of this, a switch cannot have separate
/// cases for two aliases of the same value.
/// </summary>
public enum TPrintKind
{
    ePrintKind_FullColor,
    ePrintKind_GrayScale,
    ePrintKind_Monochrome,
    // The names the BOM output jobs (020) read the kinds under.
    eColor = ePrintKind_FullColor,
    eGrayScale = ePrintKind_GrayScale,
    eMonochrome = ePrintKind_Monochrome,
    // And those the schematic print preview (142) reads them under.
    eColored = ePrintKind_FullColor,
    eBlackAndWhite = ePrintKind_Monochrome
}

public static class TPrintKindConsts
{
    public const TPrintKind First = TPrintKind.ePrintKind_FullColor;
    public const TPrintKind Last = TPrintKind.ePrintKind_Monochrome;
}

public enum TDialogResult
{
    eDialogResultOK,
    eDialogResultCancel,
    eDialogResultBack
}

public static class TDialogResultConsts
{
    public const TDialogResult First = TDialogResult.eDialogResultOK;
    public const TDialogResult Last = TDialogResult.eDialogResultBack;
}

/// <summary>
/// Sequential layout with Pack = 8 keeps the fields in declaration order for marshaling. Each
/// dimension is paired with its own unit, so Width and Height can be given in different units.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TCustomPageRec
{
    public string DoNotUse_Title;

    public double Width;
    public TMeasureUnit WidthUnit;
    public double Height;
    public TMeasureUnit HeightUnit;
}

/// <summary>
/// Pack = 1 removes padding, so the record is 3 doubles plus 6 ints, which is 24 + 24 = 48 bytes,
/// with each field at the byte offset its order implies.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TDocumentOutputValues
{
    public double OverallScaleX;
    public double OverallScaleY;
    public double PrintScale;
    public int TileX;
    public int TileY;
    public int MinX;
    public int MinY;
    public int MaxX;
    public int MaxY;
}

/// <summary>
/// With Pack = 1 the two counts take 8 bytes and are followed directly by the inline array. The
/// marshaled record is therefore 8 + 48 = 56 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TOutputValues
{
    public int PageSetCount;
    public int DocumentCount;

    /// <summary>
    /// SizeConst = 1 fixes the marshaled array at exactly one TDocumentOutputValues, whatever
    /// DocumentCount holds. Any further per-document entries are not carried in this field.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public TDocumentOutputValues[] DocumentData;
}

public enum TOutputNotificationKind
{
    eNotifyStartedGeneratingOutput,
    eNotifyFinishedGeneratingOutput,
    eNotifyStartedGeneratingFile,
    eNotifyFinishedGeneratingFile,
    eNotifyStartedPrintingDocument,
    eNotifyFinishedPrintingDocument,
    eNotifyWarningInGeneratedFiles,
    eNotifyGeneratedDirectoryExcluded
}

public static class TOutputNotificationKindConsts
{
    public const TOutputNotificationKind First = TOutputNotificationKind.eNotifyStartedGeneratingOutput;
    public const TOutputNotificationKind Last = TOutputNotificationKind.eNotifyGeneratedDirectoryExcluded;
}

public enum TReportMode
{
    eReportMode_CSV,
    eReportMode_TabText,
    eReportMode_Excel,
    eReportMode_HTML,
    eReportMode_XML,
    eReportMode_ExcelAutomation,
    eReportMode_PDF
}

public static class TReportModeConsts
{
    public const TReportMode First = TReportMode.eReportMode_CSV;
    public const TReportMode Last = TReportMode.eReportMode_PDF;
}

/// <summary>
/// The values run 0 to 7. The two tok_ kinds follow tocGroup and take 6 and 7, which is why Last is
/// tok_Doc_MixedSignalSim.
/// </summary>
public enum TTOCObjectKind
{
    tocUnknown,
    tocSch,
    tocBom,
    tocPCB,
    tocPCB3D,
    tocGroup,
    // Another version's kinds (167's web publisher) with no declared kind of the same meaning.
    tok_DocInternalItem,
    tok_Doc_MixedSignalSim
}

public static class TTOCObjectKindConsts
{
    public const TTOCObjectKind First = TTOCObjectKind.tocUnknown;
    public const TTOCObjectKind Last = TTOCObjectKind.tok_Doc_MixedSignalSim;
}

/// <summary>
/// JobHandle is pointer-sized. Data is marshaled as a null-terminated UTF-16 buffer, and a
/// StringBuilder lets the native caller's text be read as it arrives.
/// </summary>
public delegate void TNotificationCallBack(
    nint JobHandle, TOutputNotificationKind NotificationKind,
    [MarshalAs(UnmanagedType.LPWStr)] StringBuilder Data);

/// <summary>
/// With InterfaceIsIUnknown, each method occupies a vtable slot in declaration order. Adding,
/// removing or reordering members shifts the slots that native implementers and callers rely on.
/// </summary>
[ComVisible(true), Guid("0AF27E2A-4B98-4209-95DC-36118C816A6B"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOutputerExtraInfo_Outputer
{
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IOutputer GetOutputConfiguration();

    TPageOptionsRecord GetPageOptions();
}

[ComVisible(true), Guid("EB3A4D32-51C6-4290-999B-C8799B413692"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPageRenderer
{
    void RenderPages([In][MarshalAs(UnmanagedType.Interface)] RT_Workspace.IPublisher argPublisher);
}

/// <summary>
/// State is exposed as GetState_ and SetState_ method pairs instead of properties, so each accessor
/// is its own vtable slot. Printers, parameters and metafiles are read through a count and an index
/// accessor.
/// </summary>
[ComVisible(true), Guid("113A894F-B3C7-436F-AE4F-C61144721600"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrintSettings
{
    #region Attributes

    [return: MarshalAs(UnmanagedType.Interface)]
    IEnhancedPrinterInfo GetState_TargetPrinter();

    void SetState_TargetPrinter([MarshalAs(UnmanagedType.Interface)] IEnhancedPrinterInfo argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrinterPaperKindInfo GetState_CurrentPaper();

    void SetState_CurrentPaper([MarshalAs(UnmanagedType.Interface)] IPrinterPaperKindInfo argValue);

    int GetState_PrintersCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IEnhancedPrinterInfo GetState_Printer([In] int argIndex);

    TPrintRange GetState_PrintRange();

    void SetState_PrintRange(TPrintRange argValue);

    int GetState_StartRange();

    void SetState_StartRange(int argValue);

    int GetState_EndRange();

    void SetState_EndRange(int argValue);

    int GetState_CopiesCount();

    void SetState_CopiesCount(int argValue);

    TPrintKind GetState_PrintKind();

    void SetState_PrintKind(TPrintKind argValue);

    int GetState_Orientation();

    void SetState_Orientation(int argValue);

    double GetState_Scale();

    void SetState_Scale(double argValue);

    TPrintScaleMode GetState_ScaleMode();

    void SetState_ScaleMode(TPrintScaleMode argValue);

    int GetState_HorizontalOffset();

    void SetState_HorizontalOffset(int argValue);

    int GetState_VerticalOffset();

    void SetState_VerticalOffset(int argValue);

    double GetState_XCorrection();

    void SetState_XCorrection(double argValue);

    double GetState_YCorrection();

    void SetState_YCorrection(double argValue);

    /// <summary>
    /// UnmanagedType.I1 marshals the bool as a single byte instead of the default four-byte value.
    /// The native side must read and write one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CenterHorizontal();

    void SetState_CenterHorizontal([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CenterVertical();

    void SetState_CenterVertical([MarshalAs(UnmanagedType.I1)] bool argValue);

    int GetState_ParametersCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Parameter([In] int argIndex);

    int GetState_MetafilesCount();

    /// <summary>
    /// The metafile comes back as a raw pointer-sized handle. Its index parameter pairs with
    /// GetState_MetafilesCount, and the same index is used by GetState_MetafileUniqueKey and
    /// SendMetaPageToClipboard.
    /// </summary>
    nint GetState_Metafile(int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_MetafileUniqueKey(int argValue);

    void SendMetaPageToClipboard(int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputGenerator GetState_OutputGenerator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Source();

    #endregion

    #region Methods

    void ClearParameters();

    /// <summary>
    /// AddParameter appends a name and value pair that is then read back through
    /// GetState_ParametersCount and GetState_Parameter. ClearParameters empties that list.
    /// </summary>
    void AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

    void GenerateMetapages();

    [return: MarshalAs(UnmanagedType.I1)]
    bool BeginGeneration();

    /// <summary>
    /// argLocalyLoaded is marshaled as a one-byte bool, like the result of BeginGeneration.
    /// </summary>
    void EndGeneration([MarshalAs(UnmanagedType.BStr)] string argValue, [MarshalAs(UnmanagedType.I1)] bool argLocalyLoaded);

    void ApplyPrinterSettings([MarshalAs(UnmanagedType.Interface)] IEnhancedPrinterInfo argValue);

    void BeginPrinting();

    void Print();

    void EndPrinting();

    void PrintToFile();

    void SaveGeneratorSettings();

    #endregion
}

[ComVisible(true), Guid("B8980EB4-4FD1-4B92-96ED-8BD55FA4AF9B"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrinterPaperKindInfo
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();

    int GetState_SizeX();

    int GetState_SizeY();

    int GetState_PaperIndex();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PaperIndexUnknown();
}

[ComVisible(true), Guid("2EEFF684-9685-495E-977A-8F500B11159D"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ITOCGenerator
{
    void GenerateTOC([In][MarshalAs(UnmanagedType.Interface)] ITOCNode argRoot);
}

/// <summary>
/// These delegate types have no attributes naming a calling convention, so they marshal with the
/// interop default. The cancel check returns a one-byte bool.
/// </summary>
public delegate void TAllowCancelProcedure();

[return: MarshalAs(UnmanagedType.I1)]
public delegate bool TCheckCancelFunction();

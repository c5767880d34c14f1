/*
 * Declares the COM contracts of the output pipeline: a generator that takes parameters, paths and
 * callbacks and produces page sets, helpers that create and save generated pages, and interfaces
 * for pages, metafiles, hyperlinks, printers, output values and notifications. Every interface is
 * IUnknown-based with a fixed GUID, so native code binds by IID and vtable slot, not by name.
 * Under default interop each method's native form returns an HRESULT with the declared result as a
 * trailing out parameter, and a failing HRESULT reaches managed callers as an exception.
 */
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Outputs;
using RT_Workspace;
using rt_basic;
using System.Runtime.InteropServices;
using Basic;

namespace RT_Outputs;

/// <summary>
/// Member order is the vtable layout: inserting, removing or reordering a method shifts every later
/// slot and breaks existing native implementations or callers, even though the C# still compiles.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A4EF4BE4-C811-475F-83EE-20FD1D12FE31")]
public interface IOutputGenerator
{
    /// <summary>
    /// VariantBool marshals as a two-byte VARIANT_BOOL, with true as -1 and false as 0. This
    /// differs from the one-byte I1 used in IOutputGeneratorUtils, and each method must keep the
    /// form the native side expects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool RunGenerator();
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool RunPropertiesForm();
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool RunPreferencesForm();
    TDialogResult RunWizard(int argX, int argY);
    void ParameterTransferBegin();
    int GetParameterCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetParameterValue(int argIndex);
    void AddParameter([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    void ClearParameters();
    void ParameterTransferEnd();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    /// <summary>
    /// Delegates marked FunctionPtr reach native code as raw function pointers that the marshaller
    /// does not keep alive. The caller must hold a reference to each delegate for as long as native
    /// code may call it, or the garbage collector can reclaim it; the same holds for both delegates
    /// in SetGenerateCallbacks.
    /// </summary>
    void Initialize([MarshalAs(UnmanagedType.FunctionPtr)] TNotificationCallBack argddress, IntPtr argCallBackHandle, [MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.BStr)] string argPredefinedOutput, [In][MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
    void SetGenerateCallbacks([MarshalAs(UnmanagedType.FunctionPtr)] TAllowCancelProcedure argnAllowProc, [MarshalAs(UnmanagedType.FunctionPtr)] TCheckCancelFunction argCheckCancelFn);
    void SetOutputPath([In][MarshalAs(UnmanagedType.BStr)] string argTargetFolder);
    void SetOutputMediumType([In][MarshalAs(UnmanagedType.BStr)] string argOutputMediumType);
    /// <summary>
    /// The three records go in by value and are only read ([In]); argOutputValues is a raw pointer,
    /// so the caller owns the memory behind it and the marshaller checks nothing about its layout.
    /// </summary>
    int GeneratePageSet([In] TInputValues argInputValues, [In] TPageOptionsRecord argPageOptions, [In] TPrinterOptionsRecord argPrinterOptions, IntPtr argOutputValues, [MarshalAs(UnmanagedType.Interface)] IPublisher argPublisher);
    IntPtr GetPageHandle(int argPageIndex);
    /// <summary>
    /// Passed by ref so the callee writes defaults straight into the caller's record, which shows
    /// the changes once the call returns.
    /// </summary>
    void SetPageOptionsToDefault(ref TPageOptionsRecord argPageOptions);
    void Notify_BeginGeneratingOutputFile([In][MarshalAs(UnmanagedType.BStr)] string argGeneratedFileName);
    void Notify_FinishGeneratingOutputFile([In][MarshalAs(UnmanagedType.BStr)] string argGeneratedFileName);
    void Notify_BeginPrintingDocument([In][MarshalAs(UnmanagedType.BStr)] string argGeneratedFileName);
    void Notify_FinishPrintingDocument([In][MarshalAs(UnmanagedType.BStr)] string argGeneratedFileName);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentPath();
    void SetDocumentPath([In][MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
    [return: MarshalAs(UnmanagedType.Interface)]
    IProject GetProject();
    /// <summary>
    /// GetBoard, GetOutputSettings and GetBoardHandle return untyped pointers, so the caller must
    /// know what each points to; the marshaller adds no type or lifetime handling.
    /// </summary>
    IntPtr GetBoard();
    IntPtr GetOutputSettings();
    void CreateAndLoadPCB();
    IntPtr GetBoardHandle();
    [return: MarshalAs(UnmanagedType.Interface)]
    IGeneratedPage GetPageInterface(int argPageIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetExplicitTargetFileName();
    void SetExplicitTargetFileName([In][MarshalAs(UnmanagedType.BStr)] string argExplicitTargetFileName);
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool GetOpenOutputs();
    void SetOpenOutputs([MarshalAs(UnmanagedType.VariantBool)] bool argOpenOutputs);
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool GetAddToProject();
    void SetAddToProject([MarshalAs(UnmanagedType.VariantBool)] bool argAddToProject);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetTargetPrefix();
    void SetTargetPrefix([In][MarshalAs(UnmanagedType.BStr)] string argTargetPrefix);
    void PredictOutputFileNames([MarshalAs(UnmanagedType.Interface)] IStrings argFiles);
    void SetCurrentOutputjobFileFullPath([MarshalAs(UnmanagedType.BStr)] string argFullPath);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCurrentOutputjobFileFullPath();
    /// <summary>
    /// Returned as a bare interface (object), so the caller has to cast or query it for a concrete
    /// interface before use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOutputSettingsInterface();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4617170B-A438-47E1-AC33-80991D6679B0")]
public interface IOutputGeneratorUtils
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IGeneratedPage NewGeneratedPage([In] TInputValues argInputValues);
    /// <summary>
    /// Unlike IOutputGenerator, this bool is a one-byte I1, so a native implementation returns a
    /// single byte, not a VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveGeneratedPages([In][MarshalAs(UnmanagedType.Interface)] IOutputGenerator argOutputGenerator);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("39889B49-CCE6-41FD-AF2B-0ED51C9F68E0")]
public interface IOutputNotification : INotification
{
    int GetCode();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetConfigurationName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetOutJobFilename();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProjectFullPath();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D4CD1A35-DCE6-416A-8534-19E5B793AB9E")]
public interface IOutputerExtraInfo_ExporterWrapper
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFormat();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDocumentKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetScope();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("BB3EE9D4-4CE3-4337-BC81-67F900273B90")]
public interface IOutputValues
{
    int GetPageSetCount();
    void SetPageSetCount(int argValue);
    int GetDocumentCount();
    void SetDocumentCount(int argValue);
    TDocumentOutputValues GetDocumentData(int argIndex);
    void SetDocumentData(int argIndex, [In] TDocumentOutputValues argValue);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("19F7FDE6-DA8F-4BB6-AC73-797C7BABDA85")]
public interface IOutputGeneratorPrepare
{
    [return: MarshalAs(UnmanagedType.VariantBool)]
    bool GeneratePageSetPrepare([In] TInputValues argInputValues, [In] TPageOptionsRecord argPageOptions, [In] TPrinterOptionsRecord argPrinterOptions);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("161C4180-4E98-4E6C-9FF5-8B7080C27AB8")]
public interface IGeneratedPageMetafileCanvas : IGeneratedPageMetafile2
{
    /// <summary>
    /// This first slot must stay: later methods are found by position, so dropping it moves
    /// GetMetafileHandle and every method after it one slot earlier.
    /// </summary>
    void DoNotUse_GetMetafile_0();
    IntPtr GetMetafileHandle();
    void CloseCanvas();
    void OpenCanvas();
    IntPtr GetCanvasHandle();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILocatedHyperlinkList GetHyperlinkList();
    void SetHyperlinkList([In][MarshalAs(UnmanagedType.Interface)] ILocatedHyperlinkList argHyperlinkList);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("63CBD5F1-6DD6-4CE1-85B8-C71961690BA1")]
public interface IGeneratedPageMetafile3 : IGeneratedPageMetafile2
{
    /// <summary>
    /// As in IGeneratedPageMetafileCanvas, this slot and GetMetafileHandle lead the vtable, so the
    /// two interfaces agree on their first two slots and differ after them.
    /// </summary>
    void DoNotUse_GetMetafile_0();
    IntPtr GetMetafileHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMetafileName();
    int GetWidth();
    int GetHeight();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("04CC383C-50A6-46EE-BA83-794343F6DC0B")]
public interface ILocatedHyperlink
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IHyperlink GetHyperlink();
    [return: MarshalAs(UnmanagedType.Interface)]
    IRectangleD GetRegion();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E9A69730-097A-4CB3-B127-FA831D00B1D2")]
public interface IHyperlink
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayText();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetURL();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("006C671B-B075-4BDA-992D-B9AA88B1D5D3")]
public interface ILocatedHyperlinkList
{
    /// <summary>
    /// Hyperlinks are read by count and index; each ILocatedHyperlink pairs an IHyperlink with an
    /// IRectangleD region.
    /// </summary>
    int GetCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    ILocatedHyperlink GetLocatedHyperlinkByIndex(int argIndex);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9845E5FB-6901-4DAD-8F52-0C192D7ECE22")]
public interface IOutputGeneratorWithExtraInfo
{
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetExtraInfo();
    void SetExtraInfo([In][MarshalAs(UnmanagedType.Interface)] object argInfo);
    int GetExtraInfoType();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("ADACF619-2055-429D-A486-A6D7308FF69E")]
public interface IEnhancedPrinterInfo
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    /// <summary>
    /// Paper kinds are listed by count and index, and the current one is set by passing back an
    /// IPrinterPaperKindInfo interface rather than an index.
    /// </summary>
    int GetState_PaperKindCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrinterPaperKindInfo GetState_PaperKind(int argIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrinterPaperKindInfo GetState_CurrentPaperKind();
    void SetState_CurrentPaperKind([MarshalAs(UnmanagedType.Interface)] IPrinterPaperKindInfo argPaperKind);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ShowSettings();
    void SetAsDefault();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AE22AF50-C4BE-4615-AB8A-094E43B92529")]
public interface IGeneratedPage
{
    TDocumentOutputValues GetDocumentData();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetUniqueKey();
    /// <summary>
    /// The qualified names take TRect from rt_basic and TPoint from Basic, both imported above,
    /// whatever other types of the same name are in scope.
    /// </summary>
    rt_basic.TRect GetTileRectangle();
    TInputValues GetInputValues();
    /// <summary>
    /// Window sizes are unsigned 32-bit values, so a native width above Int32.MaxValue still reads
    /// correctly, but casting it to int for arithmetic can overflow.
    /// </summary>
    UInt32 GetWindowWidth();
    UInt32 GetWindowHeight();
    rt_basic.TRect GetViewPort();
    Basic.TPoint GetBoardOffSet();
}

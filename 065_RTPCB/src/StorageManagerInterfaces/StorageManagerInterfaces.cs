/*
 * Declares IUnknown-based COM interfaces for file storage. A top-level manager loads boards,
 * libraries and single components from file names and returns one sub-interface per file format
 * family. The per-format interfaces hold format probes, import and export calls, and string-fill
 * methods, and a global-vars interface has two accessors. Every method is bound by vtable slot in
 * declaration order, so adding, removing or reordering members, overloads included, shifts the
 * slots native callers use. Booleans cross as one-byte values and interface arguments as interface
 * pointers, so both sides must agree on these attributes.
 */
using System.Runtime.InteropServices;
using GlobalLoadingParams;
using RT_ParameterList;
using RT_PCB;

namespace StorageManagerInterfaces;

/// <summary>
/// The Guid names this exact member layout, so a change to the layout needs a new Guid under COM
/// rules.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D04C888C-EACD-4394-83CB-BB674EE7F07A")]
public interface IPCB_GlobalVars
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ParameterList_GlobalVars GetState_ParameterList();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Utility_GlobalVars GetState_Utility();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2E88FCFF-2094-4091-8D31-5D2FBE66FFDF")]
public interface IPCB_StorageManager
{
    /// <summary>
    /// The result and argInImport are each one-byte bools, and argFileName crosses as a COM string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadBoard(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard, [In] string argFileName,
        [MarshalAs(UnmanagedType.I1)] bool argInImport);

    /// <summary>
    /// This is the first of two LoadLibrary overloads. .NET gives each overload its own slot in
    /// declaration order, and an exported type library renames the second one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadLibrary([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argLibrary, [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.I1)] bool argSkipModels);

    /// <summary>
    /// argVersion and argOptions are plain by-value arguments. In the overload above, argSkipModels
    /// instead carries an explicit one-byte bool marshaling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadLibrary([In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argLibrary, [In] string argFileName, double argVersion,
        TStructuredStorageFileSectionImportOptions argOptions);

    /// <summary>
    /// The string result comes back as a BSTR that the runtime converts to a managed string and
    /// then frees.
    /// </summary>
    string LoadLibraryComponentParamsTOC(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argLibrary, [In] string argFileName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsCurrentFileKind(double argVersion,
        [MarshalAs(UnmanagedType.I1)] bool argCheckLatest);

    /// <summary>
    /// Each of the three trailing bools is marshaled as one byte. Dropping MarshalAs on any of them
    /// would make it a four-byte BOOL and change what the native side reads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibrary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard, [In] string argFileName,
        [In] string argPattern, [MarshalAs(UnmanagedType.I1)] bool argLoadModels,
        [MarshalAs(UnmanagedType.I1)] bool argAllowException,
        [MarshalAs(UnmanagedType.I1)] bool argSkipLayerKindMap);

    /// <summary>
    /// argVaultGUID is an out string: the callee supplies it and the runtime converts it on return,
    /// so any value the caller held before the call is not passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibraryVault(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard, [In] string argFileName,
        [In] string argPattern, out string argVaultGUID,
        [MarshalAs(UnmanagedType.I1)] bool argLoadModels);

    /// <summary>
    /// ASCII through OldLibrary are parameterless accessors for the per-format interfaces declared
    /// below. Each returns an interface pointer bound by that interface's own Guid and slot order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_ASCII ASCII();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Ver3 Binary3();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Ver4 Binary4();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Ver5 Binary5();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Ver6 Binary6();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Lib_Ver5 LibBinary5();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_Lib_Ver6 LibBinary6();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager_OldLibrary OldLibrary();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ParameterManager ParameterManager();

    [return: MarshalAs(UnmanagedType.I1)]
    bool FillStringsFromLibrary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings argStrings);

    /// <summary>
    /// This Get/Set pair holds a second IPCB_StorageManager of the same interface type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StorageManager GetState_RelativeStorageManager();

    void SetState_RelativeStorageManager(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_StorageManager argValue);

    /// <summary>
    /// GetState_GlobalVars has no setter, while the external variant has both accessors. Only the
    /// external global vars can be replaced through this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_GlobalVars GetState_GlobalVars();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_GlobalVars GetState_ExternalGlobalVars();

    void SetState_ExternalGlobalVars(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_GlobalVars argValue);
}

/// <summary>
/// Its two Export_ToFile_LIB5Binary overloads differ in whether a file name and a library are
/// passed alongside the board.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("0255E39D-CB35-4700-AE8F-127690DD44FD")]
public interface IPCB_StorageManager_Lib_Ver5
{
    void Import_FromFile_LIB5Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);

    void Export_ToFile_LIB5Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    /// <summary>
    /// This probe takes only a file name and answers with a one-byte flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB5LibBinary(
        [In] string argFileName);

    void FillStringsFromLibrary5File(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings argStrings);

    /// <summary>
    /// The second export overload is declared after the probe and FillStringsFromLibrary5File, so
    /// its slot comes after theirs and not next to the first overload.
    /// </summary>
    void Export_ToFile_LIB5Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibrary5File(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] string argFileName,
        [In] string argPattern);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F28EF2A5-1AA5-4E52-9FCE-097CDDA7B992")]
public interface IPCB_StorageManager_Lib_Ver6
{
    string ReadComponentParamsTOC_FromFile_LIB6Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);

    /// <summary>
    /// There are two component loaders here: this flag-based one, and a second that returns a vault
    /// GUID through an out string and takes only the load-models flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibrary6File(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] string argFileName,
        [In] string argPattern,
        [MarshalAs(UnmanagedType.I1)] bool argLoadModels,
        [MarshalAs(UnmanagedType.I1)] bool argAllowException,
        [MarshalAs(UnmanagedType.I1)]
        bool argSkipLayerKindMap);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibrary6File(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard, [In] string argFileName, [In] string argPattern,
        out string argVaultGUID, [MarshalAs(UnmanagedType.I1)] bool argLoadModels);

    void Export_ToFile_LIB6Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    /// <summary>
    /// These two file-name exports differ in their middle arguments: a board plus a library in this
    /// one, and the library alone in the next. Only the next one takes argSynchronizeLayerKinds.
    /// </summary>
    void Export_ToFile_LIB6Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);

    void Export_ToFile_LIB6Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary,
        [MarshalAs(UnmanagedType.I1)] bool argSynchronizeLayerKinds);

    /// <summary>
    /// This import also takes an options argument, which Import_FromFile_LIB5Binary does not. It is
    /// marked [In] even though it is passed by value.
    /// </summary>
    void Import_FromFile_LIB6Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary, [In] TStructuredStorageFileSectionImportOptions argOptions);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB6LibBinary(
        [In] string argFileName);

    /// <summary>
    /// argVersion is passed by reference, so the callee reads the caller's variable and anything it
    /// writes there is visible after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB6LibBinary([In] string argFileName, ref double argVersion);

    void FillStringsFromLibrary6File(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings argStrings);

    /// <summary>
    /// This method takes no file name, unlike the other file-reading members here; the library
    /// argument is its only input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMechanicalLayerKindMap Import_LayerKindMapping_FromFile_LIB6Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FDD7C85E-6985-4DF2-853B-A0774E7E165F")]
public interface IPCB_StorageManager_OldLibrary
{
    /// <summary>
    /// This is the interface's only member. It returns a one-byte flag, whereas the LIB5 and LIB6
    /// import methods are void.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool OLDLibrary_Import_FromFile(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argComponentLibrary);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7541145E-8F63-49C0-8CEF-13B986CB5058")]
public interface IPCB_StorageManager_Ver3
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB3LibBinary([In] string argFileName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB3Binary(
        [In] string argFileName);

    /// <summary>
    /// argSilent is one-byte like every other bool in these interfaces.
    /// </summary>
    void Export_ToFile_PCB3Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [MarshalAs(UnmanagedType.I1)] bool argSilent);

    void Export_ToFile_Lib3Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibrary3File(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] string argFileName,
        [In] string argPattern);

    void Import_FromFile_PCB3Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    /// <summary>
    /// Import_FromFile_Lib3Binary has two overloads, one taking a board and one a library, and each
    /// has its own slot.
    /// </summary>
    void Import_FromFile_Lib3Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    void Import_FromFile_Lib3Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argLibrary);

    void FillStringsFromLibrary3File(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings argStrings);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("21971C9B-A3ED-43CC-B8AE-EACE5AC9D151")]
public interface IPCB_StorageManager_Ver4
{
    /// <summary>
    /// The board probe and the library probe both take just a file name. The board export and
    /// import take a file name too, but the library export and import below do not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB4Binary([In] string argFileName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsPCB4LibBinary(
        [In] string argFileName);

    void Export_ToFile_PCB4Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [MarshalAs(UnmanagedType.I1)] bool argSilent);

    void Import_FromFile_PCB4Binary(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    void Export_ToFile_Lib4Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard);

    void Import_FromFile_Lib4Binary(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Library argLibrary);

    /// <summary>
    /// This loader has the same three-argument shape as LoadComponentFromLibrary3File and
    /// LoadComponentFromLibrary5File, without the model, exception and layer-map flags of the LIB6
    /// loader.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent LoadComponentFromLibraryFile(
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_Board argBoard,
        [In] string argFileName,
        [In] string argPattern);

    void FillStringsFromLibraryFile(
        [In] string argFileName,
        [In] [MarshalAs(UnmanagedType.Interface)]
        IPCB_WideStrings argStrings);
}

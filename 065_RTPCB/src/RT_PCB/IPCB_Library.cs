/*
 * Declares the COM interface through which managed code works with a native PCB library object.
 * Through it, code reads or switches the current component, creates, registers, looks up and
 * removes components, walks them by index or through the iterator and loader-saver objects it
 * creates, and reads or sets string state values. The interface derives from IUnknown only, so the
 * runtime binds each method to a vtable slot by declaration order. Inserting, removing or
 * reordering members shifts every later slot and calls the wrong native method.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5473B29F-421B-4F73-AF00-53C80A8BA096")]
public interface IPCB_Library {
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent GetState_CurrentComponent();

    void SetState_CurrentComponent([In, MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Board GetState_Board();

    /// <summary>
    /// I1 marshals the bool as a single byte, whereas the default four-byte BOOL would read the
    /// wrong width from the native return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool RegisterComponent([MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DeRegisterComponent([MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);

    string GetUniqueCompName([In] string argTestCompName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent CreateNewComponent();

    /// <summary>
    /// The component is passed by reference, so the native call may overwrite the caller's variable
    /// and it should not be assumed to hold the same object afterwards.
    /// </summary>
    void RemoveComponent([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibComponent argComponent);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent GetComponentByName([In] string argCompName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SetBoardToComponentByName([In] string argCompName);

    void Navigate_FirstComponent();

    void SetCurrentComponentReference(int argX, int argY);

    /// <summary>
    /// Iterators come from this method and are handed back by reference to LibraryIterator_Destroy,
    /// which may change the caller's variable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibraryIterator LibraryIterator_Create();

    void LibraryIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibraryIterator argIterator);

    /// <summary>
    /// The path travels as a BSTR and both flags as one-byte bools.
    /// </summary>
    void SplitIntoComponents([In, MarshalAs(UnmanagedType.BStr)] string argOutputDirectoryPath, [MarshalAs(UnmanagedType.I1)] bool argOverwriteExistingFile, [MarshalAs(UnmanagedType.I1)] bool argRemoveBadCharactersFromName);

    /// <summary>
    /// argErrorMsg is a BSTR passed by reference, so the callee can write a message back into the
    /// caller's string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool LinkDocumentToReleaseVault([MarshalAs(UnmanagedType.BStr)] string argParameters,
        [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ReleaseDocument([MarshalAs(UnmanagedType.BStr)] string argParameters,
        [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibraryLoaderSaver LibraryLoaderSaver_Create();

    /// <summary>
    /// Like the iterator pair, the loader-saver made by LibraryLoaderSaver_Create is returned here
    /// by reference.
    /// </summary>
    void LibraryLoaderSaver_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibraryLoaderSaver argLoaderSaver);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent GetComponent(int argI);

    int ComponentCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LibComponent AddComponent([In, MarshalAs(UnmanagedType.BStr)] string argName);

    void RefreshView();

    /// <summary>
    /// Strings without MarshalAs still travel as BSTR, the default for string members of COM
    /// interfaces.
    /// </summary>
    string GetState_VaultGUID();

    void SetState_VaultGUID(string argValue);

    string GetState_FolderGUID();

    void SetState_FolderGUID(string argValue);

    string GetState_LifeCycleDefinitionGUID();

    void SetState_LifeCycleDefinitionGUID(string argValue);

    string GetState_RevisionNamingSchemeGUID();

    void SetState_RevisionNamingSchemeGUID(string argValue);

    /// <summary>
    /// Returns a native-sized integer, 4 bytes in a 32-bit process and 8 in a 64-bit one.
    /// </summary>
    nint I_ObjectAddress();

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasServerDocument();

    int GetState_LibraryID();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ComponentUpdateOptions GlobalComponentUpdateOptions();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSingleComponentMode();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSimpleDesignMode();

    void Navigate_Component([MarshalAs(UnmanagedType.BStr)] string argComponentName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveComponentWithLibrary(string argComponentName, string argFileName);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveEmptyLibrary(string argFileName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaLibrary GetState_PadViaLibrary();

    string GetState_GridNGuides();

    void SetState_GridNGuides([In] string argValue);

    string GetState_FileName();
}

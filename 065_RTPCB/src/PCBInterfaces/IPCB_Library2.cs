/*
 * Extends the native PCB library interface for managed callers with component management, paired
 * create and destroy calls for iterators and loader-savers, vault and release metadata, saving,
 * and layer mapping state. A second interface covers library save and load housekeeping such as
 * layer state, component insertion and the last new component name. Both are IUnknown-based, so
 * each method binds to a vtable slot by its position in the declaration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using RT_PCB;
using PCBInterfaces;

namespace PCBInterfaces
{
    // IPCB_Library2 interface - extended library management interface
    [ComVisible(true)]
    [Guid("36FA9A3F-0CF8-4829-9A2B-103F643A9E9A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Library2 : IPCB_Library
    {
        /// <summary>
        /// The current component can be read and replaced; SetState_BoardToComponent and
        /// SetBoardToComponentByName below take a component or its name instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent GetState_CurrentComponent();
        void SetState_CurrentComponent([In, MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        /// <summary>
        /// Register and deregister report their outcome as one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RegisterComponent([MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeRegisterComponent([MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argComponent);
        string GetUniqueCompName([In] string argTestCompName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent CreateNewComponent();
        /// <summary>
        /// The component is passed by reference, so the native side can write back to the caller's
        /// variable; re-read it after the call instead of assuming it still holds the same
        /// component.
        /// </summary>
        void RemoveComponent([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibComponent argComponent);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent GetComponentByName([In] string argCompName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetBoardToComponentByName([In] string argCompName);
        void Navigate_FirstComponent();
        void SetCurrentComponentReference(int argX, int argY);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibraryIterator LibraryIterator_Create();
        void LibraryIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibraryIterator argIterator);
        /// <summary>
        /// The output directory crosses as a BSTR; the two flags cross as one-byte bools.
        /// </summary>
        void SplitIntoComponents([In, MarshalAs(UnmanagedType.BStr)] string argOutputDirectoryPath, [MarshalAs(UnmanagedType.I1)] bool argOverwriteExistingFile, [MarshalAs(UnmanagedType.I1)] bool argRemoveBadCharactersFromName);
        /// <summary>
        /// The error message is an in/out BSTR, so both the bool result and the text written back
        /// by the native side are available after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LinkDocumentToReleaseVault([MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseDocument([MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg);
        /// <summary>
        /// Created and destroyed in a pair, like the library iterator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibraryLoaderSaver LibraryLoaderSaver_Create();
        void LibraryLoaderSaver_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_LibraryLoaderSaver argLoaderSaver);
        /// <summary>
        /// Together with ComponentCount this gives an index-based walk over the library's
        /// components.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent GetComponent(int argI);
        int ComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent AddComponent([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void RefreshView();
        /// <summary>
        /// Vault, folder, lifecycle and revision scheme GUIDs are held as plain strings, marshaled
        /// with the default BSTR.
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
        /// The suffixed I_ObjectAddress_IPCB_Library2 further down is a separate slot, so both keep
        /// their own positions.
        /// </summary>
        IntPtr I_ObjectAddress();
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
        /// <summary>
        /// Both save calls report their result as a one-byte bool; their string arguments use
        /// default BSTR marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveComponentWithLibrary(string argComponentName, string argFileName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveEmptyLibrary(string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaLibrary GetState_PadViaLibrary();
        string GetState_GridNGuides();
        void SetState_GridNGuides([In] string argValue);
        string GetState_FileName();
        void ClearAllCompGuidesNGrids();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_BoardToComponent([MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argLibComponent);
        IntPtr I_ObjectAddress_IPCB_Library2();
        /// <summary>
        /// The layer kind map and the layer-to-layer mapping each have a getter and setter passed
        /// as COM interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayersMap GetState_LayerToLayerMapping();
        void SetState_LayerToLayerMapping([In, MarshalAs(UnmanagedType.Interface)] ILayersMap argValue);
        /// <summary>
        /// Sets the name that GetState_FileName reads.
        /// </summary>
        void SetFileName([In] string argFilename);
    }

    // IPCB_Library_SaveLoadParameters interface
    [ComVisible(true)]
    [Guid("62E45B4A-B0B0-4B3D-BE9B-63D0EAE1A13E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Library_SaveLoadParameters
    {
        /// <summary>
        /// Saving and restoring the layers and pairs state are separate calls.
        /// </summary>
        void SaveStateLayersAndPairs();
        void SynchronizeLayerKinds();
        void RestoreStateLayersAndPairs();
        void Insert([In, MarshalAs(UnmanagedType.Interface)] IPCB_LibComponent argLibComponent);
        void DeleteAll();
        string GetState_LastNewCompName();
        void SetState_LastNewCompName([In] string argValue);
        /// <summary>
        /// Takes no argument; the new component state is set by the call alone.
        /// </summary>
        void SetState_CreateNewComponent();
        void UpdateOwnerBoard();
    }
}

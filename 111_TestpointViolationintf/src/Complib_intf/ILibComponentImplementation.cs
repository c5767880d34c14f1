/*
 * Declares the COM contract, bound through IUnknown vtables, that the host implements for a
 * library component. It covers paired getters and setters for its maps, pattern, owner library,
 * height, description, identifiers and flags, along with creation set-up, release preparation,
 * primitive transfer to and from the board, and saving. The native side binds by vtable slot, so
 * the declaration order must match the host's exactly. Inserting, removing or reordering a member
 * shifts every later slot.
 */
using System.Runtime.InteropServices;

namespace Complib_intf
{
    /// <summary>
    /// The host's implementation of a library component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibComponentImplementation : Datalib0_intf.IGroupImplementation
    {
        /// <summary>
        /// Interface-typed values cross as COM interface pointers. With no PreserveSig, each member
        /// is called as an HRESULT-returning method whose result comes back through a hidden out
        /// slot, so a failure code from the host surfaces as a COMException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetProperty_LayerKindMap();
        void SetProperty_LayerKindMap([MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap GetProperty_LayersMap();
        void SetProperty_LayersMap([MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argValue);
        /// <summary>
        /// BStr strings are converted to and from COM BSTRs on every call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Pattern();
        void SetProperty_Pattern([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] DiePadBondInfo_intf.IDiePadBondInfoImplementation GetProperty_DiePadBondInfo();
        void SetProperty_DiePadBondInfo([MarshalAs(UnmanagedType.Interface)] DiePadBondInfo_intf.IDiePadBondInfoImplementation arg0);
        [return: MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryImplementation GetProperty_OwnerLib();
        void SetProperty_OwnerLib([MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryImplementation arg0);
        int GetProperty_Height();
        void SetProperty_Height(int argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Description();
        void SetProperty_Description([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// IntPtr values pass through unconverted; the marshaller neither allocates nor frees what
        /// they point to.
        /// </summary>
        System.IntPtr GetProperty_ComponentUndoRedo();
        void SetProperty_ComponentUndoRedo(System.IntPtr argValue);
        /// <summary>
        /// I1 marshals bool as a single byte rather than the four-byte default, and it must agree
        /// with the width the host uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InAutoSave();
        void SetProperty_InAutoSave([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_GridNGuides();
        void SetProperty_GridNGuides([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_ItemGUID();
        void SetProperty_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_RevisionGUID();
        void SetProperty_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        RT_Workspace.TComponentKind GetProperty_ComponentKind();
        void SetProperty_ComponentKind(RT_Workspace.TComponentKind argValue);
        System.IntPtr GetProperty_PadViaLibrary();
        void SetProperty_PadViaLibrary(System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap GetProperty_FLayersMap();
        void SetProperty_FLayersMap([MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InTransferAllPrimitives();
        void SetProperty_InTransferAllPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// These two setters have no matching getters in this interface.
        /// </summary>
        void SetProperty_UniqueIDDirect([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_PatternDirect([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The two InitAfterCreation overloads each take their own vtable slot, in the order
        /// declared.
        /// </summary>
        void InitAfterCreation_ILibComponentImplementation();
        void InitAfterCreation_ILibComponentImplementation([MarshalAs(UnmanagedType.Interface)] Complib_intf.IPCBComponentLibraryImplementation arg0);
        [return: MarshalAs(UnmanagedType.BStr)] string Name();
        [return: MarshalAs(UnmanagedType.I1)] bool GetEnabledForRelease();
        void SetEnabledForRelease([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetExistingItemGUID();
        void SetExistingItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetExistingRevisionGUID();
        void SetExistingRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetContentTypeGUID();
        /// <summary>
        /// A third InitAfterCreation, taking a data-model primitive, comes later and has its own
        /// slot as well.
        /// </summary>
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.I1)] bool NeedsReleasedFolder();
        [return: MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_Item PrepareItem();
        [return: MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision PrepareItemRevision();
        /// <summary>
        /// An untyped object return is marshalled as a VARIANT by default.
        /// </summary>
        object PrepareItemRevisionLinks();
        [return: MarshalAs(UnmanagedType.BStr)] string PrepareMessage();
        void PrepareReleasedFolder([MarshalAs(UnmanagedType.BStr)] string argFolderPath);
        [return: MarshalAs(UnmanagedType.I1)] bool CanRelease();
        void TransferAllPrimitivesBackFromBoard();
        void TransferAllPrimitivesOntoBoard();
        void SaveToFile([MarshalAs(UnmanagedType.BStr)] string argVFSAddress);
        [return: MarshalAs(UnmanagedType.I1)] bool ClearAllGridsNGuides();
        /// <summary>
        /// Both the argument flag and the result use the one-byte bool form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool SaveModelToFile([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argSaveAsPart);
        void UpdateDiePads();
        double GetProperty_Area();
        void SetProperty_Area(double argValue);
        /// <summary>
        /// Dimensions and smart unions are read-only here, since no setters are declared for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] Complib_intf.IDimensionsStorageImplementation GetProperty_Dimensions();
        [return: MarshalAs(UnmanagedType.Interface)] Complib_intf.ISmartUnionsStorageImplementation GetProperty_SmartUnions();
    }
}

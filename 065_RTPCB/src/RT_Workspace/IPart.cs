/*
 * Declares the COM-visible contract for reading and partly editing a part object from managed
 * code. It covers identity and cross-probe strings, owner documents, net and sheet indices,
 * location and bounding geometry, designators, pins, implementations and library source data.
 * Although it inherits IDMObject, the interface is IUnknown-based, so the members it shares with
 * that base are repeated first, from DM_ObjectAdress through DM_IsPartOfReuseBlock, and the
 * part-specific members follow. Parameters, pins and implementations are fetched by int index next
 * to separate count members, and a few setters sit beside getters for the old and new part IDs and
 * the VCS project.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The GUID is the identity native callers ask for. InterfaceIsIUnknown gives a vtable of
    /// IUnknown's three methods followed by these members in declaration order, so inserting,
    /// removing or reordering any member shifts every later slot and breaks binary compatibility
    /// with the native side.
    /// </summary>
    [ComVisible(true)]
    [Guid("55054E39-DB04-4E9C-9635-3A947FA0AD23")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPart : IDMObject
    {
        /// <summary>
        /// Returns a raw native pointer with no marshalling; the runtime neither owns nor tracks
        /// what it points to, so its meaning depends entirely on the native object staying alive.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the result as one signed byte instead of the four-byte Win32 BOOL that bool
        /// would otherwise default to; most other bool members here use U1, also one byte, and both
        /// read any nonzero byte as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_LocationY();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_GeneralField();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LocationString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LongDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ShortDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectKindStringForCrossProbe();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PrimaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SecondaryCrossProbeString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullCrossProbeString();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ImageIndex();
        /// <summary>
        /// Interface-marshalled results arrive as runtime-callable wrappers around native COM
        /// pointers, and a null native pointer comes back as null, so owner-document results need a
        /// null check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        /// <summary>
        /// BStr results are copied into managed strings and the marshaller frees the native BSTR,
        /// so the caller has nothing to release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_ValidForNavigation();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Flat();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_Sheet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NetIndex_SubNet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Logical();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_SheetIndex_Physical();
        /// <summary>
        /// These two return untyped native handles that the runtime does not reference-count, while
        /// DM_PcbHandle and DM_SchHandle just below return BSTR strings instead.
        /// </summary>
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// The VCS project crosses as a bare IUnknown, so managed code sees only object and must
        /// cast it to a known interface to use it; DM_SetVCSProject takes the same form, marked In
        /// so nothing is copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.IUnknown)] object argValue);
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue(
            [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsDDMHarnessObject();
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Pins are fetched one at a time by a plain 32-bit int index, as are implementations just
        /// below; DM_PinCount, DM_ImplementationCount and DM_AllPinCount are separate members
        /// further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Pins(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentImplementation DM_Implementations(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentImplementation DM_CurrentImplementation([MarshalAs(UnmanagedType.BStr)] string argType);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_PinCount();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ImplementationCount();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_DesignatorLocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_DesignatorLocationY();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ReferenceLocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ReferenceLocationY();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_CenterLocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_CenterLocationY();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_FirstPinLocationX();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_FirstPinLocationY();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Layer();
        /// <summary>
        /// R8 returns the rotation as an eight-byte double, the only floating-point member in this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.R8)]
        double DM_Rotation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Footprint();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Comment();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SubProject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ChildVHDLEntity();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PhysicalDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullPhysicalDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullLogicalDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullPhysicalDesignatorForDisplay();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullLogicalDesignatorForDisplay();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ChildProjectSheet();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_InstanceCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LogicalDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_AssignedDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculatedDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueIdName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueIdPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PartType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_LibraryReference();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ConfiguratorName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ConfigurationParameters();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceUniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceHierarchicalPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SourceDesignator();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Description();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_PartID();
        /// <summary>
        /// The display mode comes back as a single unsigned byte, not an int, so its values are
        /// limited to 0 through 255.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        byte DM_DisplayMode();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_MaxPartCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_LogicalOwnerDocument();
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_ChannelOffset();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_DesignatorLocked();
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_PartIdLocked();
        TComponentKind DM_ComponentKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NewDesignator();
        /// <summary>
        /// The old and new part IDs each have a getter returning I4 and a setter taking a plain int
        /// with no MarshalAs, so both directions carry a 32-bit value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_OldPartId();
        void DM_SetOldPartId(int argValue);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_NewPartId();
        void DM_SetNewPartId(int argValue);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_Height();
        void DM_AddConfigurationParameters();
        /// <summary>
        /// The component handle goes in as a BSTR; DM_ExternalPartHandle further down also returns
        /// a BSTR.
        /// </summary>
        void DM_SetExternalPartHandle([MarshalAs(UnmanagedType.BStr)] string argPCBComponentHandle);
        [return: MarshalAs(UnmanagedType.I4)]
        int DM_AllPinCount();
        /// <summary>
        /// Returns an IPart interface pointer. The argument is typed IDMObject despite its name
        /// argDocument, so any interface pointer of that type can be passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_Replicate([In][MarshalAs(UnmanagedType.Interface)] IDMObject argDocument);
        void DM_SetFootprintItemGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetFootprintRevisionGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ExternalPartHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DatabaseTableName();
        /// <summary>
        /// This is the last vtable slot; a new member has to go after it to keep every existing
        /// position intact.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool DM_IsWireTermination();
    }
}

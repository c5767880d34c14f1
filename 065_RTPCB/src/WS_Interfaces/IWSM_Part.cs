/*
 * Declares COM-visible, IUnknown-based interop interfaces through which managed code reaches
 * workspace design objects: a part with its parameters, pins, implementations, designators and
 * library links, plus schematic, PCB and polyline entity views. IWSM_Part extends IPart and hands
 * out its schematic view through SchEntity, while the part and polyline schematic interfaces
 * extend IWSM_SchEntity. Each method takes a vtable slot in declaration order. The member order,
 * the Guid values and the marshaling attributes must therefore match the native implementation
 * exactly. Inserting, removing or reordering a member shifts every later slot.
 */
using System;
using System.Runtime.InteropServices;
using DXP_Interfaces;
using RT_Workspace;
using RT_Library;
using Basic;
using Rt_Schematic;
using RT_PCB;
using rt_basic;

namespace WS_Interfaces
{   
    #region WSM_Part

    /// <summary>
    /// InterfaceIsIUnknown gives a plain vtable with no IDispatch, so calls are bound early, and
    /// the Guid is the IID requested through QueryInterface. No member carries PreserveSig, so each
    /// method is treated as returning an HRESULT with the declared result as a trailing out value.
    /// A failing HRESULT surfaces in managed code as an exception rather than a return value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("393C2E1E-F2C6-41FE-81AB-9ADE391EF6A5")]
    public interface IWSM_Part:IPart 
    {        
        /// <summary>
        /// The raw address is passed through untouched: the marshaler neither wraps nor
        /// reference-counts it, so it stays meaningful only while the underlying object is alive.
        /// </summary>
        IntPtr DM_ObjectAdress();
        /// <summary>
        /// Index accessor paired with DM_ParameterCount below. The returned interface pointer is
        /// wrapped by the runtime in a callable wrapper; which indexes are accepted is decided by
        /// the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the result as a single byte rather than the two-byte VARIANT_BOOL that COM
        /// bool marshaling uses by default, so the native side must write one byte, with zero read
        /// as false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
        /// <summary>
        /// BStr means the native side allocates the string and the marshaler copies it into a
        /// managed string and then frees the BSTR.
        /// </summary>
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
        int DM_ImageIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_OwnerDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_OwnerDocumentFullPath();
        int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ValidForNavigation();
        int DM_NetIndex_Flat();
        int DM_NetIndex_Sheet();
        int DM_NetIndex_SubNet();
        int DM_SheetIndex_Logical();
        int DM_SheetIndex_Physical();
        /// <summary>
        /// The PCB and schematic handles are exposed twice, as raw pointers here and as strings in
        /// DM_PcbHandle and DM_SchHandle, and each form has its own slot.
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
        /// The project is typed only as Object and crosses as a bare interface pointer, so no
        /// particular interface is enforced at this boundary; DM_SetVCSProject below takes the same
        /// kind of value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object DM_GetVCSProject();
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// Returned by value, so the managed TWorkspaceObjectId must have the same size as the
        /// native value.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// Rectangles come back by value; the layout of TRect must match the native struct field
        /// for field, or the coordinates are read from the wrong offsets.
        /// </summary>
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Pins and implementations follow the same index-plus-count pattern as parameters:
        /// DM_PinCount and DM_ImplementationCount give the matching totals.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Pins(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentImplementation DM_Implementations(int argIndex);
        /// <summary>
        /// Unlike DM_Implementations, this selects an implementation by a type string rather than
        /// by position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentImplementation DM_CurrentImplementation([MarshalAs(UnmanagedType.BStr)] string argType);
        int DM_PinCount();
        int DM_ImplementationCount();
        int DM_DesignatorLocationX();
        int DM_DesignatorLocationY();
        int DM_ReferenceLocationX();
        int DM_ReferenceLocationY();
        int DM_CenterLocationX();
        int DM_CenterLocationY();
        int DM_FirstPinLocationX();
        int DM_FirstPinLocationY();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Layer();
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
        int DM_PartID();
        /// <summary>
        /// Declared as Byte, so exactly one byte crosses the boundary.
        /// </summary>
        Byte DM_DisplayMode();
        int DM_MaxPartCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_LogicalOwnerDocument();
        int DM_ChannelOffset();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_DesignatorLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_PartIdLocked();
        TComponentKind DM_ComponentKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NewDesignator();
        /// <summary>
        /// The old and new part ids each have a getter and a setter in adjacent slots, so the pairs
        /// must stay together and in this order.
        /// </summary>
        int DM_OldPartId();
        void DM_SetOldPartId(int argValue);
        int DM_NewPartId();
        void DM_SetNewPartId(int argValue);
        int DM_Height();
        void DM_AddConfigurationParameters();
        void DM_SetExternalPartHandle([MarshalAs(UnmanagedType.BStr)] string argPCBComponentHandle);
        int DM_AllPinCount();
        /// <summary>
        /// Takes an IDMObject parameter named argDocument and returns a plain IPart rather than
        /// IWSM_Part, so callers need a cast or QueryInterface to reach the extended members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_Replicate([In, MarshalAs(UnmanagedType.Interface)] IDMObject argDocument);
        void DM_SetFootprintItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetFootprintRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ExternalPartHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DatabaseTableName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsWireTermination();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryUpdatePartOptions LibUpdateOptions();
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelChanges ModelChanges();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasUniqueID();
        /// <summary>
        /// Hands out the schematic-side view of this part through the IWSM_PartSchEntity interface
        /// declared below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PartSchEntity SchEntity();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NewDesignatorLocked();
        /// <summary>
        /// These Get/Set accessors are separate slots from DM_UniqueIdName and DM_UniqueIdPath
        /// above, even though the names overlap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetUniqueIdName();
        void SetUniqueIdName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetUniqueIdPath();
        void SetUniqueIdPath([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The old and current designator-record flags are both one-byte booleans in each
        /// direction, matching the I1 convention used for the other bool members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOldHasDesignatorRecord();
        void SetOldHasDesignatorRecord([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetBandId();
        void SetBandId([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetHasDesignatorRecord();
        void SetHasDesignatorRecord([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOldDesignator();
        void SetOldDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOldPhysicalDesignator();
        void SetOldPhysicalDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The setters from here down take a single [In] argument, which is marshaled only from
        /// managed to native code.
        /// </summary>
        void SetCalculatedDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDesignatorLocked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPartIdLocked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetNewDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLogicalDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetPartType([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetUseLibraryName([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetUseDBTableName([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetLibIdentifierKind([In] TLibIdentifierKind argValue);
        void SetLibraryIdentifier([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDesignItemID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSymbolReference([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSourceLibraryName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetComponentKind([In] TComponentKind argValue);
        void SetDatabaseTableName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSymbolVaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSymbolItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetSymbolRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Builds an implementation entry from a schematic implementation object and returns it as
        /// IWSM_ComponentImplementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_ComponentImplementation AddImplementationFrom([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argSchImpl);
        /// <summary>
        /// The flag is passed as a single byte.
        /// </summary>
        void AddVirtualParameters([MarshalAs(UnmanagedType.I1)] bool argIsLibraryComponent);
    }

    #endregion
    
    #region WSM_PartSchEntity

    /// <summary>
    /// COM interop does not carry interface inheritance into the vtable, so the slots of this
    /// interface begin after the IUnknown methods with the members declared here, not with those of
    /// IWSM_SchEntity.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CAC19792-0B67-4D96-BA73-E4209DD9A1A4")]
    public interface IWSM_PartSchEntity : IWSM_SchEntity
    {
        /// <summary>
        /// Qualified with Rt_Schematic because RT_PCB is also imported. The qualification also
        /// picks which TObjectId crosses the boundary, and the PCB entity below uses the other one.
        /// </summary>
        Rt_Schematic.TObjectId GetObjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        /// <summary>
        /// TCoordRect is passed by value in both directions, so its managed layout must match the
        /// native struct.
        /// </summary>
        TCoordRect GetBoundingRectangle();
        void SetBoundingRectangle([In] TCoordRect argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGraphicalObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPolygonObject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        /// <summary>
        /// Returns the copy through the IWSM_SchEntity base interface rather than
        /// IWSM_PartSchEntity.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_SchEntity Replicate();
        void UniqueSharedData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSimpleCalculatedString();
    }

    #endregion
    
    #region WSM_PcbEntity

    /// <summary>
    /// Stands alone with no base interface, and unlike the schematic entities it has no setter for
    /// its bounding rectangle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1527DC16-A1EF-418A-9BA6-5279C8B95C9D")]
    public interface IWSM_PcbEntity
    {
        /// <summary>
        /// Qualified with RT_PCB to pick the PCB-side TObjectId over the schematic one brought in
        /// by the other using directive.
        /// </summary>
        RT_PCB.TObjectId GetObjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIdentifier();
        TV6_Layer GetLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsLibComponent();
        /// <summary>
        /// Read here and written through SetUnionIndex further down. The handle is likewise read by
        /// GetHandle and written by SetHandle.
        /// </summary>
        int GetUnionIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        TCoordRect GetBoundingRectangle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        void SetUnionIndex([In] int argValue);
        void SetHandle([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PcbEntity Replicate();
    }

    #endregion
    
    #region WSM_PolyLineSCHEntity

    /// <summary>
    /// Opens with the same members in the same order as IWSM_PartSchEntity. It then adds vertex
    /// access, but the two vtables are still separate and identified by their own Guid values.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("45A07CA4-32C8-4ACF-838D-B5CCF65C9386")]
    public interface IWSM_PolyLineSCHEntity : IWSM_SchEntity
    {
        Rt_Schematic.TObjectId GetObjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        TCoordRect GetBoundingRectangle();
        void SetBoundingRectangle([In] TCoordRect argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGraphicalObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPolygonObject();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_SchEntity Replicate();
        void UniqueSharedData();
        /// <summary>
        /// GetVerticesCount gives the total for the index passed to GetVertex, and each vertex
        /// comes back by value as a TLocation.
        /// </summary>
        int GetVerticesCount();
        TLocation GetVertex(int argIndex);
    }

    #endregion

}

using System;
using System.Runtime.InteropServices;

using rt_basic;
using RT_PCB;
using RT_Workspace;
using Rt_Schematic;

namespace WS_Interfaces
{
    /// <summary>
    /// Workspace data model object. The DM_ members up to DM_IsPartOfReuseBlock repeat, in the same
    /// order, those of IWSM_Configuration and IWSM_DeviceSheetFolder, because COM vtable layout
    /// depends on declaration order; never reorder or insert members here.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("244E4B1E-2251-4627-8FD0-11BD60D8437F")]
    public interface IWSM_DMObject : IDMObject
    {
        /// <summary>
        /// Raw object address, not an interface reference; it is valid only while the object lives.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        int DM_LocationX();

        int DM_LocationY();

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

        IntPtr DM_PCBObjectHandle();

        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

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

        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        //!	This is piece of WorkspaceManager that is intended for cloning workspace object - it is passed WorkspaceManager object that resides in destination document - it copies all internal data
        //!	from this(source) object into destination object.
        //!	Several rules apply
        //!		- IWSM_Document instance that is returned from DM_OwnerDocumentInterface of this object is MUST to be the same object that
        //!			was passed to this function as its parameter
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_DMObject Clone([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

        /// <summary>
        /// Number of child objects; GetMemberObject takes indexes from 0 to MemberCount() - 1.
        /// </summary>
        int MemberCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_DMObject GetMemberObject(int argIndex);

        //! Marks object as selected after comparison took place. This need to be done for Difference Merge to work - it should be called in implementation of one of the delegate class...
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetWasSelected();

        /// <summary>
        /// Pairs with GetWasSelected; difference merge reads the flag that comparison sets here.
        /// </summary>
        void SetWasSelected([MarshalAs(UnmanagedType.I1)] bool argValue);
        //! Returns time of last save operation for documents, which are saved
        double LastSaveTime();
        //! Returns string which is used to "uniquely" identify object kind - this is used to denote the differneces to
        //! particular object
        [return: MarshalAs(UnmanagedType.BStr)]
        string ContextMenuName();
        //! Return - Depends on implementation of particular object 
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidForComparison();

        /// <summary>
        /// SetState_NotUsed and SetState_Used change the state automaton, which is separate from
        /// the plain flag that GetUsed and SetUsed read and write.
        /// </summary>
        void SetState_NotUsed();

        void SetState_Used();
        /// <summary>
        /// Flag set by SetUsed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsed();
        /// <summary>
        /// Writes only the flag; it does not move the state automaton that SetState_Used and
        /// SetState_NotUsed control.
        /// </summary>
        void SetUsed([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Links this object to a schematic container; argElaborated selects the elaborated form of
        /// the entity.
        /// </summary>
        void CreateSCHEntity([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argSchObject, [MarshalAs(UnmanagedType.I1)] bool argElaborated);

        //!	Creates pcb object linking this object with pcb entity
        void CreatePCBEntity([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPcbObject);


        //!	Returns schematic entity - never returns null - if no entity is present default entity per object instance type is generated as fallback and returned
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_SchEntity SchEntity();

        /// <summary>
        /// Drops the linked schematic entity; the next SchEntity call then builds the default
        /// fallback entity, so it never returns null.
        /// </summary>
        void ResetSchEntity();

        //!	Returns pcb entity - never returns null - if no entity is present default entity per object instance type is generated as fallback and returned.
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PcbEntity PcbEntity();

        /// <summary>
        /// Creates an empty parameter; the overload below copies one from a schematic parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter AddParameter();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter AddParameter([In, MarshalAs(UnmanagedType.Interface)] ISch_Parameter argSourceParameter);


        //!	ParameterChanges is another data model item similar to component parameters.
        //!	This function encapsulates all internal data structure into secondary interface
        //!	that is described by its own member functions - when parameters need to be set to some file on disk
        //!	this object can be used properly. Modifications are:
        //!	saved to source file (if file source is specified)
        //!	set is called for each modified or new parameter.
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterChanges ParameterChanges();

        /// <summary>
        /// Looks up a parameter by name and sets its value if it exists; otherwise it adds one, so
        /// repeated calls do not create duplicates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter AddOrSetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue, TParameterKind argKind);

        /// <summary>
        /// Pass a parameter taken from this same object, so that it belongs to it.
        /// </summary>
        void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        //! Shows modal dialog allowing user to explicitly alter data of this object - useful only for schematic and component object
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoEditProperties();

        //! Returns name of kind of state automaton - this is for informational purposes only
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectKindString();
    }
}

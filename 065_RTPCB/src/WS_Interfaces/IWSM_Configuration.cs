/*
 * Declares a COM interface, reached through IUnknown only, that extends the configuration and
 * data-model object contracts with DM_ members, constraint-file queries, a default-configuration
 * check, copying and a class-name query. COM interop builds a vtable only from members declared
 * directly on the interface, so the inherited DM_ members are restated here. Their order fixes
 * each slot position. Callers reach these members through this interface's own slots, not through
 * those of IConfiguration or IDMObject. Strings travel as BSTRs, booleans as single bytes and
 * object references as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;

using rt_basic;
using RT_PCB;
using RT_Workspace;
using Rt_Schematic;

namespace WS_Interfaces
{
    //! Extended IConfiguration Interface
    [Guid("CB9F5F49-69D1-4787-A6CB-99118A9415F8"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Configuration : IConfiguration, IDMObject
    {
        /// <summary>
        /// Returns a raw address rather than a reference-counted interface, so the runtime does no
        /// lifetime tracking for it. It stays meaningful only while the object it points at is
        /// alive.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// UnmanagedType.I1 marshals the result as a one-byte boolean instead of the two-byte
        /// VARIANT_BOOL that COM interface methods use by default. Removing it would misread the
        /// returned value.
        /// </summary>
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

        /// <summary>
        /// Both handles come back as untyped native pointers that the marshaler passes through
        /// unchanged, whereas DM_PcbHandle and DM_SchHandle return BSTR strings.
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
        /// Typed as object but marshaled as an interface pointer, so callers get a runtime-callable
        /// wrapper that they must cast to the interface they need. DM_SetVCSProject takes the same
        /// kind of value.
        /// </summary>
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

        /// <summary>
        /// TRect is returned by value as a structure, so its managed layout must match the native
        /// one for all three bounding-rectangle queries.
        /// </summary>
        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();


        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        int DM_ConstraintGroupCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraintGroup DM_ConstraintGroups(int argIndex);

        int DM_ConstraintsFileCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ConstraintsFilePath(int argIndex);

        void DM_AddConstraintFile([MarshalAs(UnmanagedType.BStr)] string argConstraintFilePath);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetTargetDeviceName();

        /// <summary>
        /// The int returned here is the same kind of index that DeleteConstraintDocument accepts.
        /// </summary>
        int IndexOfConstraintDocument([In, MarshalAs(UnmanagedType.BStr)] string argConstraintFilePath);

        void DeleteConstraintDocument(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDefaultConfiguration();

        /// <summary>
        /// The source is typed as IWSM_Configuration, so any COM object passed in must implement
        /// this interface itself, not only IConfiguration.
        /// </summary>
        void Assign([In, MarshalAs(UnmanagedType.Interface)] IWSM_Configuration argSource);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetClassName();
    }
}

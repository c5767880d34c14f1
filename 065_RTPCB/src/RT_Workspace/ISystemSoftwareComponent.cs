using rt_basic;
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace RT_Workspace
{
    /// Represents a System Software Component. This software component can be linked to a data-driven model in order
    /// to be used during testing. It may also be linked to hardware and firmware functions.
    /// System software components are items that typically represent application-level software (e.g., state machines, scenarios, test scripts, analytics).
    /// They represent software functions that can exist in different development environments and go through a traditional compilation process.
    /// Each software component typically houses one chunk of source code that is processed during a build into an executable thread that will run on processing hardware.
    /// Software component types are user-configurable metadata and represent different software development environments.
    /// Below are some examples.
    /// • Dockerfile represents an application embedded into an operating system which can be modified
    /// and rebuilt as a separate item with each iteration.
    /// • MATLAB Library (V4, V7) represent top-level function where both the function and its
    /// derivative sub-functions are reused by calculations performed in another operation.
    /// • Eclipse C++ Application represents a Linux-based application that is compiled and run
    /// externally from the target system.
    /// • LabVIEW Main Program VI and VHDL Entity represent applications to be run on NI
    /// software and hardware environment.
    /// • HILDBServerTab represents a hardware and firmware implementation that as a Design
    /// object is sent to the Runtime Environment to be applied to hardware simulation and use
    /// without further compilation.
    [Guid("9E8F7A6B-5C4D-3A2B-1C0D-8B7A6F5E4D3C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ISystemSoftwareComponent : IDMObject
    {
        /// <summary>
        /// Same vtable rule as ISystemPort: these inherited-looking members keep their slots in
        /// declaration order, and the order must match the native interface for this GUID.
        /// </summary>
        nint DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// One-byte boolean return; the I1 attribute must stay or the marshaller reads the wrong
        /// width.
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
        /// Raw handles into the host process; do not store them beyond the object's lifetime, which
        /// DM_IsObjectDestroyed can check.
        /// </summary>
        nint DM_PCBObjectHandle();
        nint DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Untyped COM object; cast or query before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The formula text is passed as a BSTR that the marshaller allocates and frees around the
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// TWorkspaceObjectId is returned as a plain value, so its underlying size must match the
        /// native enum.
        /// </summary>
        TWorkspaceObjectId DM_ObjectKind();

        void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        /// <summary>
        /// Both name and value cross as BSTRs; the order name then value must be kept.
        /// </summary>
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        rt_basic.TRect DM_BoundingRectangle();
        rt_basic.TRect DM_BoundingRectangle_Full();
        rt_basic.TRect DM_BoundingRectangle_Designator();

        /// <summary>
        /// Check this before using handles or owner documents taken from the object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Designator
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Designator();

        /// <summary>
        /// Type
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Type();

        /// Implementation ID of Tree Object
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ImplementationId();

        /// Implementation Name of Tree Object
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ImplementationName();

    }
}

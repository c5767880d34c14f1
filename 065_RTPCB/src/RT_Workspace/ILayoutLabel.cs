/*
 * Declares a COM interface that redeclares the IDMObject members with new and then adds
 * DM_DesignatorLocationX and DM_DesignatorLocationY. COM interop builds an IUnknown-based vtable
 * only from members declared on the interface itself, so without the redeclarations native callers
 * would reach the wrong slots. The member list matches ILayoutCovering, but the GUID differs, so a
 * caller asking for one interface ID does not get the other.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    /// <summary>
    /// Member calls go by vtable position under the interface ID set by the GUID; there is no
    /// IDispatch, so late-bound name lookup is not available.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("BCD34FA4-27A1-4463-93BD-2FD3777DF7AE")]
    public interface ILayoutLabel : IDMObject
    {       
        /// <summary>
        /// First custom slot, number 3; counting on, DM_IsPartOfReuseBlock is slot 50,
        /// DM_DesignatorLocationX 51 and DM_DesignatorLocationY 52.
        /// </summary>
        new System.IntPtr DM_ObjectAdress();

        /// <summary>
        /// Interface pointers returned here are wrapped by the runtime, and a null pointer surfaces
        /// as null in managed code.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IParameter DM_Parameters(System.Int32 argIndex);

        new System.Int32 DM_ParameterCount();

        /// <summary>
        /// I1 means one byte per boolean; leaving it out would make the marshaler expect a
        /// four-byte BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsInferredObject();

        new System.Int32 DM_LocationX();

        new System.Int32 DM_LocationY();

        new System.Int32 DM_GeneralField();

        /// <summary>
        /// BSTR returns are copied into managed strings, and the marshaler frees the native BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_LocationString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_LongDescriptorString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_ShortDescriptorString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_ObjectKindString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_ObjectKindStringForCrossProbe();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_PrimaryCrossProbeString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_SecondaryCrossProbeString();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_FullCrossProbeString();

        new System.Int32 DM_ImageIndex();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_OwnerDocumentName();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_OwnerDocumentFullPath();

        new System.Int32 DM_CurrentSheetInstanceNumber();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_ValidForNavigation();

        new System.Int32 DM_NetIndex_Flat();

        new System.Int32 DM_NetIndex_Sheet();

        new System.Int32 DM_NetIndex_SubNet();

        new System.Int32 DM_SheetIndex_Logical();

        new System.Int32 DM_SheetIndex_Physical();

        /// <summary>
        /// Pointer-sized handles pass through unchanged as IntPtr.
        /// </summary>
        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_PcbHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_SchHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new System.Object DM_GetVCSProject();

        /// <summary>
        /// In marks a value sent only to the callee; because it is typed object, any COM interface
        /// pointer is accepted here.
        /// </summary>
        new void DM_SetVCSProject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Object argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsFormulaString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argFormula);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_CalculateParameterValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// Value types like TWorkspaceObjectId and TRect must have the same layout on both sides,
        /// since they are returned by value.
        /// </summary>
        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_GetStringParameterValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argParameterName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argParameterName);

        /// <summary>
        /// Both strings go out as BSTRs; by-value parameters default to In, so nothing is copied
        /// back.
        /// </summary>
        new void DM_AddParameterBase(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argName,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);

        /// <summary>
        /// Natively every method returns an HRESULT, and managed return values ride as out
        /// parameters; a failure code is raised as an exception.
        /// </summary>
        new void DM_DoCrossProbeBase();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsDDMObject();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsDDMHarnessObject();

        new TRect DM_BoundingRectangle();

        new TRect DM_BoundingRectangle_Full();

        new TRect DM_BoundingRectangle_Designator();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsObjectDestroyed();

        /// <summary>
        /// Last redeclared member; anything added must go after DM_DesignatorLocationY so the slots
        /// above keep their numbers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsPartOfReuseBlock();

        // Additional properties for ILayoutLabel
        System.Int32 DM_DesignatorLocationX();

        /// <summary>
        /// Together with DM_DesignatorLocationX above, reports a coordinate pair as two 32-bit
        /// integers, one call each.
        /// </summary>
        System.Int32 DM_DesignatorLocationY();
    }
}

/*
 * Declares a COM interface that redeclares the IDMObject members with new and adds
 * DM_DesignatorLocationX and DM_DesignatorLocationY. Because COM interop ignores base interfaces
 * when laying out an IUnknown-based vtable, the redeclarations give the inherited members slots in
 * this interface, in written order, followed by the two added getters. ILayoutLabel declares the
 * same members under a different GUID, so the two stay separate COM interfaces despite the
 * matching shape. Attributes here use fully qualified names, which has the same effect as relying
 * on the using directive.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    /// <summary>
    /// ComVisible exposes the interface to COM, InterfaceIsIUnknown gives it a plain vtable with no
    /// IDispatch, and the GUID is the interface ID callers query for.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("54FB09DD-0240-4B68-B09F-B4B945974301")]
    public interface ILayoutCovering : IDMObject
    {
        /// <summary>
        /// Slot 3, after QueryInterface, AddRef and Release; the 48 redeclared members run to slot
        /// 50.
        /// </summary>
        new System.IntPtr DM_ObjectAdress();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IParameter DM_Parameters(System.Int32 argIndex);

        new System.Int32 DM_ParameterCount();

        /// <summary>
        /// Booleans are marshaled as a single byte, not a four-byte BOOL, so the native side must
        /// return one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsInferredObject();

        new System.Int32 DM_LocationX();

        new System.Int32 DM_LocationY();

        new System.Int32 DM_GeneralField();

        /// <summary>
        /// BStr strings cross as COM BSTRs that the marshaler converts to managed strings and frees
        /// on the way back.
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
        /// Raw IntPtr handles are returned unchanged; the marshaler neither interprets nor releases
        /// them.
        /// </summary>
        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_PcbHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_SchHandle();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Typed as object and marshaled as an interface pointer, so callers cast the result to the
        /// interface they need; DM_SetVCSProject takes the same kind of value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new System.Object DM_GetVCSProject();

        new void DM_SetVCSProject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Object argValue);

        /// <summary>
        /// The formula argument has no In attribute, but a BSTR passed by value still travels only
        /// from caller to callee.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsFormulaString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argFormula);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_CalculateParameterValue([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// Values such as TWorkspaceObjectId and TRect are returned by value, so their managed
        /// layout has to match the native one exactly.
        /// </summary>
        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String DM_GetStringParameterValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argParameterName);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argParameterName);

        /// <summary>
        /// Each method returns an HRESULT natively, so even void members such as this one report
        /// failure, which managed callers see as an exception.
        /// </summary>
        new void DM_AddParameterBase(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argName,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);

        new void DM_DoCrossProbeBase();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsDDMObject();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsDDMHarnessObject();

        new TRect DM_BoundingRectangle();

        new TRect DM_BoundingRectangle_Full();

        new TRect DM_BoundingRectangle_Designator();

        /// <summary>
        /// The redeclared members end just below at DM_IsPartOfReuseBlock, slot 50.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsObjectDestroyed();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DM_IsPartOfReuseBlock();

        // Additional properties for ILayoutCovering
        System.Int32 DM_DesignatorLocationX();

        /// <summary>
        /// The added getters sit at slot 51 for X and slot 52 for Y; further members go after this
        /// one to keep those positions.
        /// </summary>
        System.Int32 DM_DesignatorLocationY();
    }
}

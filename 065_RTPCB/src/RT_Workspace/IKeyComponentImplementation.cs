/*
 * Declares a COM interface that redeclares the IDMObject members with new, then adds one string
 * member, DM_AssignedKeyComponentId. The redeclarations exist because COM interop builds an
 * IUnknown-based vtable only from members declared on the interface itself; without them the
 * inherited calls would have no slots. IKeyComponent hands out this interface from its
 * DM_Implementation member.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    /// <summary>
    /// Calls go through vtable slots rather than names, and the GUID fixes the interface ID, so
    /// both the ID and the member order must stay in step with native callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0F56BC07-502C-4296-842D-51DDE6370F37")]
    public interface IKeyComponentImplementation : IDMObject
    {
        /// <summary>
        /// Slot 3 after the three IUnknown methods; with 48 redeclared members ending at slot 50,
        /// the added DM_AssignedKeyComponentId lands at slot 51.
        /// </summary>
        new System.IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(System.Int32 argIndex);

        new System.Int32 DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsInferredObject();

        new System.Int32 DM_LocationX();

        new System.Int32 DM_LocationY();

        new System.Int32 DM_GeneralField();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_LocationString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_LongDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_ShortDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_ObjectKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_ObjectKindStringForCrossProbe();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_PrimaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_SecondaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_FullCrossProbeString();

        new System.Int32 DM_ImageIndex();

        /// <summary>
        /// Interface-typed returns arrive as COM pointers wrapped by the runtime; a null pointer
        /// reaches managed code as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_OwnerDocumentName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_OwnerDocumentFullPath();

        new System.Int32 DM_CurrentSheetInstanceNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_ValidForNavigation();

        new System.Int32 DM_NetIndex_Flat();

        new System.Int32 DM_NetIndex_Sheet();

        new System.Int32 DM_NetIndex_SubNet();

        new System.Int32 DM_SheetIndex_Logical();

        new System.Int32 DM_SheetIndex_Physical();

        /// <summary>
        /// Handles come back as raw IntPtr values that the marshaler passes through untouched.
        /// </summary>
        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        new System.Object DM_GetVCSProject();

        /// <summary>
        /// In marks the argument as passed to the callee only; the parameter is typed object, so
        /// any COM interface pointer is accepted.
        /// </summary>
        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] System.Object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] System.String argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// Although these signatures return values directly, each method returns an HRESULT
        /// natively and the value travels as an out parameter; a failing HRESULT reaches managed
        /// callers as an exception.
        /// </summary>
        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] System.String argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argParameterName);

        new void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] System.String argName,
            [MarshalAs(UnmanagedType.BStr)] System.String argValue);

        new void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsDDMHarnessObject();

        new TRect DM_BoundingRectangle();

        new TRect DM_BoundingRectangle_Full();

        new TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsObjectDestroyed();

        /// <summary>
        /// Last redeclared member, at slot 50; DM_AssignedKeyComponentId below takes slot 51, and
        /// any further member should follow it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsPartOfReuseBlock();

        // NEW property for IKeyComponentImplementation
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String DM_AssignedKeyComponentId();
    }
}

/*
 * Declares a COM interface that redeclares the IDMObject members with the new modifier and then
 * appends five members of its own. COM interop does not carry base-interface methods into an
 * IUnknown-based vtable, so the redeclarations put the inherited members into this interface's own
 * slot layout, in the order written, ahead of the added ones. Callers bind by slot position, so
 * declaration order is part of the contract.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    /// <summary>
    /// The GUID is the interface ID callers query for, and the layout is IUnknown-only; changing
    /// either makes existing native callers fail to obtain this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F8F55384-C99E-43FC-A6F8-59DBDFC5294C")]
    public interface IKeyComponent : IDMObject
    {
        /// <summary>
        /// Slot 3, right after QueryInterface, AddRef and Release; the 48 redeclared members fill
        /// slots 3 to 50, so moving or inserting any of them shifts every later slot.
        /// </summary>
        new System.IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(System.Int32 argIndex);

        new System.Int32 DM_ParameterCount();

        /// <summary>
        /// I1 sends the boolean as one byte instead of the default four-byte BOOL, and both sides
        /// must use that width.
        /// </summary>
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

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] System.Object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] System.String argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        /// <summary>
        /// Values such as TWorkspaceObjectId and TRect come back by value, so their managed layout
        /// must match the native one.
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

        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DM_IsPartOfReuseBlock();

        // Additional properties for IKeyComponent
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String DM_UniqueId();

        /// <summary>
        /// The added members start with DM_UniqueId at slot 51, so this one sits at slot 52; new
        /// members belong after DM_Implementation so that existing slots keep their positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String DM_FamilyDescription();

        /// <summary>
        /// Callers read this count, then fetch entries one at a time through DM_PinConfiguration by
        /// index.
        /// </summary>
        System.Int32 DM_PinConfigurationsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPinConfiguration DM_PinConfiguration(System.Int32 argIndex);

        /// <summary>
        /// Slot 55, the last one; the returned pointer is marshaled as an
        /// IKeyComponentImplementation interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IKeyComponentImplementation DM_Implementation();
    }
}

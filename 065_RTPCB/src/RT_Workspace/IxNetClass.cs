/*
 * Declares a second COM-visible interface on IObjectClass with exactly the same member list as
 * IxNet, told apart only by its own interface ID. It restates the inherited members, including
 * DM_Name, with the new modifier so they occupy the first vtable slots in declaration order, then
 * adds a member count and indexed member strings. A caller reaches the object through
 * QueryInterface for this ID and then calls methods purely by slot position.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Only this Guid distinguishes IxNetClass from IxNet at the COM level, since their vtable
    /// shapes are identical.
    /// </summary>
    [Guid("70260FCC-DEF3-447C-AE6C-A25D86A96ABA")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IxNetClass: IObjectClass
    {
        /// <summary>
        /// Method names carry no weight across COM and only order does, so renaming leaves the
        /// vtable unchanged, but inserting or moving a declaration breaks binary compatibility.
        /// </summary>
        new IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);
        new int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();

        new int DM_LocationX();
        new int DM_LocationY();

        /// <summary>
        /// A plain int return needs no MarshalAs attribute; it crosses as an unchanged 32-bit
        /// value.
        /// </summary>
        new int DM_GeneralField();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();

        new int DM_ImageIndex();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();


        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();

        new int DM_CurrentSheetInstanceNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();

        new int DM_NetIndex_Flat();
        new int DM_NetIndex_Sheet();
        new int DM_NetIndex_SubNet();

        new int DM_SheetIndex_Logical();
        new int DM_SheetIndex_Physical();

        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The formula text goes in as a BSTR, and the answer comes back as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        new void DM_AddParameterBase(
            [MarshalAs(UnmanagedType.BStr)] string argName,
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        new void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();

        new TRect DM_BoundingRectangle();

        new TRect DM_BoundingRectangle_Full();

        new TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();


        /// <summary>
        /// Returned as a BSTR, so the runtime copies it into a managed string and frees the native
        /// one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Name();

        /// <summary>
        /// Both added members sit at the end of the vtable, after DM_Name; appending further
        /// methods after DM_Members keeps every existing slot in place.
        /// </summary>
        int DM_MemberCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Members(int argIndex);
    }
}

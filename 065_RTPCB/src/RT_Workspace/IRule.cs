/*
 * Gives managed code a COM view of a rule object that the native host holds: an IUnknown-based
 * interface whose vtable is the redeclared IDMObject slots followed by the rule's own accessors.
 * Nothing is stored on the managed side. Each call goes through a runtime callable wrapper to the
 * native object, and its result is marshaled back. Slots are assigned by declaration order, so
 * both blocks must keep their order and count to stay aligned with the native vtable; otherwise
 * calls land on the wrong method.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// A design rule defined on a schematic document.
    /// The IDMObject members are declared again at the head (new), in the same order, because an IUnknown-based interop vtable holds only the members its own interface declares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRule : IDMObject
    {
        /// <summary>
        /// Returns a raw native address as an IntPtr, and the runtime neither tracks nor frees what
        /// it points to.
        /// </summary>
        new IntPtr DM_ObjectAdress();
        /// <summary>
        /// The index crosses as a plain 32-bit int with no managed-side check. Interface marshaling
        /// wraps the returned IParameter pointer in a runtime callable wrapper, and a null pointer
        /// comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);
        new int DM_ParameterCount();
        /// <summary>
        /// I1 marshals the bool as one byte instead of the two-byte VARIANT_BOOL that COM interop
        /// uses by default; every bool member here is marked the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();
        new int DM_LocationX();
        new int DM_LocationY();
        new int DM_GeneralField();
        /// <summary>
        /// For a BStr return the native side allocates the string, and the marshaler copies it into
        /// a managed string and frees the BSTR, so callers hold no native memory.
        /// </summary>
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
        /// <summary>
        /// With object as the type, Interface marshaling passes a plain IUnknown pointer, so
        /// callers cast the result to the interface they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();
        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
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
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        /// <summary>
        /// Without PreserveSig, each native method returns an HRESULT and the declared result, here
        /// a TRect, travels in a hidden trailing out parameter. A failing HRESULT is thrown as an
        /// exception instead of being returned.
        /// </summary>
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// Rule-specific slots start right after the last IDMObject slot, so inserting a member
        /// anywhere above the end shifts every later slot.
        /// </summary>
        int DM_RuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Scope2Expression();
        int DM_MaxWidth();
        int DM_MinWidth();
        int DM_PreferedWidth();
        int DM_ViaHole();
        int DM_ViaWidth();
        int DM_MinViaHole();
        int DM_MaxViaHole();
        int DM_MinViaWidth();
        int DM_MaxViaWidth();
        int DM_ViaStyle();
        int DM_Topology();
        int DM_Priority();
        int DM_RoutingLayers(int argIndexLayer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Attributes();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_RuleName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Comment();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsAdvanced();
        /// <summary>
        /// This is the one member without the DM_ prefix; the vtable binds by position only, so its
        /// name is free but its place is not.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSupportedByConstraintManager();
    }
}

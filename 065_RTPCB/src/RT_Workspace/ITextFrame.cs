/*
 * Declares the COM interface through which a text frame object is reached from .NET. It opens with
 * a long run of members that ITwist and IVHDLEntity also declare, and ends with the frame's text
 * and its indexed ITextReferenceItem entries. Because the interface is IUnknown-based, the runtime
 * builds its vtable from the members declared here, in declaration order. Inserting, removing or
 * reordering any member shifts every later slot and breaks calls into the native object.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace;

/// <summary>
/// The Guid is the interface ID used when an object is queried for this interface. It must match
/// the native definition, or casting a COM object to ITextFrame fails.
/// </summary>
[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("AEFCC2F8-9B83-400A-8F55-F1B2ED69C75B")]
public interface ITextFrame : IDMObject
{
    /// <summary>
    /// Comes back as a raw IntPtr, so the runtime neither tracks nor releases whatever it points
    /// to.
    /// </summary>
    IntPtr DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);
    int DM_ParameterCount();
    /// <summary>
    /// I1 marshals the bool as one byte. Without it, the default four-byte BOOL would be read, and
    /// stray upper bytes could turn a false into true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();
    int DM_LocationX();
    int DM_LocationY();
    int DM_GeneralField();
    /// <summary>
    /// Each returned BSTR is copied into a managed string, and the marshaler frees the BSTR after
    /// the call.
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
    /// <summary>
    /// The object is sent one way as a COM interface pointer. A managed object passed here is
    /// exposed to native code through a COM callable wrapper.
    /// </summary>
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
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Text();
    /// <summary>
    /// DM_TextReferenceItem takes an int position alongside this count. It returns an
    /// ITextReferenceItem wrapped by the runtime; a null pointer arrives as null.
    /// </summary>
    int DM_TextReferenceItemsCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    ITextReferenceItem DM_TextReferenceItem(int argIndex);
}

/*
 * Declares a COM-visible line object in the design model that derives from IDMObject. It lists DM_
 * queries and a few operations: location, descriptor and cross-probe strings, the owner document,
 * net and sheet indices, native handles, parameter lookup and evaluation, and bounding rectangles.
 * COM interop does not place inherited members in a derived interface's vtable, so the members
 * declared here, in this order, are the ones native callers reach through ILine.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("BA788AF8-2968-4EEA-B493-E31461090115")]

 public interface ILine : IDMObject
 {
    /// <summary>
    /// nint is pointer-sized, so this address and the object handles below are 32 or 64 bits wide,
    /// depending on the process.
    /// </summary>
    nint DM_ObjectAdress();
    /// <summary>
    /// Parameters can be read by position, with DM_ParameterCount giving how many there are. They
    /// can also be read by name through DM_GetParameterByName and DM_GetStringParameterValue.
    /// </summary>
    [return:MarshalAs(UnmanagedType.Interface)]
	IParameter DM_Parameters(int argIndex);
	int DM_ParameterCount();
	[return:MarshalAs(UnmanagedType.I1)]
	bool DM_IsInferredObject();
	int DM_LocationX();
	int DM_LocationY();
	int DM_GeneralField();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_LocationString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_LongDescriptorString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_ShortDescriptorString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_ObjectKindString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_ObjectKindStringForCrossProbe();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_PrimaryCrossProbeString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_SecondaryCrossProbeString();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_FullCrossProbeString();
	int DM_ImageIndex();
	[return:MarshalAs(UnmanagedType.Interface)]
	IDocument DM_OwnerDocument();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_OwnerDocumentName();
	[return:MarshalAs(UnmanagedType.BStr)]
	string DM_OwnerDocumentFullPath();
	int DM_CurrentSheetInstanceNumber();
	[return:MarshalAs(UnmanagedType.I1)]
	bool DM_ValidForNavigation();
	int DM_NetIndex_Flat();
	int DM_NetIndex_Sheet();
	int DM_NetIndex_SubNet();
	int DM_SheetIndex_Logical();
	int DM_SheetIndex_Physical();
    /// <summary>
    /// Two forms of handle are exposed: raw native handles here, and BSTR handle strings in
    /// DM_PcbHandle and DM_SchHandle.
    /// </summary>
    nint DM_PCBObjectHandle();
	nint DM_SCHObjectHandle();
    [return:MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();
    [return:MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();
    [return:MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity  DM_VHDLEntity();
    /// <summary>
    /// The VCS project crosses as an untyped COM interface pointer, so the caller must query it for
    /// the interface it expects.
    /// </summary>
    [return:MarshalAs(UnmanagedType.Interface)]
    Object  DM_GetVCSProject();
    void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
    [return:MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
    /// <summary>
    /// TWorkspaceObjectId and the TRect results carry no MarshalAs attribute, so they use their
    /// default marshaling.
    /// </summary>
    TWorkspaceObjectId DM_ObjectKind();
    void DM_ParameterChangesClear();
    [return:MarshalAs(UnmanagedType.BStr)]
    String DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
    [return:MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] String argParameterName);
    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
    void DM_DoCrossProbeBase();
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();
    TRect DM_BoundingRectangle();
    TRect DM_BoundingRectangle_Full();
    TRect DM_BoundingRectangle_Designator();
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();
    int DM_LX();
    int DM_LY();
    int DM_HX();
    int DM_HY();
    [return:MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredFromHarness();

 }

}

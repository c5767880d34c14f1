// ------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// WS_Interfaces/IWSM_SystemDesignFunctionalBlock.cs
// ------------------------------------------------------------------

using RT_Workspace;
using RT_SystemDesign.ECO;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
	/// <summary>
	/// The COM layout of this interface is taken only from the members listed here, in order,
	/// whatever IWSM_SystemDesignObject and the other bases declare. The Guid fixes its identity
	/// for COM callers.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("0A42D36E-5281-4970-ABFF-02268C216664")]
	public  interface IWSM_SystemDesignFunctionalBlock : IWSM_SystemDesignObject, RT_SystemDesign.ECO.IDM_SystemDesignObject, RT_Workspace.IDMObject
	{
		/// <summary>
		/// The object address is a bare pointer with no marshaling, so its validity ends with the
		/// object.
		/// </summary>
		IntPtr DM_ObjectAdress();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IParameter DM_Parameters(int argIndex);
	int DM_ParameterCount();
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
	/// <summary>
	/// The image index is a plain int and passes through unchanged.
	/// </summary>
	int DM_ImageIndex();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IDocument DM_OwnerDocument();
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
	RT_Workspace.IVHDLEntity DM_VHDLEntity();
		/// <summary>
		/// The VCS project is exchanged as an untyped COM interface, which the caller casts after
		/// the get.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object DM_GetVCSProject();
		void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]string argFormula);
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)]RT_Workspace.IParameter argParameter);
	RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
	void DM_ParameterChangesClear();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_GetStringParameterValue([In] [MarshalAs(UnmanagedType.BStr)]string argParameterName);
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IParameter DM_GetParameterByName([In] [MarshalAs(UnmanagedType.BStr)]string argParameterName);
	void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)]string argName, [MarshalAs(UnmanagedType.BStr)]string argValue);
	void DM_DoCrossProbeBase();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsDDMObject();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsDDMHarnessObject();
	/// <summary>
	/// Each bounding rectangle is returned by value as a TRect struct whose layout both sides must
	/// share.
	/// </summary>
	rt_basic.TRect DM_BoundingRectangle();
	rt_basic.TRect DM_BoundingRectangle_Full();
	rt_basic.TRect DM_BoundingRectangle_Designator();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsObjectDestroyed();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsPartOfReuseBlock();
	/// <summary>
	/// DM_UniqueId and DM_Designator close the shared block; the members after them are specific to
	/// functional blocks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_UniqueId();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_Designator();
	/// <summary>
	/// UniqueIdName, Title and Source hold the last three slots and each returns a new BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string UniqueIdName();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Title();
	[return: MarshalAs(UnmanagedType.BStr)]
	string Source();
	}
}

// ------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// WS_Interfaces/IWSM_SystemDesignConnection.cs
// ------------------------------------------------------------------

using RT_Workspace;
using RT_SystemDesign.ECO;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
	/// <summary>
	/// The interface names three bases, but its COM vtable is built from the members written here
	/// in their written order. Moving any of them, the shared DM_ block included, changes the slot
	/// that existing callers reach.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("D301F5E6-E7AD-4C36-9306-65F81CBB2D1B")]
	public  interface IWSM_SystemDesignConnection : RT_SystemDesign.ECO.IDM_SystemDesignConnection, RT_SystemDesign.ECO.IDM_SystemDesignObject, RT_Workspace.IDMObject
	{
		/// <summary>
		/// The raw address is returned without marshaling or reference counting, so the caller must
		/// not outlive the object with it.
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
		/// The project crosses as an untyped interface pointer, and callers cast it to whatever
		/// interface they need.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object DM_GetVCSProject();
		void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// The formula goes in as a BSTR and the answer comes back as a one-byte bool.
	/// </summary>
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
	/// The three rectangles are returned by value as TRect structs, so the struct layout is part of
	/// this contract.
	/// </summary>
	rt_basic.TRect DM_BoundingRectangle();
	rt_basic.TRect DM_BoundingRectangle_Full();
	rt_basic.TRect DM_BoundingRectangle_Designator();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsObjectDestroyed();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsPartOfReuseBlock();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_UniqueId();
	/// <summary>
	/// The members from here on are specific to connections and sit after the shared DM_ block in
	/// slot order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_Designator();
		/// <summary>
		/// TSdConnectionType comes from RT_SystemDesign.ECO through the using directive and is
		/// returned by value.
		/// </summary>
		TSdConnectionType DM_ConnectionType();
		/// <summary>
		/// DM_PhysicalConnections is read by index with this count as its companion.
		/// </summary>
		int DM_PhysicalConnectionCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IDM_SystemDesignPhysicalConnection DM_PhysicalConnections(int argIndex);
		/// <summary>
		/// DM_Entries pairs with this count the same way, returning entries as COM interface
		/// pointers.
		/// </summary>
		int DM_EntryCount();
		[return: MarshalAs(UnmanagedType.Interface)]
		IDM_SystemDesignModuleEntry DM_Entries(int argIndex);
		/// <summary>
		/// PartCount and Parts drop the DM_ prefix, and IPart resolves through the RT_Workspace
		/// using directive; being last, they can be read by older callers only if nothing is
		/// inserted before them.
		/// </summary>
		int PartCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart Parts(int argPartIndex);
	}
}

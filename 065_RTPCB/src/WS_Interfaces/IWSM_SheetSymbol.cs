// ------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// WS_Interfaces/IWSM_SheetSymbol.cs
// ------------------------------------------------------------------

using System;
using System.Runtime.InteropServices;


namespace WS_Interfaces
{
	/// <summary>
	/// Under InterfaceIsIUnknown, COM callers bind by vtable slot alone, with no IDispatch name
	/// lookup. The slots follow the three IUnknown slots in the order the members are written in
	/// this body. Inserting, removing or moving a member shifts every later slot for existing
	/// callers, and the Guid pins the interface identity, so a changed layout needs a new Guid.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("28E40816-E23B-4F90-AB13-8C87BB59DC78")]
	public  interface IWSM_SheetSymbol : RT_Workspace.ISheetSymbol, RT_Workspace.IDMObject
	{
		/// <summary>
		/// The address comes back as a bare IntPtr, so the marshaler neither converts it nor tracks
		/// its lifetime; keeping it past the life of the object that returned it leaves a dangling
		/// pointer.
		/// </summary>
		IntPtr DM_ObjectAdress();
	/// <summary>
	/// The returned COM interface pointer is wrapped for managed callers, and a null pointer
	/// arrives as null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IParameter DM_Parameters(int argIndex);
	int DM_ParameterCount();
	/// <summary>
	/// UnmanagedType.I1 carries the bool as a single byte; without it the default is the four-byte
	/// Win32 BOOL, and a side that wrote one byte would be read with three undefined bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsInferredObject();
	int DM_LocationX();
	int DM_LocationY();
	int DM_GeneralField();
	/// <summary>
	/// Strings cross as BSTR, the COM length-prefixed string, and the interop marshaler does the
	/// allocating and freeing on the managed side, so managed callers never free the result.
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
	/// <summary>
	/// Both object handles pass through as raw IntPtr values without conversion; their meaning and
	/// lifetime belong to whatever produced them, unlike the string forms further down.
	/// </summary>
	IntPtr DM_PCBObjectHandle();
	IntPtr DM_SCHObjectHandle();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_PcbHandle();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_SchHandle();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_Workspace.IVHDLEntity DM_VHDLEntity();
		/// <summary>
		/// Typed only as object, the VCS project arrives as a generic COM wrapper that callers must
		/// cast to the interface they expect; DM_SetVCSProject takes the same untyped form.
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
	/// TRect is returned by value as a struct, so its field layout must agree on both sides of the
	/// boundary or the coordinates are read from the wrong offsets.
	/// </summary>
	rt_basic.TRect DM_BoundingRectangle();
	rt_basic.TRect DM_BoundingRectangle_Full();
	rt_basic.TRect DM_BoundingRectangle_Designator();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsObjectDestroyed();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsPartOfReuseBlock();
        /// <summary>
        /// Read together with DM_SheetEntryCount, which gives how many entries there are;
        /// DM_ChildSheet pairs with DM_ChildSheetCount in the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.INetItem DM_SheetEntries(int argIndex);
		int DM_SheetEntryCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IDocument DM_ChildSheet(int argIndex);
		int DM_ChildSheetCount();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_SheetSymbolFileName();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_LogicalDesignator();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_CalculatedDesignator();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_PhysicalDesignator();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_UniqueId();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_DesignItemID();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_SourceLibraryName();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_VaultGUID();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_ItemGUID();
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_RevisionGUID();
	int DM_SymbolType();
        /// <summary>
        /// The argument is taken as any IDMObject even though its name speaks of a document, and
        /// the copy comes back typed as ISheetSymbol.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.ISheetSymbol DM_Replicate([In] [MarshalAs(UnmanagedType.Interface)]RT_Workspace.IDMObject argDocument);
	[return: MarshalAs(UnmanagedType.BStr)]
	string DM_RawSheetSymbolFileName();
	[return: MarshalAs(UnmanagedType.I1)]
	bool DM_IsReuseSheetSymbol();
	/// <summary>
	/// These members drop the DM_ prefix but still hold the slots after DM_IsReuseSheetSymbol, so
	/// their position matters as much as that of the rest.
	/// </summary>
	int ChannelIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.ILibraryUpdatePartOptions LibUpdateOptions();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsMultiChannelExpansion();
	/// <summary>
	/// Each setter takes its value as an [In] BSTR: the string is copied across once and nothing is
	/// copied back to the caller.
	/// </summary>
	void SetRawSheetSymbolFileName([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetSheetSymbolFileName([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetDesignItemID([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetSourceLibraryName([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetVaultGUID([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetItemGUID([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetRevisionGUID([In]  [MarshalAs(UnmanagedType.BStr)] string argValue);
	}
}

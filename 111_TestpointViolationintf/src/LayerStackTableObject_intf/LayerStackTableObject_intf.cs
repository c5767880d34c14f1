/*
 * Declares COM-visible, IUnknown-based interfaces through which native code reaches a layer stack
 * table's columns, its column collection and a typed column enumerator. The column and collection
 * interfaces extend their smart-union custom table counterparts and IBaseImplementation. They
 * redeclare inherited members with new and then append layer-stack-specific members such as column
 * type, substack index and a link to the parent table. Callers that hold the collection can fetch
 * typed columns through the methods with the _ILayerStackTableColumnsImplementation suffix, which
 * mirror the inherited index and enumerator methods that return base column types.
 */
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using TypeWrapperInterfaces;

namespace LayerStackTableObject_intf;

/// <summary>
/// With InterfaceIsIUnknown, native callers bind to members by vtable position, so the declaration
/// order below is the binary contract. The Guid is the interface ID that native code queries for.
/// Reordering members or changing the Guid breaks native callers that are already built.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("49cec472-9253-532a-930f-b411a4d2fac0")]
public interface ILayerStackTableColumnImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation, IBaseImplementation
{
	/// <summary>
	/// Inherited members are repeated with new because COM interop builds a derived interface's
	/// vtable only from members declared on that interface itself. Removing or moving one shifts
	/// every later slot.
	/// </summary>
	new IntPtr GetOrCreateNativeWrapper();
	new void SetNativeWrapper(IntPtr argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	new object GetOrCreateManagedWrapper();
	new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// MarshalAs I1 passes the flag as a one-byte boolean instead of the default four-byte Win32
	/// BOOL, so the native signature must use a one-byte type.
	/// </summary>
	new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
	/// <summary>
	/// BStr marshalling hands strings across as COM BSTRs rather than raw character pointers.
	/// </summary>
	new void InitAfterCreation([In, MarshalAs(UnmanagedType.BStr)] string argName);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Autosize();
	new void SetProperty_Autosize([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Caption();
	new void SetProperty_Caption([In, MarshalAs(UnmanagedType.BStr)] string argValue);
	new RT_PCB.TTextAlignment GetProperty_CellAlignment();
	new void SetProperty_CellAlignment([In] RT_PCB.TTextAlignment argValue);
	new RT_PCB.TTextAlignment GetProperty_HeaderAlignment();
	new void SetProperty_HeaderAlignment([In] RT_PCB.TTextAlignment argValue);
	new int GetProperty_MinWidth();
	new void SetProperty_MinWidth([In] int argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetProperty_Name();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Visible();
	new void SetProperty_Visible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	new int GetProperty_Width();
	new void SetProperty_Width([In] int argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DoChecking();
	new void SetProperty_DoChecking([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	new int GetIndex();
	[return: MarshalAs(UnmanagedType.Interface)]
	new SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation GetProperty_Owner();
	new void SetProperty_Owner([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation argValue);
	new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetDefault_Autosize();
	[return: MarshalAs(UnmanagedType.BStr)]
	new string GetDefault_Caption();
	new RT_PCB.TTextAlignment GetDefault_CellAlignment();
	new RT_PCB.TTextAlignment GetDefault_HeaderAlignment();
	new int GetDefault_MinWidth();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetDefault_Visible();
	new int GetDefault_Width();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanHide();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanMoveDown();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanMoveUp();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanShow();
	new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	new void MoveDown();
	new void MoveUp();
	new void Reset();
	/// <summary>
	/// This is a separate method from the inherited InitAfterCreation(string). It also carries the
	/// column type and substack index, and its suffixed name gives it its own slot after the
	/// redeclared members.
	/// </summary>
	void InitAfterCreation_ILayerStackTableColumnImplementation([In, MarshalAs(UnmanagedType.BStr)] string argName, RT_PCB.TLayerStackTableColumnType argColumnType, int argSubstackIndex);
	LayerStackTableObjectDefs.TPatternSet GetProperty_PatternSet();
	[return: MarshalAs(UnmanagedType.Interface)]
	ILayerStackTableImplementation GetProperty_ParentTable();
	RT_PCB.TLayerStackTableColumnType GetProperty_ColumnType();
	void SetProperty_ColumnType([In] RT_PCB.TLayerStackTableColumnType argValue);
	int GetProperty_SubstackIndex();
	void SetProperty_SubstackIndex([In] int argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_SubstackName();
	void SetProperty_SubstackName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ILayerStackTableColumnImplementation Clone();
	int GetDefault_SubstackIndex();
}

/// <summary>
/// Narrows the generic enumerator wrapper to layer stack columns. GetCurrent and MoveNext are
/// redeclared so that they occupy this interface's own vtable slots.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A41E44BB-E812-4BBE-8BD4-1ED82DA2DF6F")]
public interface ILayerStackTableColumnImplementationEnumerator : IEnumeratorWrapper<ILayerStackTableColumnImplementation>
{
	[return: MarshalAs(UnmanagedType.Interface)]
	new ILayerStackTableColumnImplementation GetCurrent();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool MoveNext();
}

/// <summary>
/// Like the column interface, the collection restates its base members first, so their slot order
/// must match the base declaration, and appends its own members after them.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("334a2609-406e-5284-8d6c-9a9befde2647")]
public interface ILayerStackTableColumnsImplementation : SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnsImplementation, IBaseImplementation
{
	new IntPtr GetOrCreateNativeWrapper();
	new void SetNativeWrapper(IntPtr argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	new object GetOrCreateManagedWrapper();
	new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
	new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
	new void InitAfterCreation();
	[return: MarshalAs(UnmanagedType.Interface)]
	new SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation GetProperty_ColumnByIndex(int argIndex);
	new int GetProperty_Count();
	new int GetProperty_VisibleColumnCount();
	new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.Interface)]
	new SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation TryCreateColumnFromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new int Add([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanAdd([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool CanRemove([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	new void Clear();
	new void Extract([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	[return: MarshalAs(UnmanagedType.Interface)]
	new SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementationEnumerator GetEnumerator();
	new int IndexOf([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	new void Insert(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	new void Remove([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
	new void MoveUp(int argIndex);
	new void MoveDown(int argIndex);
	/// <summary>
	/// The suffixed initializer takes the parent table as an interface pointer, alongside the
	/// parameterless InitAfterCreation that is inherited.
	/// </summary>
	void InitAfterCreation_ILayerStackTableColumnsImplementation([In, MarshalAs(UnmanagedType.Interface)] ILayerStackTableImplementation argParentTable);
	[return: MarshalAs(UnmanagedType.Interface)]
	ILayerStackTableColumnImplementation GetProperty_ColumnByIndex_ILayerStackTableColumnsImplementation(int argIndex);
	[return: MarshalAs(UnmanagedType.Interface)]
	ILayerStackTableImplementation GetProperty_ParentTable();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AutoAddSubstackColumns();
	void SetProperty_AutoAddSubstackColumns([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ILayerStackTableColumnImplementationEnumerator GetEnumerator_ILayerStackTableColumnsImplementation();
	/// <summary>
	/// Both of these members take the board as a COM interface pointer. Unlike the column-level
	/// Reset, they need a board implementation to work from.
	/// </summary>
	void Reset([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
	void Udpate([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
}

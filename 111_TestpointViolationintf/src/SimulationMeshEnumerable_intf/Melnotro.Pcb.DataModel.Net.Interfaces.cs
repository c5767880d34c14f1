/*
 * Declares COM-visible interfaces through which native code enumerates simulation meshes and
 * manages custom table columns and the collection that owns them. All of them derive from IUnknown
 * rather than IDispatch, so callers bind through the vtable, and each is identified by its Guid.
 * The marshalling attributes fix booleans at one byte and strings as BSTR. A column refers back to
 * its collection through the Owner property, and the collection returns columns by index or
 * through its column enumerator.
 */
using System;
using System.Runtime.InteropServices;
namespace SimulationMeshEnumerable_intf
{
	/// <summary>
	/// With InterfaceIsIUnknown, the vtable slots follow the order in which members are declared,
	/// so reordering, inserting or removing members, or changing the Guid, breaks native callers
	/// compiled against this layout.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("FC4EA41D-11A2-406B-B322-7C4A3A5BA23E")]
	public interface ISimulationMeshEnumerable : TypeWrapperInterfaces.IEnumerableWrapper<PCBSimulationDefs.ISimulationMesh>
	{
		/// <summary>
		/// Returns the mesh enumerator as an interface pointer rather than as a managed
		/// IEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] SimulationMeshEnumerator_intf.ISimulationMeshEnumerator GetEnumerator();
	}
}
namespace SimulationMeshEnumerator_intf
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8878A8A0-2446-485A-9A37-328A277853BC")]
	public interface ISimulationMeshEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<PCBSimulationDefs.ISimulationMesh>
	{
		[return: MarshalAs(UnmanagedType.Interface)] PCBSimulationDefs.ISimulationMesh GetCurrent();
		/// <summary>
		/// UnmanagedType.I1 marshals the result as a single byte, matching a one-byte native bool
		/// instead of the default four-byte Win32 BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool MoveNext();
	}
}
namespace SmartUnionCustomTableObject_intf
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("7B5F173A-4F52-42B9-8E8F-D5101132E13D")]
	public interface ISmartUnionCustomTableColumnImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<ISmartUnionCustomTableColumnImplementation>
	{
		[return: MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnImplementation GetCurrent();
		[return: MarshalAs(UnmanagedType.I1)] bool MoveNext();
	}
	/// <summary>
	/// Describes one table column: its display properties, their default values, its position
	/// within the owning collection, and its wrappers on the native and managed sides.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("9fc3df7d-ced3-595c-bf44-3c0add291dd6")]
	public interface ISmartUnionCustomTableColumnImplementation : BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The native wrapper travels as a raw IntPtr and the managed wrapper as an interface
		/// object; each has a get-or-create method and a setter.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The flag selects whether disposal also destroys the native wrapper.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// Name has no setter on this interface, so this call is the only member here that passes a
		/// name in.
		/// </summary>
		void InitAfterCreation([In, MarshalAs(UnmanagedType.BStr)] string argName);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Autosize();
		void SetProperty_Autosize([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Caption();
		void SetProperty_Caption([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// TTextAlignment carries no MarshalAs, so it is passed by value using its underlying type.
		/// </summary>
		RT_PCB.TTextAlignment GetProperty_CellAlignment();
		void SetProperty_CellAlignment([In] RT_PCB.TTextAlignment argValue);
		RT_PCB.TTextAlignment GetProperty_HeaderAlignment();
		void SetProperty_HeaderAlignment([In] RT_PCB.TTextAlignment argValue);
		int GetProperty_MinWidth();
		void SetProperty_MinWidth([In] int argValue);
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Visible();
		void SetProperty_Visible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		int GetProperty_Width();
		void SetProperty_Width([In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DoChecking();
		void SetProperty_DoChecking([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// GetIndex is the column's own query; the collection answers the same question from
		/// outside with IndexOf.
		/// </summary>
		int GetIndex();
		[return: MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnsImplementation GetProperty_Owner();
		void SetProperty_Owner([In, MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnsImplementation argValue);
		/// <summary>
		/// Column settings are written to and read from a parameter list; the collection has
		/// matching methods plus TryCreateColumnFromParameters.
		/// </summary>
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Each GetDefault_ method mirrors a settable property; Name and DoChecking have no default
		/// getter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetDefault_Autosize();
		[return: MarshalAs(UnmanagedType.BStr)] string GetDefault_Caption();
		RT_PCB.TTextAlignment GetDefault_CellAlignment();
		RT_PCB.TTextAlignment GetDefault_HeaderAlignment();
		int GetDefault_MinWidth();
		[return: MarshalAs(UnmanagedType.I1)] bool GetDefault_Visible();
		int GetDefault_Width();
		/// <summary>
		/// These Can queries pair with MoveUp, MoveDown and the Visible property, letting a caller
		/// test an action before performing it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool CanHide();
		[return: MarshalAs(UnmanagedType.I1)] bool CanMoveDown();
		[return: MarshalAs(UnmanagedType.I1)] bool CanMoveUp();
		[return: MarshalAs(UnmanagedType.I1)] bool CanShow();
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnImplementation argColumn);
		void MoveDown();
		void MoveUp();
		void Reset();
	}
	/// <summary>
	/// Describes the ordered collection of columns, with index-based access, membership changes and
	/// reordering.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("947a7295-34e9-51e7-a726-a2ed8e11fe20")]
	public interface ISmartUnionCustomTableColumnsImplementation : BaseImplementation_intf.IBaseImplementation
	{
		IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		void InitAfterCreation();
		[return: MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnImplementation GetProperty_ColumnByIndex(int argIndex);
		int GetProperty_Count();
		/// <summary>
		/// The visible count is reported separately from Count, which also includes hidden columns.
		/// </summary>
		int GetProperty_VisibleColumnCount();
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnImplementation TryCreateColumnFromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Add returns an int, while Insert places the column at an explicit index.
		/// </summary>
		int Add([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		[return: MarshalAs(UnmanagedType.I1)] bool CanAdd([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		[return: MarshalAs(UnmanagedType.I1)] bool CanRemove([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		void Clear();
		void Extract([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		[return: MarshalAs(UnmanagedType.Interface)] ISmartUnionCustomTableColumnImplementationEnumerator GetEnumerator();
		int IndexOf([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		void Insert(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		void Remove([In, MarshalAs(UnmanagedType.Interface)] SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation argColumn);
		/// <summary>
		/// The collection moves a column by index, while a column's own MoveUp and MoveDown take no
		/// argument.
		/// </summary>
		void MoveUp(int argIndex);
		void MoveDown(int argIndex);
	}
}

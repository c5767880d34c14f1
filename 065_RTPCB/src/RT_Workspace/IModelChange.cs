/*
 * Declares a COM-visible record of one model change on a component. It holds an enabled flag, a
 * model name, and original and new descriptions and implementations, each with a getter and a
 * setter. Description, Exists, IsAdd, IsRemove, IsDisabledAdd and IsDisabledRemove return answers
 * computed by the implementing object.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
 [ComVisible(true)]
 [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 [Guid("9BF3DD60-550C-417F-A928-393A4E4C1E5B")]

 public interface IModelChange
{
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetEnabled();
	[return:MarshalAs(UnmanagedType.BStr)]
	string GetModelName();
	[return:MarshalAs(UnmanagedType.BStr)]
	string GetNewDescr();
	[return:MarshalAs(UnmanagedType.Interface)] 
	IComponentImplementation GetNewModel();
	[return:MarshalAs(UnmanagedType.BStr)]
	string GetOrigDescr();
	[return:MarshalAs(UnmanagedType.Interface)]
	IComponentImplementation GetOrigModel();
	/// <summary>
	/// The six setters follow all six getters in the same member order. Reordering either group
	/// shifts vtable slots that native callers depend on.
	/// </summary>
	void SetEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetModelName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
	void SetNewDescr([In, MarshalAs(UnmanagedType.BStr)] String argValue);
	void SetNewModel([In, MarshalAs(UnmanagedType.Interface)] IComponentImplementation argValue);
	void SetOrigDescr([In, MarshalAs(UnmanagedType.BStr)] String argValue);
	void SetOrigModel([In, MarshalAs(UnmanagedType.Interface)] IComponentImplementation argValue);
	[return:MarshalAs(UnmanagedType.BStr)]
	string Description();
	/// <summary>
	/// These query methods take no arguments and return one-byte booleans.
	/// </summary>
	[return:MarshalAs(UnmanagedType.I1)]
	bool Exists();
	[return:MarshalAs(UnmanagedType.I1)]
	bool IsAdd();
	[return:MarshalAs(UnmanagedType.I1)]
	bool IsRemove();
	[return:MarshalAs(UnmanagedType.I1)]
	bool IsDisabledAdd();
	[return:MarshalAs(UnmanagedType.I1)]
	bool IsDisabledRemove();

}

}

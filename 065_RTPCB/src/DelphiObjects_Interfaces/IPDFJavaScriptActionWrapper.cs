/*
 * Declares a script action wrapper whose own vtable starts with Inner and SetNextAction again,
 * matching the base slots, since interop ignores inherited members.
 */
using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
	[Guid("7697E374-B348-4D6D-A9D8-4FC277C8F7DE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IPDFJavaScriptActionWrapper : IPDFActionWrapper
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		object Inner();
		void SetNextAction([In, MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction);
	} // IPDFJavaScriptActionWrapper
} // DelphiObjects_Interfaces

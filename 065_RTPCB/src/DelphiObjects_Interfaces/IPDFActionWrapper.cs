/*
 * Declares the base COM contract for a wrapped action: Inner returns the wrapped object untyped,
 * and SetNextAction links another wrapper after this one.
 */
using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
	[Guid("7794BCC2-152D-41B0-92BA-96DBC090567A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IPDFActionWrapper
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		object Inner();
		void SetNextAction([In, MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction);
	} // IPDFActionWrapper
} // DelphiObjects_Interfaces

/*
 * Declares a go-to-page action wrapper that repeats both base methods in base order, because COM
 * interop builds the vtable only from this interface's own declarations.
 */
using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
	[Guid("A3401E4C-7BCC-4C36-ADC7-D6B426E275D9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IPDFGoToPageActionWrapper : IPDFActionWrapper
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		object Inner();
		void SetNextAction([In, MarshalAs(UnmanagedType.Interface)] IPDFActionWrapper argAction);
	} // IPDFGoToPageActionWrapper
} // DelphiObjects_Interfaces

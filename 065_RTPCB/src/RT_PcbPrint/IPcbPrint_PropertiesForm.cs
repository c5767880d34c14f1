using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS1591

namespace RT_PcbPrint
{
	[ComVisible(true)]
	[Guid("061A1764-AE5F-4275-9D3C-C953F6C76125")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPcbPrint_PropertiesForm : RT_ClientServerInterface.IExternalForm
	{
		void SetParentWindow(
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IExternalFormHolder argParentWindow);
		void ParentWindowCreated();
		void ParentWindowDestroyed();
		void GetBounds(ref int argLeft, ref int argTop, ref int argWidth, ref int argHeight);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCaption();
		nint GetHandle();
		void Hide();
		void SetBounds(int argLeft, int argTop, int argWidth, int argHeight);
		void SetFocus();
		void Show();
		void FocusFirstTabStop();
		void GetState_Controls();
		void SetState_Controls();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PreProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PostProcess();
	}
}

/*
 * Declares a COM callback that shows a window for editing expression data for measurements and
 * returns a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using BasicTypes;

namespace SDFInterfaces
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("2A0402C2-589A-4E77-BF43-0393EAD65F82")]
	public interface IEditExpressionCallback
	{
		/// <summary>
		/// argData is passed by ref, so edits made in the window can flow back into the caller's
		/// struct; argWaves and argWaveTypes are raw pointers whose entry count comes separately in
		/// argWavesNum.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ShowEditExpressionWindow(ref TExpressionData argData, [MarshalAs(UnmanagedType.Interface), In] IMeasurementInfo argMeasInf,
			[MarshalAs(UnmanagedType.Interface), In] IEditMeasurements argMeasEditor, IntPtr argWaves,
			IntPtr argWaveTypes, int argWavesNum, [MarshalAs(UnmanagedType.I1)] bool argComplex,
			int argTotalPlots, int argTotalAxes, [MarshalAs(UnmanagedType.BStr), In] string argCaption, int argFlags);
	}
}

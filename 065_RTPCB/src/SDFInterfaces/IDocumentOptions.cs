/*
 * Declares a COM interface for document-wide display options: grid, background and foreground
 * colors, switches for waves and titles, the visible-plot limit, the simulation data panel,
 * separate zooming and the FFT length.
 */
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
	/// <summary>
	/// All getters come first and all setters follow in the same property order, unlike the
	/// interleaved chart options; this layout is the vtable, so moving a setter next to its getter
	/// would break native callers.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5DD21AAE-7FDA-4A5F-BD29-81B276138592")]
	public interface IDocumentOptions
	{
		/// <summary>
		/// Colors travel as 32-bit unsigned integers; this declaration does not define how the
		/// channels are packed into them.
		/// </summary>
		uint GetProperty_GridColor();
		uint GetProperty_BackgroundColor();
		uint GetProperty_ForegroundColor();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_BoldWaves();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_HighlightSimilarWaves();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowDataPoints();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowWaveSymbols();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowChartTitle();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowPlotTitle();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowAxisLabels();
		/// <summary>
		/// MaxPlotsVisible and FFTLength are plain ints, not one-byte bools, so they need no
		/// MarshalAs.
		/// </summary>
		int GetProperty_MaxPlotsVisible();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowSimDataPanel();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ZoomPlotsSeparately();
		int GetProperty_FFTLength();

		void SetProperty_GridColor(uint argValue);
		void SetProperty_BackgroundColor(uint argValue);
		void SetProperty_ForegroundColor(uint argValue);
		void SetProperty_BoldWaves([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_HighlightSimilarWaves([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ShowDataPoints([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ShowWaveSymbols([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ShowChartTitle([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ShowPlotTitle([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ShowAxisLabels([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_MaxPlotsVisible(int argValue);
		void SetProperty_ShowSimDataPanel([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_ZoomPlotsSeparately([MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_FFTLength(int argValue);
	}
}

/*
 * Declares a COM interface for reading and writing a chart's settings. These are name and title,
 * whether Y is complex, X-axis label and units, X minimum, maximum and division, an auto flag for
 * each of those three, the X scale mode and a log base. Each setting is a getter followed by its
 * setter, and that pairing is the vtable order.
 */
using System.Runtime.InteropServices;
using BasicTypes;

namespace SDFInterfaces
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1BBD301A-4C22-480B-BF51-DB06D97DB24A")]
	public interface IChartOptions
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Title();
		void SetProperty_Title([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ComplexY();
		void SetProperty_ComplexY([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_XAxisLabel();
		void SetProperty_XAxisLabel([MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_XUnits();
		void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// XMin, XMax and XDiv are doubles; each is paired with an Auto flag further down, which is
		/// a separate one-byte bool property and not part of the value.
		/// </summary>
		double GetProperty_XMin();
		void SetProperty_XMin(double argValue);

		double GetProperty_XMax();
		void SetProperty_XMax(double argValue);

		double GetProperty_XDiv();
		void SetProperty_XDiv(double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_AutoXMin();
		void SetProperty_AutoXMin([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_AutoXMax();
		void SetProperty_AutoXMax([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_AutoXDiv();
		void SetProperty_AutoXDiv([MarshalAs(UnmanagedType.I1)] bool argValue);

		TScaleMode GetProperty_XScaleMode();
		void SetProperty_XScaleMode(TScaleMode argValue);

		/// <summary>
		/// LogScaleBase is an int, so this interface cannot express a fractional base.
		/// </summary>
		int GetProperty_LogScaleBase();
		void SetProperty_LogScaleBase(int argValue);
	}
}

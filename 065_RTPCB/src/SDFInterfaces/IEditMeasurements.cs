/*
 * Declares a COM interface that clears measurements and adds one measurement at a time, with its
 * parameters as a BSTR array.
 */
using System.Runtime.InteropServices;
using BasicTypes;

namespace SDFInterfaces
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("C6015248-15DF-4082-B368-86D3A424D1FC")]
	public interface IEditMeasurements
	{
		void ClearMeasurements();
		void AddMeasurement(TMeasurementData argData,
					[MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] argParams);
	}
}

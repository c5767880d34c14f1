/*
 * Declares a COM interface that turns a PCB object or a point list into a BSTR string and back,
 * with one pair of methods for each.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

[Guid("fb886350-0e98-43b1-b18d-2e9648da250b")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_PCBObjectsSerializer
{
	[return: MarshalAs(UnmanagedType.BStr)]
	string Serialize([In][MarshalAs(UnmanagedType.Interface)] ICMP_PCBObject argObj);

	/// <summary>
	/// The result is typed only as ICMP_PCBObject, so a more specific interface has to be obtained
	/// by casting, which in COM is a QueryInterface call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_PCBObject Deserialize([In][MarshalAs(UnmanagedType.BStr)] string argJsonStr);

	[return: MarshalAs(UnmanagedType.BStr)]
	string SerializePointList([In][MarshalAs(UnmanagedType.Interface)] ICMP_PointList argObj);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_PointList DeserializePointList([In][MarshalAs(UnmanagedType.BStr)] string argJsonStr);
}

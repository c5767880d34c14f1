/*
 * Exposes differential-pair data to COM callers through a fixed-GUID, IUnknown-based interface:
 * the scope, the positive and negative net suffixes and the prefix as BSTR strings, plus a count
 * getter and a string getter that takes an int index.
 */
using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager;

[ComVisible(true)]
[Guid("3BB882E1-268E-44CB-A7E5-7F9789577D01")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISchxNetDiffPairData
{
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetScope();
    
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetPositiveNetSuffix();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetNegativeNetSuffix();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetDiffPairPrefix();
    
	int GetxNetsCount();
	
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetxNet(int argIndex);
}

using System.Runtime.InteropServices;

namespace DXP
{
	/// <summary>
	/// The host's IInterface, COM's reference-counted IUnknown, as managed code names it. No file of
	/// the tree calls a member on it.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("00000000-0000-0000-C000-000000000046")]
	public interface IRefcountIUnknown
	{
	}
}

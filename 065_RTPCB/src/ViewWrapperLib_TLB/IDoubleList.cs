using System.Runtime.InteropServices;

namespace ViewWrapperLib_TLB
{
	/// <summary>
	/// A list of doubles passed to the view wrapper (e.g. the knots of a curve).
	/// </summary>
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDoubleList
	{
	}
}

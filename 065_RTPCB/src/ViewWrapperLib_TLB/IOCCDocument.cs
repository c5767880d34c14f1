using System.Runtime.InteropServices;

namespace ViewWrapperLib_TLB
{
	/// <summary>
	/// An OpenCascade document that 3D shapes are saved into; occDocument extends it.
	/// </summary>
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOCCDocument
	{
	}
}

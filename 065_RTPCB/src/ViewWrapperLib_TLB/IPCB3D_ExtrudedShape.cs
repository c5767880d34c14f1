using System.Runtime.InteropServices;

namespace ViewWrapperLib_TLB
{
	/// <summary>
	/// An extruded 3D shape; IPCB3D_TransformedExtrudedShape extends it.
	/// </summary>
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_ExtrudedShape
	{
	}
}

using System.Runtime.InteropServices;

namespace ViewWrapperLib_TLB
{
	/// <summary>
	/// The 3D view's query of a component's assembly, which the data model's object factory takes.
	/// </summary>
	[ComVisible(true),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPCB3D_AssemblyQuery
	{
	}
}

using System.Runtime.InteropServices;

namespace RT_PCB
{
	/// <summary>
	/// Provides a method to get a unique id for different PCB editor types.
	/// </summary>
	[ComVisible( true )]
	[Guid( "D103F2D2-101A-4731-B2A3-0B017D3DDBB6" )]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface IPCB_StateID
	{
		/// <summary>
		/// The returned integer identifies the editor object type.
		/// </summary>
		int GetState_ID();
	}
}

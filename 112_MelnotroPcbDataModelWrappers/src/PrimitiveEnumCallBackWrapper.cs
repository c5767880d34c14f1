/*
 * Lets native enumeration call a managed PrimitiveEnumCallBack through the COM-visible
 * IPrimitiveEnumCallBack interface, wrapping each primitive implementation as a managed Primitive.
 * The abort flag is passed by reference and marshalled as a one-byte bool, so a value the delegate
 * sets is written back to argAbort.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal class PrimitiveEnumCallBackWrapper : PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack
{
	#region Privates
	private readonly PrimitiveEnumCallBack callback;
	
	// Blocking default constructor
	private PrimitiveEnumCallBackWrapper(PrimitiveEnumCallBack callback)
	{
		this.callback = callback;
	}
	#endregion
	
	#region Interface
	public void Invoke([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim, [MarshalAs(UnmanagedType.I1)] ref bool argAbort)
	{
		callback.Invoke(BaseWrapper.GetManagedWrapper<Primitive>(argPrim), ref argAbort);
	}
	#endregion

	#region Methods
	/// <summary>
	/// Returns null for a null delegate instead of a wrapper around nothing.
	/// </summary>
	public static PrimitiveEnumCallBackWrapper Create(PrimitiveEnumCallBack callback)
	{
		if(callback is null)
		{
			return null;
		}
		return new PrimitiveEnumCallBackWrapper(callback);
	}
	#endregion
}

/*
 * Converts between a managed Action of Primitive and the COM-visible IProcPrimitive. Invoke wraps
 * the native primitive with BaseWrapper.GetManagedWrapper before calling the action.
 * GetManagedCallback returns the original action when given one of these wrappers. Otherwise it
 * builds an action that passes on the primitive's Implementation, or null for a null primitive.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal sealed class ProcPrimitiveWrapper : Datalib0_intf.IProcPrimitive, TypeWrapperInterfaces.IProc<Datalib0_intf.IPrimitiveImplementation>
{
	#region Privates
	private readonly System.Action<Primitive> callback;

	// Blocking default constructor
	private ProcPrimitiveWrapper(System.Action<Primitive> callback)
	{
		this.callback = callback;
	}
	#endregion
	
	#region Interface
	public void Invoke(Datalib0_intf.IPrimitiveImplementation prim)
	{
		callback.Invoke(BaseWrapper.GetManagedWrapper<Primitive>(prim));
	}
	#endregion

	#region Methods
	/// <summary>
	/// Returns null for a null action, so no wrapper ever holds a null callback.
	/// </summary>
	public static ProcPrimitiveWrapper Create(System.Action<Primitive> callback)
	{
		if(callback is null)
		{
			return null;
		}
		return new ProcPrimitiveWrapper(callback);
	}
	public static System.Action<Primitive> GetManagedCallback(Datalib0_intf.IProcPrimitive callback)
	{
		if(callback is null)
		{
			return null;
		}

		if(callback is ProcPrimitiveWrapper wrapper)
		{
			return wrapper.callback;
		}

		return (param) => callback.Invoke(param?.Implementation);
	}
	#endregion
}

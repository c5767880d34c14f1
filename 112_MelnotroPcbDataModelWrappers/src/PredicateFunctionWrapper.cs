/*
 * Converts between a managed PredicateFunction and the COM-visible IPredicateFunction, which takes
 * primitive implementations. Invoke wraps the native primitive with BaseWrapper.GetManagedWrapper
 * before calling the delegate. GetManagedCallback goes the other way: given one of these wrappers,
 * it returns the original delegate so a round trip adds no layers. Otherwise it builds a lambda
 * that passes on the primitive's Implementation.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal sealed class PredicateFunctionWrapper : Datalib0_intf.IPredicateFunction, TypeWrapperInterfaces.IFunc<Datalib0_intf.IPrimitiveImplementation, string, bool>
{
	#region Private
	private readonly PredicateFunction callback;
	
	// Blocking default constructor
	private PredicateFunctionWrapper(PredicateFunction callback)
	{
		this.callback = callback;
	}
	#endregion
	
	#region Implementation IPredicateFunction
	public bool Invoke(Datalib0_intf.IPrimitiveImplementation p, string classMember)
	{
		return callback.Invoke(BaseWrapper.GetManagedWrapper<Primitive>(p), classMember);
	}
	#endregion

	#region Methods
	public static PredicateFunctionWrapper Create(PredicateFunction callback)
	{
		if(callback is null)
		{
			return null;
		}
		return new PredicateFunctionWrapper(callback);
	}
	public static PredicateFunction GetManagedCallback(Datalib0_intf.IPredicateFunction callback)
	{
		if(callback is null)
		{
			return null;
		}

		if(callback is PredicateFunctionWrapper wrapper)
		{
			return wrapper.callback;
		}

		// p?.Implementation hands null to the native predicate when the managed primitive is null.
		return (p, classMember) => callback.Invoke(p?.Implementation, classMember);
	}
	#endregion
}

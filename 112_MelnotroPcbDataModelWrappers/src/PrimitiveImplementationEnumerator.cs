/*
 * Forwards MoveNext and GetCurrent to a native primitive implementation enumerator. It does this
 * through EnumeratorWrapperToWComplex, declared with IPrimitiveImplementation as the item type and
 * Primitive as the managed type.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class PrimitiveImplementationEnumerator : EnumeratorWrapperToWComplex<Datalib0_intf.IPrimitiveImplementation, Primitive>
{
	#region Private
	private readonly PrimitiveImplementationEnumerator_intf.IPrimitiveImplementationEnumerator enumerator;
	public PrimitiveImplementationEnumerator(PrimitiveImplementationEnumerator_intf.IPrimitiveImplementationEnumerator enumerable)
	{
		enumerator = enumerable;
	}
	#endregion

	#region Public
	public override Datalib0_intf.IPrimitiveImplementation GetCurrent()
	{
		return enumerator.GetCurrent();
	}

	public override bool MoveNext()
	{
		return enumerator.MoveNext();
	}
	#endregion
}

/*
 * Forwards MoveNext and GetCurrent to a native stack object enumerator. It does this through
 * EnumeratorWrapperToWComplex, declared with IStackObjectImplementation as the item type and
 * StackObject as the managed type.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class StackObjectImplementationEnumerator : EnumeratorWrapperToWComplex<StackObj_intf.IStackObjectImplementation, StackObject>
{
	#region Privates
	private readonly StackObj_intf.IStackObjectImplementationEnumerator enumerator;

	public StackObjectImplementationEnumerator(StackObj_intf.IStackObjectImplementationEnumerator enumerable)
	{
		enumerator = enumerable;
	}
	#endregion

	#region Public
	public override StackObj_intf.IStackObjectImplementation GetCurrent()
	{
		return enumerator.GetCurrent();
	}
	public override bool MoveNext()
	{
		return enumerator.MoveNext();
	}
	#endregion
}

/*
 * Forwards MoveNext and Current to a native enumerator of PairStringMatrixItemType values. Current
 * calls GetCurrent on every access instead of caching the value.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class PairStringMatrixItemTypeEnumerator : EnumeratorWrapperComplex<ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType>
{
	#region Private
	private PairStringMatrixItemTypeEnumerator_intf.IPairStringMatrixItemTypeEnumerator enumerator;
	/// <summary>
	/// There is no null check here; a null native enumerator fails at the first MoveNext.
	/// </summary>
	public PairStringMatrixItemTypeEnumerator(PairStringMatrixItemTypeEnumerator_intf.IPairStringMatrixItemTypeEnumerator enumerator)
	{
		this.enumerator = enumerator;
	}
	public override ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType Current => enumerator.GetCurrent()
		;
	#endregion

	#region Public
	public override bool MoveNext()
	{
		return enumerator.MoveNext();
	}
	#endregion
}

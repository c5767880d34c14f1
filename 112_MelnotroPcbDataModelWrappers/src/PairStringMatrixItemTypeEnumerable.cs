/*
 * Presents a native IPairStringMatrixItemTypeEnumerable as an enumerable of
 * PairStringMatrixItemType values. Each GetEnumerator call asks the native object for an
 * enumerator and wraps it in PairStringMatrixItemTypeEnumerator.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class PairStringMatrixItemTypeEnumerable : EnumerableWrapperIoW<ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType>
{
	#region Private
	private readonly PairStringMatrixItemTypeEnumerable_intf.IPairStringMatrixItemTypeEnumerable enumerable;

	private PairStringMatrixItemTypeEnumerable(PairStringMatrixItemTypeEnumerable_intf.IPairStringMatrixItemTypeEnumerable enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion

	#region Public
	/// <summary>
	/// Null input returns null rather than an empty sequence, so a foreach over the result needs a
	/// null check first.
	/// </summary>
	public static PairStringMatrixItemTypeEnumerable Create(PairStringMatrixItemTypeEnumerable_intf.IPairStringMatrixItemTypeEnumerable enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new PairStringMatrixItemTypeEnumerable(enumerable);
	}
	public override IEnumerator<ClearanceMatrixInfrastructure_intf.PairStringMatrixItemType> GetEnumerator()
	{
		return new PairStringMatrixItemTypeEnumerator(enumerable.GetEnumerator());
	}
	#endregion
}

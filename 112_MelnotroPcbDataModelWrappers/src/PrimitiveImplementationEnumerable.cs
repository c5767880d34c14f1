/*
 * Presents a native primitive implementation enumerable as an enumerable of Primitive.
 * GetEnumerator wraps the native enumerator in PrimitiveImplementationEnumerator, whose GetCurrent
 * returns IPrimitiveImplementation objects.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class PrimitiveImplementationEnumerable : EnumerableWrapperIoW<Primitive>
{
	#region Private
	private readonly PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable enumerable;

	private PrimitiveImplementationEnumerable(PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion
	

	#region Public
	/// <summary>
	/// Null input returns null, not an empty sequence.
	/// </summary>
	public static PrimitiveImplementationEnumerable Create(PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new PrimitiveImplementationEnumerable(enumerable);
	}
	public override IEnumerator<Primitive>  GetEnumerator()
	{
		return new PrimitiveImplementationEnumerator(enumerable.GetEnumerator());
	}
	#endregion
}

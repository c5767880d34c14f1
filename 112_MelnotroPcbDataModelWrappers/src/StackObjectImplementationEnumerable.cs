/*
 * Presents a native stack object enumerable as an enumerable of StackObject. GetEnumerator wraps
 * the native enumerator in StackObjectImplementationEnumerator, whose GetCurrent returns
 * IStackObjectImplementation objects.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class StackObjectImplementationEnumerable : EnumerableWrapperIoW<StackObject>
{
	#region Privates
	private readonly StackObj_intf.IStackObjectImplementationEnumerable enumerable;

	private StackObjectImplementationEnumerable(StackObj_intf.IStackObjectImplementationEnumerable enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion

	#region Public
	/// <summary>
	/// Returns null for null input, not an empty sequence.
	/// </summary>
	public static StackObjectImplementationEnumerable Create(StackObj_intf.IStackObjectImplementationEnumerable enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new StackObjectImplementationEnumerable(enumerable);
	}
	public override IEnumerator<StackObject>  GetEnumerator()
	{
		return new StackObjectImplementationEnumerator(enumerable.GetEnumerator());
	}
	#endregion
}

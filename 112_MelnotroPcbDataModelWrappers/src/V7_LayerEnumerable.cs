using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Presents a native IV7_LayerEnumerable as an enumerable of TV7_LayerWrapper values. Null input to
/// Create gives null rather than an empty sequence.
/// </summary>
internal class V7_LayerEnumerable : EnumerableWrapperIoW<RT_PCB.TV7_LayerWrapper>
{
	#region Privates
	private readonly V7_LayerEnumerable_intf.IV7_LayerEnumerable enumerable;

	private V7_LayerEnumerable(V7_LayerEnumerable_intf.IV7_LayerEnumerable enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion

	#region Public
	public static V7_LayerEnumerable Create(V7_LayerEnumerable_intf.IV7_LayerEnumerable enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new V7_LayerEnumerable(enumerable);
	}

	/// <summary>
	/// Wraps the native enumerator in the generic EnumeratorWrapper instead of a dedicated
	/// enumerator class like the other enumerables here.
	/// </summary>
	public override IEnumerator<RT_PCB.TV7_LayerWrapper> GetEnumerator()
	{
		return new EnumeratorWrapper<RT_PCB.TV7_LayerWrapper>(enumerable.GetEnumerator());
	}
	#endregion
}

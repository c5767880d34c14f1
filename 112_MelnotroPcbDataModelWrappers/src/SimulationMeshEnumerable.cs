/*
 * Presents a native simulation mesh enumerable as an enumerable of ISimulationMesh. GetEnumerator
 * wraps the native enumerator in SimulationMeshEnumerator.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class SimulationMeshEnumerable : EnumerableWrapperIoW<PCBSimulationDefs.ISimulationMesh>
{
	#region Private
	private readonly SimulationMeshEnumerable_intf.ISimulationMeshEnumerable enumerable;

	private SimulationMeshEnumerable(SimulationMeshEnumerable_intf.ISimulationMeshEnumerable enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion

	#region Public
	/// <summary>
	/// Returns null, not an empty sequence, when given null.
	/// </summary>
	public static SimulationMeshEnumerable Create(SimulationMeshEnumerable_intf.ISimulationMeshEnumerable enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new SimulationMeshEnumerable(enumerable);
	}
	public override IEnumerator<PCBSimulationDefs.ISimulationMesh>  GetEnumerator()
	{
		return new SimulationMeshEnumerator(enumerable.GetEnumerator());
	}
	#endregion
}

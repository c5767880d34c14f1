/*
 * Forwards MoveNext to a native mesh enumerator. Current reads GetCurrent on each access, with no
 * caching and no conversion.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class SimulationMeshEnumerator : EnumeratorWrapperComplex<PCBSimulationDefs.ISimulationMesh>
{
	#region Private
	private readonly SimulationMeshEnumerator_intf.ISimulationMeshEnumerator enumerator;
	/// <summary>
	/// Stores the enumerator without a null check.
	/// </summary>
	public SimulationMeshEnumerator(SimulationMeshEnumerator_intf.ISimulationMeshEnumerator enumerator)
	{
		this.enumerator = enumerator;
	}
	public override PCBSimulationDefs.ISimulationMesh Current => enumerator.GetCurrent();
	#endregion
	
	#region Public
	public override bool MoveNext()
	{
		return enumerator.MoveNext();
	}
	#endregion
}

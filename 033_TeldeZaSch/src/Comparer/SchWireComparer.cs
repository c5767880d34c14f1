/*
 * Compares schematic wires with the behaviour of the basic polyline comparer, adding nothing of
 * its own.
 */
using TeldeZa.Contracts;
using TeldeZa.Sch.Context;
using Melnotro.Forage;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

 internal class SchWireComparer<TObj> : SchBasicPolylineComparer<TObj>
    where TObj : ISch_Wire
{
	public SchWireComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
	{
	}

    /// <summary>
    /// Only calls the base, so wires register the same properties as basic polylines.
    /// </summary>
    public override void RegisterProperties()
	{
		base.RegisterProperties();
	}
}

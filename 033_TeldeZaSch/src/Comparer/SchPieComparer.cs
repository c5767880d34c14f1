/*
 * Compares schematic pies as arcs and adds whether the pie is drawn solid.
 */
namespace TeldeZa.Sch.Comparer
{
	internal class SchPieComparer(SchComparer schComparer, Contracts.IComparisonContext context) : SchArcComparer<Rt_Schematic.ISch_Pie>(schComparer, context)
	{
		public override void RegisterProperties()
		{
			// The arc properties are registered first.
			base.RegisterProperties();

			RegisterProperty("IsSolid", obj => obj.GetState_IsSolid());
		}
	}
}

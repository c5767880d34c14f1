/*
 * Base comparer for parametrized groups that adds no properties beyond the graphical-object ones
 * its base registers.
 */
namespace TeldeZa.Sch.Comparer
{
	internal abstract class SchParametrizedGroupComparer<TObj>(SchComparer schComparer, Contracts.IComparisonContext context) : SchGraphicalObjectComparer<TObj>(schComparer, context) where TObj : Rt_Schematic.ISch_ParametrizedGroup
	{
		public override void RegisterProperties()
		{
			base.RegisterProperties();
		}
	}
}

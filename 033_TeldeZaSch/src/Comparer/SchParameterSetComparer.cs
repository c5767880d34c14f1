/*
 * Compares schematic parameter sets by the parametrized-group properties plus orientation, style
 * and name.
 */
namespace TeldeZa.Sch.Comparer
{
	internal class SchParameterSetComparer<TObj>(SchComparer schComparer, Contracts.IComparisonContext context) : SchParametrizedGroupComparer<TObj>(schComparer, context) where TObj : Rt_Schematic.ISch_ParameterSet
	{
		public override void RegisterProperties()
		{
			base.RegisterProperties();

			// This is registered under the name Rotation, but the value it reads is the object's
			// orientation state.
			RegisterProperty("Rotation", obj => obj.GetState_Orientation());
			RegisterProperty("Style", obj => obj.GetState_Style());
			RegisterProperty("Name", obj => obj.GetState_Name());
		}
	}
}

/*
 * Compares elliptical arcs by reusing every arc property from SchArcComparer and adding the
 * secondary radius.
 */
namespace TeldeZa.Sch.Comparer
{
	using TeldeZa.Contracts;
	using TeldeZa.Contracts.Implementation;
	using TeldeZa.Contracts.Matching;
	using TeldeZa.Contracts.Reporting;
	using Rt_Basic;
	using Rt_Schematic;

	internal class SchEllipticalArcComparer : SchArcComparer<ISch_EllipticalArc>
	{
	    public SchEllipticalArcComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
		{
		}

        public override void RegisterProperties()
		{
		    base.RegisterProperties();

		    // This is the only property elliptical arcs add beyond the arc registrations.
		    RegisterProperty<int>("SecondaryRadius", obj => obj.GetState_SecondaryRadius());
		}

	}
}

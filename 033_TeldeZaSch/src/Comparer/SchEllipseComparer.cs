/*
 * Compares schematic ellipses by their two radii, line width, fill and transparency, on top of the
 * graphical-object properties. Ellipses are paired for comparison by adding a location-based
 * matching key to the inherited matching methods.
 */
namespace TeldeZa.Sch.Comparer
{
	using TeldeZa.Contracts;
	using TeldeZa.Contracts.Implementation;
	using TeldeZa.Contracts.Matching;
	using TeldeZa.Contracts.Reporting;
	using TeldeZa.Sch.Converters;
	using System.Collections.Generic;
	using Rt_Basic;
	using Rt_Schematic;
	using Rt_Object;

	internal class SchEllipseComparer : SchGraphicalObjectComparer<ISch_Ellipse>
	{
	    public SchEllipseComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
		{
		}

        public override void RegisterProperties()
		{
		    base.RegisterProperties();
        
		    RegisterProperty<int>("Radius", obj => obj.GetState_Radius());
		    RegisterProperty<int>("SecondaryRadius", obj => obj.GetState_SecondaryRadius());
		    // Line width is compared as a TSize value, not as an int like the radii.
		    RegisterProperty<TSize>("LineWidth", obj => obj.GetState_LineWidth());
		    RegisterProperty<bool>("IsSolid", obj => obj.GetState_IsSolid());
		    RegisterProperty<bool>("Transparent", obj => obj.GetState_Transparent());
		}
        
	    protected override IEnumerable<MatchingMethodsProvider<ISch_Ellipse>.MatchingMethod> GetMatchingMethods()
	    {
	        // The base matching methods come first, followed by one keyed on the location text
	        // produced by SchLocationConverter, so ellipses at the same location can be paired.
	        return ConcatMatchingMethods(
	            base.GetMatchingMethods(), 
	            obj => SchLocationConverter.ToString(obj.GetState_Location())
				);
	    }
	}
}

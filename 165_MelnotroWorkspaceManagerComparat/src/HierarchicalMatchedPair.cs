/*
 * A matched pair that can also hold a nested list pair, which starts as null.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class HierarchicalMatchedPair : MatchedPair
{
	public IListPair ListPair { get; set; }

	public HierarchicalMatchedPair(DMObject aReferenceObject, DMObject aTargetObject, double aMatchingScore)
		: base(aReferenceObject, aTargetObject, aMatchingScore)
	{
		ListPair = null;
	}
}

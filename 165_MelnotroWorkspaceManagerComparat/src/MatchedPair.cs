/*
 * Immutable pairing of a reference and a target DMObject with a score. The interface getters
 * return each wrapper's ObjectIntf, or null when that side is null.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class MatchedPair : IMatchedPair
{
	private readonly double matchingScore;

	public DMObject TargetObject { get; }

	public DMObject ReferenceObject { get; }

	public MatchedPair(DMObject aReferenceObject, DMObject aTargetObject, double aMatchingScore)
	{
		matchingScore = aMatchingScore;
		ReferenceObject = aReferenceObject;
		TargetObject = aTargetObject;
	}

	public double GetMatchingScore()
	{
		return matchingScore;
	}

	public IDMObject GetReferenceObject()
	{
		return ReferenceObject?.ObjectIntf;
	}

	public IDMObject GetTargetObject()
	{
		return TargetObject?.ObjectIntf;
	}
}

/*
 * One candidate pairing: indexes into the target and reference lists, its score, and whether both
 * descriptors are equal.
 */
namespace Melnotro.WorkspaceManager.Comparators;

internal class MatchScoreInfo
{
	public int TargetIdx { get; }

	public int RefIdx { get; }

	public double Score { get; set; }

	public bool DescriptorMatch { get; set; }

	public MatchScoreInfo(int aTargetIdx, int aRefIdx)
	{
		TargetIdx = aTargetIdx;
		RefIdx = aRefIdx;
		Score = 0.0;
		DescriptorMatch = false;
	}
}

/*
 * Pairs target and reference objects one-to-one by score. Run scores every pair of unused,
 * comparison-valid objects with the supplied function and files each MatchScoreInfo under both its
 * target and its reference. It then sorts every list best first and keeps the pairs that are each
 * other's best free choice. The results, sorted by score, are read back by index through
 * MatchesCount and GetMatchingPair.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.WorkspaceManager.Comparators;

internal class PartialMatchesFinder
{
	private class ScoresCountDescComparer : Comparer<ScoreList>
	{
		public override int Compare(ScoreList aScoreList1, ScoreList aScoreList2)
		{
			return -aScoreList1.Count.CompareTo(aScoreList2.Count);
		}
	}

	public delegate double ScoringFunction(DMObject aTargetObject, DMObject aReferenceObject);

	private readonly DMObjectList targetList;

	private readonly DMObjectList referenceList;

	private readonly ScoringFunction scoringFunction;

	private readonly ScoreList[] targetRefScores;

	private readonly ScoreList[] refTargetScores;

	private ScoreList bestMatches;

	/// <summary>
	/// Both score arrays get one slot per list entry; a slot stays null when its object takes part
	/// in no scored pair.
	/// </summary>
	public PartialMatchesFinder(DMObjectList aTargetList, DMObjectList aReferenceList, ScoringFunction aScoringFunction)
	{
		targetList = aTargetList;
		referenceList = aReferenceList;
		scoringFunction = aScoringFunction;
		Array.Resize(ref targetRefScores, targetList.Count);
		for (int i = 0; i < targetList.Count; i++)
		{
			targetRefScores[i] = null;
		}

		Array.Resize(ref refTargetScores, referenceList.Count);
		for (int j = 0; j < referenceList.Count; j++)
		{
			refTargetScores[j] = null;
		}
	}

	/// <summary>
	/// Must run before MatchesCount or GetMatchingPair, since bestMatches is only created here.
	/// </summary>
	public void Run()
	{
		GenerateAffinityScores();
		FindBestMatches();
	}

	public int MatchesCount()
	{
		return bestMatches.Count;
	}

	public void GetMatchingPair(int atIndex, ref DMObject aTargetObject, ref DMObject aReferenceObject, ref double score)
	{
		MatchScoreInfo match = bestMatches[atIndex];
		aTargetObject = targetList[match.TargetIdx];
		aReferenceObject = referenceList[match.RefIdx];
		score = match.Score;
	}

	private void GenerateAffinityScores()
	{
		if (targetList.Count == 0)
		{
			return;
		}

		if (referenceList.Count == 0)
		{
			return;
		}

		InternalGenerateAffinityScores();
	}

	/// <summary>
	/// Targets are visited once in index order, and each tries its candidates best first. A
	/// candidate is taken only if it comes first among the reference's scores whose target is still
	/// free. Example: scores T0R0 0.9, T0R1 0.8, T1R0 0.95, T1R1 0.5. T0 loses R0 to T1's 0.95 and
	/// takes R1, then T1 takes R0. A target left without a match is not revisited.
	/// </summary>
	private void FindBestMatches()
	{
		bestMatches = null;
		bestMatches = new ScoreList(aOwnObjects: false);
		SortAffinityScores();
		int targetCount = targetRefScores.Length;
		for (int i = 0; i < targetCount; i++)
		{
			if (targetRefScores[i] == null)
			{
				continue;
			}

			int scoreCount = targetRefScores[i].Count;
			for (int j = 0; j < scoreCount; j++)
			{
				bool matched = false;
				MatchScoreInfo candidate = targetRefScores[i][j];
				ScoreList refScores = refTargetScores[candidate.RefIdx];
				// Skips references that have no scores or are already paired.
				if (refScores == null || refScores.Engaged)
				{
					continue;
				}

				int refScoreCount = refScores.Count;
				for (int k = 0; k < refScoreCount; k++)
				{
					MatchScoreInfo refCandidate = refScores[k];
					if (targetRefScores[refCandidate.TargetIdx].Engaged)
					{
						continue;
					}

					// Both lists hold the same entry objects, so reference equality finds the
					// candidate. If the first free entry is a different object, this reference
					// prefers another target.
					if (candidate != refCandidate)
					{
						break;
					}

					bestMatches.Add(candidate);
					refScores.Engaged = true;
					matched = true;
				}

				if (matched)
				{
					targetRefScores[i].Engaged = true;
					break;
				}
			}
		}

		bestMatches.Sort();
	}

	private void InternalGenerateAffinityScores()
	{
		if (targetList.Count == 0)
		{
			return;
		}

		if (referenceList.Count == 0)
		{
			return;
		}

		int targetCount = targetList.Count;
		for (int i = 0; i < targetCount; i++)
		{
			DMObject targetObject = targetList[i];
			// Objects already used or not valid for comparison get no entries, and their slots
			// stay null.
			if (targetObject.Used || !targetObject.IsValidForComparison)
			{
				continue;
			}

			int referenceCount = referenceList.Count;
			for (int j = 0; j < referenceCount; j++)
			{
				DMObject referenceObject = referenceList[j];
				if (!referenceObject.Used && referenceObject.IsValidForComparison)
				{
					MatchScoreInfo aMatchInfo = new MatchScoreInfo(i, j)
					{
						Score = scoringFunction(targetObject, referenceObject),
						DescriptorMatch = targetObject.LongDescriptorString_Upper_ValueId == referenceObject.LongDescriptorString_Upper_ValueId
					};
					AddMatchInfo(aMatchInfo);
				}
			}
		}
	}

	private void SortAffinityScores()
	{
		// Switches to the parallel sort once the target lists together hold more than 250000
		// entries; the reference lists are not counted.
		bool PreferablyParallel()
		{
			int total = 0;
			int count = targetRefScores.Length;
			for (int i = 0; i < count; i++)
			{
				if (targetRefScores[i] != null)
				{
					total += targetRefScores[i].Count;
					if (total > 250000)
					{
						return true;
					}
				}
			}

			return false;
		}

		if (targetRefScores.Length == 0 && refTargetScores.Length == 0)
		{
			return;
		}

		if (!PreferablyParallel())
		{
			int targetCount = targetRefScores.Length;
			int refCount = refTargetScores.Length;
			for (int i = 0; i < targetCount; i++)
			{
				targetRefScores[i]?.Sort();
			}

			for (int j = 0; j < refCount; j++)
			{
				refTargetScores[j]?.Sort();
			}
		}
		else
		{
			ParallelSortAffinityScores();
		}
	}

	private void AddMatchInfo(MatchScoreInfo aMatchInfo)
	{
		if (aMatchInfo == null)
		{
			return;
		}

		if (targetRefScores[aMatchInfo.TargetIdx] == null)
		{
			targetRefScores[aMatchInfo.TargetIdx] = new ScoreList(aOwnObjects: true);
		}

		targetRefScores[aMatchInfo.TargetIdx].Add(aMatchInfo);
		if (refTargetScores[aMatchInfo.RefIdx] == null)
		{
			refTargetScores[aMatchInfo.RefIdx] = new ScoreList(aOwnObjects: false);
		}

		refTargetScores[aMatchInfo.RefIdx].Add(aMatchInfo);
	}

	private void ParallelSortAffinityScores()
	{
		List<ScoreList> scoreLists = new List<ScoreList>();
		int targetCount = targetRefScores.Length;
		for (int i = 0; i < targetCount; i++)
		{
			if (targetRefScores[i] != null)
			{
				scoreLists.Add(targetRefScores[i]);
			}
		}

		int refCount = refTargetScores.Length;
		for (int j = 0; j < refCount; j++)
		{
			if (refTargetScores[j] != null)
			{
				scoreLists.Add(refTargetScores[j]);
			}
		}

		// The lists are ordered by descending count and then sorted in parallel, each by its own
		// Sort call.
		scoreLists.Sort(new ScoresCountDescComparer());
		Parallel.ForEach(scoreLists, delegate(ScoreList score)
		{
			score.Sort();
		});
	}
}

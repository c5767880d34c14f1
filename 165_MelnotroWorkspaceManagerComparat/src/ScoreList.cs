/*
 * A list of match scores with an Engaged flag, which PartialMatchesFinder sets once the owning
 * target or reference is paired. Sort orders the entries best first.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ScoreList
{
	private readonly List<MatchScoreInfo> sortedScoreList;

	public int Count => sortedScoreList.Count;

	public MatchScoreInfo this[int i] => sortedScoreList[i];

	public bool Engaged { get; set; }

	public ScoreList(bool aOwnObjects)
	{
		sortedScoreList = new List<MatchScoreInfo>();
	}

	public void Clear()
	{
		sortedScoreList.Clear();
	}

	public void Add(MatchScoreInfo aScoreInfo)
	{
		sortedScoreList.Add(aScoreInfo);
	}

	/// <summary>
	/// Higher score comes first. On equal scores, an entry with DescriptorMatch is placed ahead of
	/// one without. Null entries and the same instance compare as equal.
	/// </summary>
	private static int CompareScores_DescendingOrder(MatchScoreInfo s1, MatchScoreInfo s2)
	{
		if (s1 == null || s2 == null)
		{
			return 0;
		}

		if (s1 == s2)
		{
			return 0;
		}

		int result = -s1.Score.CompareTo(s2.Score);
		if (result != 0)
		{
			return result;
		}

		if (s2.DescriptorMatch)
		{
			return 1;
		}

		if (s1.DescriptorMatch)
		{
			return -1;
		}

		return 0;
	}

	/// <summary>
	/// In-place quicksort with the middle element as pivot. It recurses on the left part and loops,
	/// rather than recursing, on the right part.
	/// </summary>
	private static void QuickSort_Scores_DescendingOrder(List<MatchScoreInfo> sortList, int l, int r)
	{
		int i;
		do
		{
			i = l;
			int j = r;
			MatchScoreInfo pivot = sortList[(l + r) >> 1];
			do
			{
				while (CompareScores_DescendingOrder(sortList[i], pivot) < 0)
				{
					i++;
				}

				while (CompareScores_DescendingOrder(sortList[j], pivot) > 0)
				{
					j--;
				}

				if (i > j)
				{
					continue;
				}

				if (i != j)
				{
					MatchScoreInfo temp = sortList[i];
					sortList[i] = sortList[j];
					sortList[j] = temp;
				}

				i++;
				j--;
			}
			while (i <= j);

			if (l < j)
			{
				QuickSort_Scores_DescendingOrder(sortList, l, j);
			}

			l = i;
		}
		while (i < r);
	}

	public void Sort()
	{
		// Lists of zero or one entry are left as they are.
		if (sortedScoreList.Count > 1)
		{
			QuickSort_Scores_DescendingOrder(sortedScoreList, 0, sortedScoreList.Count - 1);
		}
	}
}

/*
 * Pairs components that unique-id matching left unmatched, using their physical designators.
 * SelectMatchMethod asks through a task dialog whether to link the rest automatically or manually,
 * and picks automatic without asking in no-GUI mode. AutomaticComponentMatching copies a list
 * pair's contents and matches each unmatched reference to the first free unmatched target that the
 * match function accepts. It then writes the result back into the same list pair. IsMatch and
 * MbsHarIsMatch reject objects already marked used in the ECO state manager and mark both objects
 * of each accepted pair, so no object is paired twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RT_SystemDesign.ECO;
using DialogManager.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal static class ComponentMatchHelper
{
	internal class SimpleMatchedPair : IMatchedPair
	{
		private readonly IDMObject source;

		private readonly IDMObject target;

		private readonly double matchScore;

		public SimpleMatchedPair(IMatchedPair matchedPair)
			: this(matchedPair.GetReferenceObject(), matchedPair.GetTargetObject(), matchedPair.GetMatchingScore())
		{
		}

		public SimpleMatchedPair(IDMObject source, IDMObject target, double matchScore)
		{
			this.source = source;
			this.target = target;
			this.matchScore = matchScore;
		}

		public IDMObject GetTargetObject()
		{
			return target;
		}

		public IDMObject GetReferenceObject()
		{
			return source;
		}

		public double GetMatchingScore()
		{
			return matchScore;
		}
	}

	public enum MatchMethod
	{
		AutomaticMatch,
		ManualMatch,
		DoNotMatch
	}

	/// <summary>
	/// Reads a ranged designator: "P1-4" gives prefix "P", start 1 and end 4, while "J3" has no
	/// trailing dash range and does not match.
	/// </summary>
	private static readonly Regex regex = new Regex("^(?<prefix>.*?)(?<start>\\d+)-(?<end>\\d+)$");

	/// <summary>
	/// Button 1 means automatic and button 2 means manual; Cancel or any other result yields
	/// DoNotMatch. The two kind names only fill in the second button's text.
	/// </summary>
	private static MatchMethod SelectMatchMethod(int aFailedComponentCount, int aTotalComponentCount, string firstDocumentKind, string secondDocumentKind)
	{
		if (DXP.ProductFeatures.IsNoGUIMode)
		{
			return MatchMethod.AutomaticMatch;
		}

		switch (DXP.Utils.RunTaskDialog("Component Links", $"Failed to match {aFailedComponentCount} of {aTotalComponentCount} Components using Unique identifiers", "Do you want to try and match the remaining components using their designators?", new List<string>
		{
			"Automatically Create Component Links\nMatch component links automatically and start ECO process",
			$"Manual Component Links\nManually link {firstDocumentKind} and {secondDocumentKind} components and start ECO process"
		}, DXP.TaskDialogIcon.Information, DXP.TaskDialogCommonButtons.Cancel, DXP.TaskDialogFlags.AllowDialogCancellation | DXP.TaskDialogFlags.UseCommandLinks))
		{
			case DXP.TaskDialogResult.trButton1:
				return MatchMethod.AutomaticMatch;
			case DXP.TaskDialogResult.trButton2:
				return MatchMethod.ManualMatch;
			default:
				return MatchMethod.DoNotMatch;
		}
	}

	public static MatchMethod SelectMatchMethodPcbSch(int aFailedComponentCount, int aTotalComponentCount)
	{
		return SelectMatchMethod(aFailedComponentCount, aTotalComponentCount, "schematic", "PCB");
	}

	public static MatchMethod SelectMatchMethodMbsHar(int aFailedComponentCount, int aTotalComponentCount)
	{
		return SelectMatchMethod(aFailedComponentCount, aTotalComponentCount, "harness", "multiboard");
	}

	/// <summary>
	/// Without a match function, IsMatch is used. The pair's lists are copied first because they
	/// are cleared and rebuilt at the end.
	/// </summary>
	public static void AutomaticComponentMatching(IListPair listPair, IECOObjectStateManager ecoObjectStateManager, Func<IDMObject, IDMObject, IECOObjectStateManager, bool> matchFunc = null)
	{
		if (matchFunc == null)
		{
			matchFunc = IsMatch;
		}

		HashSet<IDMObject> usedTargets = new HashSet<IDMObject>();
		HashSet<IDMObject> matchedSources = new HashSet<IDMObject>();
		List<IDMObject> unmatchedTargets = new List<IDMObject>();
		List<IDMObject> unmatchedReferences = new List<IDMObject>();
		List<IMatchedPair> matchedPairs = new List<IMatchedPair>();
		for (int i = 0; i < listPair.GetUnMatchedReferenceObjectCount(); i++)
		{
			unmatchedReferences.Add(listPair.GetUnMatchedReferenceObject(i));
		}

		for (int j = 0; j < listPair.GetUnMatchedTargetObjectCount(); j++)
		{
			unmatchedTargets.Add(listPair.GetUnMatchedTargetObject(j));
		}

		for (int k = 0; k < listPair.GetMatchedPairCount(); k++)
		{
			matchedPairs.Add(listPair.GetMatchedPair(k));
		}

		foreach (IDMObject sourceItem in unmatchedReferences)
		{
			// Greedy first fit: each reference takes the first target, in the target list's order,
			// that no earlier reference took and that matchFunc accepts. New pairs get score 100.
			IDMObject matchedTarget = unmatchedTargets.FirstOrDefault((IDMObject targetItem) => !usedTargets.Contains(targetItem) && matchFunc(sourceItem, targetItem, ecoObjectStateManager));
			if (matchedTarget != null)
			{
				matchedPairs.Add(new SimpleMatchedPair(sourceItem, matchedTarget, 100.0));
				usedTargets.Add(matchedTarget);
				matchedSources.Add(sourceItem);
			}
		}

		foreach (IDMObject source in matchedSources)
		{
			unmatchedReferences.Remove(source);
		}

		foreach (IDMObject target in usedTargets)
		{
			unmatchedTargets.Remove(target);
		}

		// The pair is emptied, then refilled with the existing and new matched pairs, followed by
		// the references and targets that are still unmatched.
		listPair.ClearMatchedPairs();
		listPair.ClearUnMatchedReferenceObjects();
		listPair.ClearUnMatchedTargetObjects();
		foreach (IMatchedPair pair in matchedPairs)
		{
			listPair.AddMatchedPair(pair);
		}

		foreach (IDMObject reference in unmatchedReferences)
		{
			listPair.AddUnMatchedReferenceObject(reference);
		}

		foreach (IDMObject target in unmatchedTargets)
		{
			listPair.AddUnMatchedTargetObject(target);
		}
	}

	/// <summary>
	/// Compares designators ignoring case and marks both objects used on success. Because
	/// FirstOrDefault stops at the first accepted target, only the chosen pair is marked. The casts
	/// require IComponent objects.
	/// </summary>
	private static bool IsMatch(IDMObject source, IDMObject target, IECOObjectStateManager ecoObjectStateManager)
	{
		if (ecoObjectStateManager.GetUsed(source) || ecoObjectStateManager.GetUsed(target))
		{
			return false;
		}

		bool designatorsMatch = ((IComponent)source).DM_PhysicalDesignator().Equals(((IComponent)target).DM_PhysicalDesignator(), StringComparison.InvariantCultureIgnoreCase);
		if (!designatorsMatch)
		{
			return false;
		}

		ecoObjectStateManager.SetUsed(source, used: true);
		ecoObjectStateManager.SetUsed(target, used: true);
		return true;
	}

	/// <summary>
	/// Applies the harness match function to each list pair, one per harness project, and updates
	/// each pair in place.
	/// </summary>
	public static void MbsHarAutomaticComponentMatching(IMatchedComponentsContainer container, IECOObjectStateManager ecoObjectStateManager)
	{
		List<IListPair> listPairs = new List<IListPair>();
		for (int i = 0; i < container.Get_HarnessProjectsCount(); i++)
		{
			listPairs.Add(container.Get_ListPair(i) as IListPair);
		}

		foreach (IListPair listPair in listPairs)
		{
			AutomaticComponentMatching(listPair, ecoObjectStateManager, MbsHarIsMatch);
		}
	}

	/// <summary>
	/// Accepts two link objects only if both are pins or both are non-pins, neither is used yet,
	/// their designators are equal ignoring case, and the target spans at most one pin. For
	/// example, a target "P1-4" spans four pins and is rejected, while "P1" counts as zero pins and
	/// passes.
	/// </summary>
	private static bool MbsHarIsMatch(IDMObject source, IDMObject target, IECOObjectStateManager ecoObjectStateManager)
	{
		if (!(source is ILinkObject sourceLink))
		{
			return false;
		}

		if (!(target is ILinkObject targetLink))
		{
			return false;
		}

		if (ecoObjectStateManager.GetUsed(source) || ecoObjectStateManager.GetUsed(target))
		{
			return false;
		}

		bool designatorsMatch = sourceLink.DM_PhysicalDesignator().Equals(targetLink.DM_PhysicalDesignator(), StringComparison.InvariantCultureIgnoreCase);
		Rt_SystemDesign.TerminationType sourceTerminationType = (Rt_SystemDesign.TerminationType)sourceLink.DM_GetTerminationType();
		Rt_SystemDesign.TerminationType targetTerminationType = (Rt_SystemDesign.TerminationType)targetLink.DM_GetTerminationType();
		if ((sourceTerminationType != Rt_SystemDesign.TerminationType.TERMINATION_PIN) && (targetTerminationType == Rt_SystemDesign.TerminationType.TERMINATION_PIN))
		{
			return false;
		}

		if ((sourceTerminationType == Rt_SystemDesign.TerminationType.TERMINATION_PIN) && (targetTerminationType != Rt_SystemDesign.TerminationType.TERMINATION_PIN))
		{
			return false;
		}

		if (designatorsMatch && GetMaxPins(targetTerminationType, targetLink) <= 1)
		{
			ecoObjectStateManager.SetUsed(source, used: true);
			ecoObjectStateManager.SetUsed(target, used: true);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Counts pins as end minus start plus one, so "X5-7" gives 3. No termination, or a designator
	/// without a range, gives 0. A null designator is treated as empty.
	/// </summary>
	private static int GetMaxPins(Rt_SystemDesign.TerminationType terminationType, ILinkObject target)
	{
		if (terminationType == Rt_SystemDesign.TerminationType.TERMINATION_NONE)
		{
			return 0;
		}

		Match match = regex.Match(target.DM_PhysicalDesignator() ?? string.Empty);
		if (!match.Success)
		{
			return 0;
		}

		int start = int.Parse(match.Groups["start"].Value);
		return int.Parse(match.Groups["end"].Value) - start + 1;
	}
}

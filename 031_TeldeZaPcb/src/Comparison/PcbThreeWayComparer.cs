/*
 * Runs a three-way board comparison: one shared PcbComparer diffs Mine against Base and then Base
 * against Theirs. Differences that appear on both sides are pruned, and overlapping ones are
 * recorded as conflicts. RunCompare must run first, because it fills mineBaseChanges,
 * baseTheirsChanges and the conflicts list that GetComparisonResults, GetConflicts,
 * IsConflictingChange and ResolveConflicts read. ResolveConflicts then folds each resolved
 * conflict back into baseTheirsChanges. The option and callback methods pass straight through to
 * pcbComparer.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TeldeZa.Pcb.Comparison;

internal class PcbThreeWayComparer : ICMP_PCBThreeWayComparer
{
    #region ICMP_ComparerBase2 Members

    /// <summary>
    /// The comparer's length unit comes from Mine's display unit, or the enum default when
    /// mineBoard is null. Output files are switched off, so the comparer only builds change sets in
    /// memory.
    /// </summary>
    public PcbThreeWayComparer(Contracts.Environment environment, IPCB_Board baseBoard, IPCB_Board mineBoard, IPCB_Board theirsBoard)
    {
        this.baseBoard = baseBoard;
        this.mineBoard = mineBoard;
        this.theirsBoard = theirsBoard;
        pcbComparer = new PcbComparer(environment, null, mineBoard?.GetState_DisplayUnit().ToLengthUnit() ?? default(Contracts.LengthUnit));
        pcbComparer.UseGuidsIfPossible = CanUseGuids();
        pcbComparer.WriteOutputFiles = false;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public object GetBasePCBBoard()
    {
        return baseBoard;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public object GetMinePCBBoard()
    {
        return mineBoard;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public object GetTheirsPCBBoard()
    {
        return theirsBoard;
    }

    /// <summary>
    /// Returns null until RunCompare has produced the Base-to-Theirs change set, and stays null if
    /// that comparison returned null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_DocumentChanges GetComparisonResults()
    {
        return baseTheirsChanges;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_ConflictingChangeList GetConflicts()
    {
        return conflicts;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool HasConflicts()
    {
        return conflicts.GetCount() > 0;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool CanCompare()
    {
        // Any missing board makes comparison impossible; otherwise both Mine and Theirs must be
        // comparable with Base.
        if (baseBoard == null || mineBoard == null || theirsBoard == null)
        {
            return false;
        }

        return baseBoard.BoardsAreComparable(mineBoard) && baseBoard.BoardsAreComparable(theirsBoard);
    }

    /// <summary>
    /// GUID matching is enabled only when all three boards carry the same GUID. For example, if
    /// Base and Mine share a GUID but Theirs differs, the result is false.
    /// </summary>
    private bool CanUseGuids()
    {
        if (baseBoard == null || mineBoard == null || theirsBoard == null)
        {
            return false;
        }

        Guid baseGuid = (baseBoard as IPCB_Primitive2).GetGUID();
        Guid mineGuid = (mineBoard as IPCB_Primitive2).GetGUID();
        Guid theirsGuid = (theirsBoard as IPCB_Primitive2).GetGUID();
        return baseGuid == mineGuid && baseGuid == theirsGuid;
    }

    /// <summary>
    /// Yields the top-level differences that have a non-empty handle. Each clearance-matrix
    /// difference is replaced by its own sub-differences, so rule entries are matched one by one.
    /// Callers materialise the result with ToList before removing differences, so nothing is
    /// removed while the change set is being enumerated.
    /// </summary>
    private IEnumerable<ICMP_ObjectDifference> GetExpandedDiffs(ICMP_DocumentChanges docChanges)
    {
        foreach (ICMP_ObjectDifference change in docChanges.GetDifferences().EnumerateObjectDifferences(false, false,
                     change => !change.IsEmptyHandle()))
        {
            if (change.IsClearanceMatrix())
            {
                foreach (var subChange in change.EnumerateObjectDifferences(false, true,
                             change => !change.IsEmptyHandle()))
                {
                    yield return subChange;
                }
            }
            else
            {
                yield return change;
            }
        }
    }

    /// <summary>
    /// Kinds not listed here, outside the Rules group, return false. An update of such an object on
    /// both sides therefore always becomes a conflict, even if different properties changed.
    /// </summary>
    private bool ObjectSupportsPropertiesMerge(ICMP_ObjectDifference diff)
    {
        switch (diff.GetObjectKind())
        {
            case "Component":
            case "Text":
            case "Pad":
            case "Via":
            case "Arc":
            case "Track":
            case "DrillTable":
            case "DrillTableColumn":
            case "WirebondTemplate":
            case "LayerStackTable":
            case "LayerStackTableColumn":
            case "Region":
            case "PolygonPour":
            case "ViaShielding":
            case "ViaStitching":
            case "Wirebond":
                return true;
        }

        if (diff.GetObjectGroup() == "Rules")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A Mine change becomes a preliminary conflict only when Theirs changed an object with the
    /// same handle. The Mine difference is reversed so both sides read from Base outward. Changes
    /// nested inside a connection-object conflict are then dropped, so they are not reported a
    /// second time.
    /// </summary>
    private void DetectConflicts()
    {
        List<ICMP_ConflictingChange> preliminaryConflictsList = new();
        var mineBaseChangesList = GetExpandedDiffs(mineBaseChanges).ToList();
        var baseTheirsDiffsDictionary = GetExpandedDiffs(baseTheirsChanges).ToList()
            .TryToDictionary(change => change.GetHandle(), change => change);
        HashSet<string> readOnlyProperties = DiffHelper.GetReadOnlyProperties();
        // Properties the comparer reports as non-conflicting are ignored in the same way as
        // read-only ones when checking two updates for overlapping properties.
        readOnlyProperties.AddRange(pcbComparer.NotConflictingProperties.GetPropertiesList());

        foreach (var mineBaseChange in mineBaseChangesList)
        {
            if (mineBaseChange.IsClearanceMatrix() ||
                !baseTheirsDiffsDictionary.TryGetValue(mineBaseChange.GetHandle(), out var baseTheirsChange))
            {
                continue;
            }

            var mineChange = DiffHelper.GetReversedCopy(mineBaseChange);

            // Both sides updated the same mergeable object, and no non-ignored property differs
            // between them, so the edits can be combined and no conflict is recorded.
            if (pcbComparer.AllowMergeObjectProperties &&
                baseTheirsChange.GetChangesKind() == TCMP_ChangesKind.Updated &&
                mineChange.GetChangesKind() == TCMP_ChangesKind.Updated &&
                ObjectSupportsPropertiesMerge(baseTheirsChange) &&
                !DiffHelper.HavePropertiesConflicts(mineChange, baseTheirsChange, readOnlyProperties))
            {
                continue;
            }

            preliminaryConflictsList.Add(new Contracts.ConflictingChange(mineChange, baseTheirsChange));
        }

        // The handles of every sub-difference under a connection conflict are collected per side;
        // a preliminary conflict whose Mine or Theirs handle is in these sets is skipped.
        var connectionsConflicts = preliminaryConflictsList
            .Where(c => c.GetMine().IsConnectionObject()).ToList();

        ISet<string> mine = connectionsConflicts
            .SelectMany(c => c.GetMine().EnumerateObjectDifferences(false, false)).Select(o => o.GetHandle())
            .ToHashSet();

        ISet<string> theirs = connectionsConflicts
            .SelectMany(c => c.GetTheirs().EnumerateObjectDifferences(false, false)).Select(o => o.GetHandle())
            .ToHashSet();

        // The list is cleared before refilling, so a repeated detection never accumulates stale
        // conflicts.
        conflicts.ClearAll();

        foreach (var conflictToAdd in preliminaryConflictsList)
        {
            if (!mine.Contains(conflictToAdd.GetMine().GetHandle()) &&
                !theirs.Contains(conflictToAdd.GetTheirs().GetHandle()))
            {
                conflicts.Add(conflictToAdd);
            }
        }
    }

    /// <summary>
    /// Removes change pairs where Theirs already contains Mine's change. This runs before
    /// DetectConflicts, so identical edits made on both sides are neither applied twice nor flagged
    /// as conflicts.
    /// </summary>
    private void RemoveDuplicateChanges()
    {
        List<ICMP_ObjectDifference> mineBaseChangesList = GetExpandedDiffs(mineBaseChanges).ToList();
        List<ICMP_ObjectDifference> baseTheirsDiffsList = GetExpandedDiffs(baseTheirsChanges).ToList();
        var baseTheirsDiffsDictionary = baseTheirsDiffsList
            .TryToDictionary(change => change.GetHandle(), change => change);
        // Unlike DetectConflicts, only the read-only properties are ignored here, not the
        // comparer's non-conflicting ones.
        HashSet<string> readOnlyProperties = DiffHelper.GetReadOnlyProperties();

        foreach (var mineBaseChange in mineBaseChangesList)
        {
            if (!baseTheirsDiffsDictionary.TryGetValue(mineBaseChange.GetHandle(), out var baseTheirsChange))
            {
                continue;
            }

            // If the reversed Mine change is a subset of the Theirs change, ignoring read-only
            // properties, both differences are removed from their change sets.
            if (DiffHelper.GetReversedCopy(mineBaseChange).IsSubsetOf(baseTheirsChange, readOnlyProperties))
            {
                mineBaseChanges.GetDifferences().RemoveDifference(mineBaseChange.GetId());
                baseTheirsChanges.GetDifferences().RemoveDifference(baseTheirsChange.GetId());
            }
        }

        // The list is rebuilt because the removals above changed baseTheirsChanges.
        baseTheirsDiffsList = GetExpandedDiffs(baseTheirsChanges).ToList();
        // if we removed all connection changes from baseTheirsChanges there can be another connection calcuation so better to clear all of them altogether
        if (baseTheirsDiffsList.Count(change => change.IsConnectionObject()) == baseTheirsDiffsList.Count &&
            baseTheirsDiffsList.Count > 0)
        {
            baseTheirsChanges.GetDifferences().ClearPropertyDifferences();
        }
    }

    /// <summary>
    /// Applies each conflict that has a resolution and leaves unresolved ones in the list. The
    /// handle dictionaries are built before any removal, so lookups still find differences from the
    /// original sets.
    /// </summary>
    public void ResolveConflicts()
    {
        if (!HasConflicts())
        {
            return;
        }

        Dictionary<string, ICMP_ObjectDifference> mineDiffsDictionary = GetExpandedDiffs(mineBaseChanges).ToList()
            .TryToDictionary(change => change.GetHandle(), change => change);
        Dictionary<string, ICMP_ObjectDifference> theirsDiffsDictionary = GetExpandedDiffs(baseTheirsChanges).ToList()
            .TryToDictionary(change => change.GetHandle(), change => change);

        CollectionPropertyDifference resolutionCollectionDiff =
            new("ConflictResolutionGroup", "Conflict Resolution Changes");
        // Iterates backwards because Delete(i) shifts later indices; counting up would skip the
        // entry after each deletion.
        for (int i = conflicts.GetCount() - 1; i >= 0; i--)
        {
            ICMP_ConflictingChange conflictingChange = conflicts.Get(i);
            ICMP_ObjectDifference resolved = conflictingChange.GetResolved();

            if (resolved != null)
            {
                var theirs = conflictingChange.GetTheirs();
                var mine = conflictingChange.GetMine();
                var resolvedIsMine = ReferenceEquals(resolved, mine);
                var resolvedIsTheirs = ReferenceEquals(resolved, theirs);

                if (theirs.IsConnectionObject())
                {
                    // Choosing Mine for a connection removes every Base-to-Theirs difference under
                    // Theirs' connection, so Theirs' connection changes are not applied.
                    if (resolvedIsMine)
                    {
                        foreach (var subDiff in theirs.EnumerateObjectDifferences(false, false).ToList())
                        {
                            if (theirsDiffsDictionary.TryGetValue(subDiff.GetHandle(), out var baseTheirsDiff))
                            {
                                baseTheirsChanges.GetDifferences()
                                    .RemoveDifference(baseTheirsDiff.GetId());
                            }
                        }
                    }

                    // Choosing Theirs for a connection gives Mine's matching sub-differences apply
                    // priority 1 and gathers them into the resolution group, which is added to
                    // baseTheirsChanges.
                    if (resolvedIsTheirs)
                    {
                        foreach (var subDiff in mine.EnumerateObjectDifferences(false, false).ToList())
                        {
                            if (mineDiffsDictionary.TryGetValue(subDiff.GetHandle(), out var mineBaseDiff))
                            {
                                mineBaseDiff.SetApplyPriority(1);
                                resolutionCollectionDiff.AddObjectDifference(mineBaseDiff);
                            }
                        }
                    }
                }
                else
                {
                    // A resolution that is Mine, or any other object, is copied into the Theirs
                    // difference, so the change set that gets applied carries the chosen state.
                    if (!resolvedIsTheirs)
                    {
                        theirs.CopyFrom(resolved);
                    }

                    // Resolving to Mine marks Theirs as NotChanged and clears its properties and
                    // values, so applying baseTheirsChanges leaves Mine's version of the object
                    // untouched.
                    if (resolvedIsMine)
                    {
                        theirs.SetChangesKind(TCMP_ChangesKind.NotChanged);
                        theirs.ClearPropertyDifferences();
                        theirs.ClearPropertyValues();
                    }

                    if (resolvedIsTheirs && theirs.GetChangesKind() != TCMP_ChangesKind.Removed)
                    {
                        // subdifferences pending update must have high apply priority
                        if (mineDiffsDictionary.TryGetValue(theirs.GetHandle(), out var baseMineDiff))
                        {
                            baseMineDiff.SetApplyPriority(1);
                            resolutionCollectionDiff.AddObjectDifference(baseMineDiff);
                        }
                    }
                }
                
                // Only resolved conflicts are deleted; HasConflicts stays true while any remain
                // unresolved.
                conflicts.Delete(i);
            }
        }

        // The resolution group is attached only when it has content, so no empty group appears in
        // the results.
        if (resolutionCollectionDiff.GetObjectDifferenceCount() > 0)
        {
            baseTheirsChanges.GetDifferences().AddPropertyDifference(resolutionCollectionDiff);
        }
    }

    public void RunCompare()
    {
        // The results are reset before validation, so a failed or aborted run never leaves results
        // from an earlier call.
        baseTheirsChanges = null;
        mineBaseChanges = null;
        conflicts.ClearAll();

        if (!CanCompare())
        {
            // The file names use null-conditional access because this message is also built when a
            // board is missing.
            throw new NotSupportedException("To compare boards Mine and Theirs must be descendants of Base\n\n" +
                                            $"Base \"{baseBoard?.GetState_FileName()}\"\n" +
                                            $"Mine \"{mineBoard?.GetState_FileName()}\"\n" +
                                            $"Theirs \"{theirsBoard?.GetState_FileName()}\"");
        }

        // UseGuidsOverride is set from CanUseGuids again on each run.
        pcbComparer.UseGuidsOverride = CanUseGuids();
        // Properties of removed objects are recorded only for the Mine-to-Base pass; in that
        // direction they describe objects that exist in Mine.
        pcbComparer.AddPropertiesForRemovedObjects = true;
        mineBaseChanges = pcbComparer.CompareBoardsInternal(mineBoard, baseBoard,
            mineBoard.GetState_XOrigin(),
            mineBoard.GetState_YOrigin());

        if (mineBaseChanges == null)
        {
            return;
        }

        pcbComparer.AddPropertiesForRemovedObjects = false;
        // Both passes use Mine's origin, so coordinates on both sides are measured from the same
        // reference point.
        baseTheirsChanges = pcbComparer.CompareBoardsInternal(baseBoard, theirsBoard,
            mineBoard.GetState_XOrigin(),
            mineBoard.GetState_YOrigin());


        if (baseTheirsChanges == null)
        {
            return;
        }

        // Duplicate removal must come before conflict detection; otherwise a change made
        // identically on both sides would be reported as a conflict.
        RemoveDuplicateChanges();
        DetectConflicts();
    }

    /// <summary>
    /// Matches only against the Theirs side of each conflict, by handle. A conflict with a null
    /// Theirs difference never matches a non-null handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool IsConflictingChange(
        [MarshalAs(UnmanagedType.Interface), In]
        ICMP_ObjectDifference argChangeToCheck)
    {
        if (!HasConflicts())
        {
            return false;
        }

        int count = conflicts.GetCount();
        for (int a = 0; a < count; a++)
        {
            if (conflicts.Get(a).GetTheirs()?.GetHandle() == argChangeToCheck.GetHandle())
            {
                return true;
            }
        }

        return false;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetOption([MarshalAs(UnmanagedType.BStr), In] string argOptionName)
    {
        return pcbComparer.GetOption(argOptionName);
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool SetOption([MarshalAs(UnmanagedType.BStr), In] string argOptionName,
        [MarshalAs(UnmanagedType.BStr), In] string argValue)
    {
        return pcbComparer.SetOption(argOptionName, argValue);
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool IsOptionSupported([MarshalAs(UnmanagedType.BStr), In] string argOptionName)
    {
        return pcbComparer.IsOptionSupported(argOptionName);
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_StringList GetSupportedOptionNames()
    {
        return pcbComparer.GetSupportedOptionNames();
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_StringList GetSupportedOptionValues()
    {
        return pcbComparer.GetSupportedOptionValues();
    }

    public void SetCompareExecutionCallback([MarshalAs(UnmanagedType.Interface), In]
        ICMP_CompareExecutionCallback argCallback)
    {
        pcbComparer.SetCompareExecutionCallback(argCallback);
    }

    #endregion

    private PcbComparer pcbComparer;

    private IPCB_Board baseBoard;

    private IPCB_Board mineBoard;

    private IPCB_Board theirsBoard;

    /// <summary>
    /// This one list instance is created once and cleared or trimmed in place, so a reference
    /// returned by GetConflicts keeps reflecting later runs.
    /// </summary>
    private ICMP_ConflictingChangeList conflicts = new ConflictingChangeList();

    private ICMP_DocumentChanges baseTheirsChanges;
    private ICMP_DocumentChanges mineBaseChanges;
}

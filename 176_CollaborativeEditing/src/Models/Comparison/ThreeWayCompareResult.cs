/*
 * Wraps a three-way PCB comparer and reads its results and conflicts once, at construction.
 * IsRemote becomes true once RevisionInfo is assigned.
 */
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Interfaces.VCS;
using RT_Comparison.Interfaces;
using System;

namespace CollaborativeEditing.Models.Comparison
{
    public class ThreeWayCompareResult : IThreeWayCompareResult
    {
        public IRevisionInfo RevisionInfo { get; set; }
        public ICMP_DocumentChanges Changes { get; }
        public ICMP_ConflictingChangeList Conflicts { get; }
        public ICMP_PCBThreeWayComparer Comparer { get; }
        /// <summary>
        /// False when the conflict list is null or empty.
        /// </summary>
        public bool HasConflicts => Conflicts != null && Conflicts.GetCount() > 0;
        public bool IsRemote => RevisionInfo != null;

        public ThreeWayCompareResult(ICMP_PCBThreeWayComparer comparer)
        {
            Comparer = comparer;
            Changes = comparer.GetComparisonResults();
            Conflicts = comparer.GetConflicts();
        }
    }
}

/*
 * Describes the outcome of a board comparison. The two-way result carries the document changes,
 * the comparer that produced them and the revision compared against. The three-way result adds the
 * conflicting changes, a conflict flag and whether the other side is remote. RevisionInfo is the
 * only member callers may set.
 */
using RT_Comparison.Interfaces;

namespace CollaborativeEditing.Interfaces.Compare
{
    public interface ITwoWayCompareResult
    {
        ICMP_DocumentChanges Changes { get;}
        ICMP_PCBComparer Comparer { get; }
        VCS.IRevisionInfo RevisionInfo { get; set; }
    }

    public interface IThreeWayCompareResult
    {
        VCS.IRevisionInfo RevisionInfo { get; set; }
        ICMP_PCBThreeWayComparer Comparer { get; }
        ICMP_DocumentChanges Changes { get; }
        ICMP_ConflictingChangeList Conflicts { get; }
        bool HasConflicts { get; }
        bool IsRemote { get; }
    }
}

using System.Linq;

namespace Differences.Interfaces
{
    /// <summary>
    /// Specifies the type of synchronize for a Difference node. Used by IDifference_HierarchicalObject.
    /// </summary>
    public enum TSynchronizeDecision : byte
    {
        /// <summary>
        /// Corresponds to the Ignore radio button in the Update Options dialog.
        /// </summary>
        eUpdateNone = 0,
        /// <summary>
        /// The object will be updated from document 2.
        /// </summary>
        eUpdateDocument1 = 1,
        /// <summary>
        /// The object will be updated from document 1.
        /// </summary>
        eUpdateDocument2 = 2,
        UserAssignedToSourceChanges = 3
    }
    /// <summary>
    /// First and Last bound the valid range 0 to 3; since the enum is byte-backed, any other byte
    /// is not a defined decision.
    /// </summary>
    public static class TSynchronizeDecisionConsts
    {
        public const TSynchronizeDecision First = TSynchronizeDecision.eUpdateNone;
        public const TSynchronizeDecision Last = TSynchronizeDecision.UserAssignedToSourceChanges;
    }
}

using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a group given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_GroupHelper
    {
        public static IPCB_GroupIterator GroupIterator_Create(IPCB_Group group) => group.GroupIterator_Create();

        public static void GroupIterator_Destroy(IPCB_Group group, ref IPCB_GroupIterator argIterator) => group.GroupIterator_Destroy(ref argIterator);

        public static IPCB_Primitive ReplicateWithChildren(IPCB_Group group) => group.ReplicateWithChildren();

        /// <summary>
        /// The set goes to the host as its bit set.
        /// </summary>
        public static int GetPrimitiveCount(this IPCB_Group group, TObjectSet argObjectSet) => group.GetPrimitiveCount(new RT_PCB.TObjectSet(argObjectSet.ToArray()));
    }
}

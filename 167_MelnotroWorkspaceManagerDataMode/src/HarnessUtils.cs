/*
 * Checks whether two harness descriptors describe the same harness. The harness IDs are compared
 * with SameText; then the entry counts must match, and every entry of the first descriptor must be
 * found in the second.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using Melnotro.Framework;

    internal static class HarnessUtils
    {
        // ######## methods ##################################################

        public static bool HarnessDescriptorsAreEquivalent(IHarnessDescriptor aHarnessDescriptor1, IHarnessDescriptor aHarnessDescriptor2)
        {
            // 1. compare the negotiated part
            if (!DXP.StringUtils.SameText(aHarnessDescriptor1.GetState_HarnessID(), aHarnessDescriptor2.GetState_HarnessID())) return false;
            {
                int lEntryCount_1 = aHarnessDescriptor1.EntryCount();
                int lEntryCount_2 = aHarnessDescriptor2.EntryCount();
                if (lEntryCount_1 != lEntryCount_2) return false;
                for (int lCnt = 0, lCntLim = aHarnessDescriptor1.EntryCount(); lCnt < lCntLim; lCnt++)
                {
                    // FindEntry reports the matching index through this variable; only whether a
                    // match exists is used.
                    int lDummy = 0;
                    if (!aHarnessDescriptor2.FindEntry(aHarnessDescriptor1.Entries(lCnt), ref lDummy)) return false;
                }
            }
            return true;
        }
    }
}

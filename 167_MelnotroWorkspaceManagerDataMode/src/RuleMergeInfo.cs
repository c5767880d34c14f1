/*
 * Pairs a rule list with a net class; both properties stay null until assigned.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class RuleMergeInfo
    {
        public ConnectiveList Rules { get; set; }
        public NetClass NetClass { get; set; }

        public RuleMergeInfo()
        {
            Rules = null;
            NetClass = null;
        }
    }
}

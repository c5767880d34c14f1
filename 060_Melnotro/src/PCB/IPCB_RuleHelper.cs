using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a rule given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_RuleHelper
    {
        public static TRuleKind GetState_RuleKind(IPCB_Rule rule) => rule.GetState_RuleKind();
    }
}

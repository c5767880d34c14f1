namespace Specctra
{
    /// <summary>
    /// The host's rule kinds under the names the schematic compiler (138) compares a rule's kind
    /// (IRule.DM_RuleKind) with; the numbers are RT_PCB.TRuleKind's.
    /// </summary>
    public enum ECDRuleKind
    {
        eRuleKind_Clearance = (int)RT_PCB.TRuleKind.eRule_Clearance,
        eRuleKind_Creepage = (int)RT_PCB.TRuleKind.eRule_Creepage,
        eRuleKind_ZAxisClearance = (int)RT_PCB.TRuleKind.eRule_ZAxisClearance,
    }
}

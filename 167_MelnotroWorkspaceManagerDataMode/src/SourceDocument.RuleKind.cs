namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The rule kind a directive's rule parameter names (CreateRulesForObject calls it and no file
    /// of the first commit held it): the parameter's value read from the rule's text and taken as
    /// the kind whose rule id (RT_PCB.Consts.cRuleIdStrings) it is, ignoring case; false when the
    /// parameter is missing or names no kind.
    /// </summary>
    internal partial class SourceDocument
    {
        private static bool GetState_ParameterRuleKind(string aParameters, string aName, ref RT_PCB.TRuleKind aRuleKind)
        {
            string value = string.Empty;
            if (!new DXP.ParameterList(aParameters).GetParameterAsString(aName, ref value) || string.IsNullOrEmpty(value))
                return false;
            foreach (var entry in RT_PCB.Consts.cRuleIdStrings)
            {
                if (DXP.StringUtils.SameText(entry.Value, value))
                {
                    aRuleKind = entry.Key;
                    return true;
                }
            }
            return false;
        }
    }
}

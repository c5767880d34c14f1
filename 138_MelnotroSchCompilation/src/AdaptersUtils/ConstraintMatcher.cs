/*
 * Takes a snapshot of a rule's kind, name, comment, description, both scope expressions and
 * attribute list at construction. It then tests constraint adapters against that snapshot.
 */
namespace Melnotro.Sch.Compilation.AdaptersUtils;

internal class ConstraintMatcher
{
    private readonly int ruleKind;
    private readonly string ruleName;
    private readonly string ruleComment;
    private readonly string ruleDescription;

    private readonly string ruleScope1;
    private readonly string ruleScope2;

    private readonly List<string> ruleAttributes;
    
    public ConstraintMatcher(RT_Workspace.IRule rule)
    {
        ruleKind = rule.DM_RuleKind();
        ruleName = rule.DM_RuleName();
        ruleComment = rule.DM_Comment();
        ruleDescription = rule.DM_Description();

        ruleScope1 = rule.DM_Scope1Expression();
        ruleScope2 = rule.DM_Scope2Expression();

        // Splitting on '|' turns an empty attribute string into a list holding one empty entry,
        // not an empty list.
        ruleAttributes = rule.DM_Attributes().Split('|').ToList();
    }

    public bool IsMatch(Adapters.Constraints.ConstraintAdapter constraint) =>
        constraint.Equals(ruleKind, ruleName, ruleDescription, ruleScope1, ruleScope2, ruleComment, ruleAttributes);
}

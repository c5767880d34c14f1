/*
 * Snapshots an IRule's unique id, kind, name, comment, description, attributes and both scope
 * expressions at construction. Each string is passed through Unnull, and the interface is kept for
 * later calls.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Rule : DMObject
    {
        public IRule RuleIntf { get; private set; }
        public string UniqueId { get; }
        public int RuleKind { get; }
        public string RuleName { get; }
        public string Comment { get; }
        public string Description { get; }
        public string Attributes { get; }
        public string Scope1Expression { get; }
        public string Scope2Expression { get; }

        public Rule(IRule rule) : base(rule)
        {
            RuleIntf = rule;
            UniqueId = rule.DM_UniqueId().Unnull();
            RuleKind = rule.DM_RuleKind();
            RuleName = rule.DM_RuleName().Unnull();
            Comment = rule.DM_Comment().Unnull();
            Description = rule.DM_Description().Unnull();
            Attributes = rule.DM_Attributes().Unnull();
            Scope1Expression = rule.DM_Scope1Expression().Unnull();
            Scope2Expression = rule.DM_Scope2Expression().Unnull();
        }
    }
}

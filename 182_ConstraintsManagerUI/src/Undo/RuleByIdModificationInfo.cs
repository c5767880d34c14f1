/*
 * Undo information for a rule change, keyed by the data domain from the base class and the rule
 * type it applies to.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.UI.Undo
{
    internal class RuleByIdModificationInfo : RuleModificationInfoBase, IRuleByIdModificationInfo
    {
        public RuleByIdModificationInfo ( DataDomain domain, RuleType ruleType ) : base ( domain )
        {
            RuleType = ruleType;
        }

        public RuleType RuleType { get; }
    }
}

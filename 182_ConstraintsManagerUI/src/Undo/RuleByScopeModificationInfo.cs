/*
 * Undo information for a rule change, keyed by the data domain from the base class and the scope
 * it was made on.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.UI.Undo
{
    internal class RuleByScopeModificationInfo : RuleModificationInfoBase, IRuleByScopeModificationInfo
    {
        public RuleByScopeModificationInfo ( DataDomain domain, IScopeData scope ) : base ( domain )
        {
            Scope = scope;
        }

        public IScopeData Scope { get; }
    }
}

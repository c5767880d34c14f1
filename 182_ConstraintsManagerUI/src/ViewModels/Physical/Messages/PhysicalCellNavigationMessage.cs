/*
 * Physical-side navigation message that adds no members of its own. It passes the sender, scope
 * and rule type straight to the shared base, which gives physical navigation a distinct message
 * type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.DataModels;
using ConstraintsManager.UI.Services.MessageBox;
using ConstraintsManager.UI.ViewModels.Base;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Electrical.Messages;

namespace ConstraintsManager.UI.ViewModels.Physical.Messages
{
    internal class PhysicalCellNavigationMessage : BaseCellNavigationMessage
    {
        public PhysicalCellNavigationMessage(object sender, IScopeData scopeData, RuleType ruleType) 
            : base(sender, scopeData, ruleType)
        {
        }
    }
}

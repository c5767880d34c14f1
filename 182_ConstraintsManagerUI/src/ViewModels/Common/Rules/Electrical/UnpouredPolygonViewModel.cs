/*
 * Exposes two flags of an un-poured polygon rule. Both getters read the rule data, and both
 * setters go through SetValueInTransaction, each with its own repository setter and undo
 * description, so changing one never writes the other.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    /// <summary>
    /// The un-poured polygon rule: whether shelved and modified polygons are allowed.
    /// </summary>
    internal sealed class UnpouredPolygonViewModel : BaseRuleViewModel<IUnpouredPolygonData>
    {
        public UnpouredPolygonViewModel(IUnpouredPolygonData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Nothing is cached here, so reading right after a set returns whatever the repository
        /// left in RuleData.
        /// </summary>
        public bool AllowShelved
        {
            get => RuleData.AllowShelved;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetUnpouredPolygonAllowShelved(data, val), Resources.UndoCmdDesc_Electrical_UnpouredPolygonAllowShelved);
        }

        public bool AllowModified
        {
            get => RuleData.AllowModified;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetUnpouredPolygonAllowModified(data, val), Resources.UndoCmdDesc_Electrical_UnpouredPolygonAllowModified);
        }
    }
}

/*
 * Exposes the distance of a Z-axis clearance rule. The getter reads RuleData.Distance, and the
 * setter passes the new LengthValue to SetValueInTransaction with
 * Repository.Rules.SetZAxisClearanceDistance and its undo description.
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
    /// The Z-axis clearance rule: the vertical clearance distance.
    /// </summary>
    public sealed class ZAxisClearanceViewModel : BaseRuleViewModel<IZAxisClearanceData>
    {
        public ZAxisClearanceViewModel(IZAxisClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// No range check is made here; any LengthValue given is passed on to the repository.
        /// </summary>
        public LengthValue Distance
        {
            get => RuleData.Distance;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetZAxisClearanceDistance(data, val), Resources.UndoCmdDesc_Electrical_ZAxisClearanceDistance);
        }
    }
}

/*
 * Exposes the clearance of a power plane rule. The getter reads RuleData.Clearance, and the setter
 * writes through Repository.Rules.SetPlaneClearanceClearance inside SetValueInTransaction,
 * described by the power plane clearance undo text.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Plane
{
    /// <summary>
    /// The power plane clearance rule: the clearance.
    /// </summary>
    internal sealed class PlaneClearanceViewModel : BaseRuleViewModel<IPlaneClearanceData>
    {
        public PlaneClearanceViewModel(IPlaneClearanceData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Nothing is stored in this class; the value shown is always the one currently in
        /// RuleData.
        /// </summary>
        public LengthValue Clearance
        {
            get => RuleData.Clearance;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetPlaneClearanceClearance(data, val), Resources.UndoCmdDesc_Plane_PowerPlaneClearance);
        }
    }
}

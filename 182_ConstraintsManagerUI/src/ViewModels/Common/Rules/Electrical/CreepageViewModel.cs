/*
 * Lets the creepage settings of a rule be read and edited. Each getter reads the rule data
 * directly, and each setter hands the new value, the matching repository write and its undo
 * description to SetValueInTransaction from the base class.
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
    /// The creepage rule: the creepage distance, and whether inner layers are ignored and polygon pours included.
    /// </summary>
    public sealed class CreepageViewModel : BaseRuleViewModel<ICreepageData>
    {
        public CreepageViewModel(ICreepageData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// The setter writes the distance through Repository.Rules.SetCreepageDistance rather than
        /// on the data object, and the getter reads back whatever RuleData holds.
        /// </summary>
        public LengthValue Distance
        {
            get => RuleData.Distance;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetCreepageDistance(data, val), Resources.UndoCmdDesc_Electrical_CreepageDistance);
        }

        /// <summary>
        /// Both flags follow the same path, each with its own repository setter and undo
        /// description, so setting one never writes the other.
        /// </summary>
        public bool IgnoreInternalLayers
        {
            get => RuleData.IgnoreInternalLayers;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetCreepageIgnoreInternalLayers(data, val), Resources.UndoCmdDesc_Electrical_CreepageIgnoreInternalLayers);
        }

        public bool ApplyToPolygonPour
        {
            get => RuleData.ApplyToPolygonPour;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.SetCreepageApplyToPolygonPour(data, val), Resources.UndoCmdDesc_Electrical_CreepageApplyToPolygonPour);
        }
    }
}

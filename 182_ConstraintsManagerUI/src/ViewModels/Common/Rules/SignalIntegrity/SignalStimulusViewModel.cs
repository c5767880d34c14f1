/*
 * Shows a signal stimulus rule: its kind, its start level and three times, all read live from the
 * rule data. It adds two static option tables that map each choice to a localized label for
 * selection lists. Both tables are built once for the type and shared by every instance, so
 * callers should only read them.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.PropertiesEditing;
using ConstraintsManager.Contracts.PropertiesEditing.EditableObjects;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity
{
    internal sealed class SignalStimulusViewModel(
        ISignalStimulusData ruleData,
        IRepository repository,
        IMessenger messenger,
        IUndoManager undoManager,
        IRuleInfoProvider ruleInfoProvider) : 
        BaseRuleViewModel<ISignalStimulusData>(ruleData, repository, messenger, undoManager, ruleInfoProvider)
    {
        #region private
        /// <summary>
        /// The labels are read from Resources when the type is first initialized. They keep the UI
        /// culture that was current at that moment, even if the culture changes later.
        /// </summary>
        private static readonly Dictionary<StimulusKind, string> availableKinds = new()
        {
            {StimulusKind.ConstantLevel, Resources.ViewModel_Rule_ConstantLevel},
            {StimulusKind.PeriodicPulse, Resources.ViewModel_Rule_PeriodicPulse},
            {StimulusKind.SinglePulse, Resources.ViewModel_Rule_SinglePulse},
        };

        private static readonly Dictionary<SignalLevelKind, string> availableStartLevels = new()
        {
            {SignalLevelKind.HIGH, Resources.ViewModel_Rule_HighLevel},
            {SignalLevelKind.LOW, Resources.ViewModel_Rule_LowLevel},
        };
        #endregion
        #region public

        /// <summary>
        /// The view looks up this value in AvailableKinds to get its label. A kind that is not one
        /// of the three keys has no entry there.
        /// </summary>
        public StimulusKind Kind => this.RuleData.Kind;

        /// <summary> 刺激类型选项。 </summary>
        public Dictionary<StimulusKind, string> AvailableKinds => availableKinds;

        public SignalLevelKind StartLevel => this.RuleData.StartLevel;

        /// <summary> 信号起始电平选项。 </summary>
        public Dictionary<SignalLevelKind, string> AvailableStartLevels => availableStartLevels;

        /// <summary>
        /// The three times are passed through unchanged. Nothing here checks that StartTime comes
        /// before StopTime or that PeriodTime is positive.
        /// </summary>
        public TimeNanosecondValue StartTime => this.RuleData.StartTime;

        public TimeNanosecondValue StopTime => this.RuleData.StopTime;

        public TimeNanosecondValue PeriodTime => this.RuleData.PeriodTime;

        #endregion
    }
}

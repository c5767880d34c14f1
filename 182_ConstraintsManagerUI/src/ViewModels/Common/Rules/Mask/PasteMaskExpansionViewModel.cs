/*
 * Shows a paste mask expansion that is stored either as an absolute length or as a percentage.
 * MeasurementMethod switches between the two by setting the rule's UsePercents flag.
 * ExpansionValue gives one text field for the view: it shows and parses whichever unit is active,
 * and writes to Expansion or Percents accordingly. The writes go through the base class's SetValue
 * or SetValueInTransaction helpers.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Mask
{
    internal sealed class PasteMaskExpansionViewModel : BaseRuleViewModel<IPasteMaskExpansionData>
    {
        public PasteMaskExpansionViewModel(IPasteMaskExpansionData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public LengthValue Expansion
        {
            get => RuleData.Expansion;
            set => SetValue(value, (data, val) => Repository.Rules.PasteMaskExpansionSetExpansion(data, val));
        }

        public bool UsePaste => RuleData.UsePaste;

        public bool UseTopPaste => RuleData.UseTopPaste;

        public bool UseBottomPaste => RuleData.UseBottomPaste;

        /// <summary>
        /// True when any of the three paste flags is set. It is false only when all three are
        /// false.
        /// </summary>
        public bool CanConfigurePaste => UsePaste || UseTopPaste || UseBottomPaste;

        public MaskMeasurementMethod MeasurementMethod
        {
            // Maps the stored boolean to the enum: UsePercents true gives Percent, and false gives
            // Absolute.
            get => RuleData.UsePercents ? MaskMeasurementMethod.Percent : MaskMeasurementMethod.Absolute;
            set
            {
                var desc = string.Format(Resources.UndoCmdDesc_Mask_PasteMaskExpansionMeasurement, value);
                // Only Percent sets UsePercents to true, and any other enum value stores false.
                SetValueInTransaction(value, (data, val) => { Repository.Rules.PasteMaskExpansionSetUsePercents(data, val == MaskMeasurementMethod.Percent); }, desc);
            }
        }

        public bool UsePercents => MeasurementMethod == MaskMeasurementMethod.Percent;

        public RelativePercentValue Percents
        {
            get => RuleData.Percents;
            set => SetValue(value, (data, val) => Repository.Rules.PasteMaskExpansionSetPercents(data, val));
        }

        public string ExpansionValue
        {
            // The text follows the active unit. When UsePercents is true it formats Percents, and
            // Expansion otherwise.
            get => UsePercents ? Percents.ToString() : Expansion.ToString();
            set
            {
                // If the text does not parse, the stored value is left unchanged.
                if (UsePercents)
                {
                    if (RelativePercentValue.TryParse(value, out var percents))
                        Percents = percents;
                }
                else
                {
                    if (LengthValue.TryParse(value, out var expansion))
                        Expansion = expansion;
                }
                // Raised even after a failed parse, so the binding re-reads and replaces rejected
                // input with the stored value.
                OnPropertyChanged(nameof(ExpansionValue));
            }
        }

        /// <summary>
        /// Calls DXPHelper again on every read, so the value is not cached here.
        /// </summary>
        public bool IsPadPasteMaskPercentage => DXPHelper.IsPad_PasteMask_Percentage();
    }
}

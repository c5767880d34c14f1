/*
 * Shows the hole-size rule's minimum and maximum as text that follows MeasurementMethod. Absolute
 * reads and writes the length values, and Percent or any other method reads and writes the percent
 * values. The text setters parse input and only update on a successful parse. They raise a change
 * either way, so the view re-reads the stored value. The typed setters store through the
 * repository via SetValue, and the measurement method is read-only here.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class HoleSizeViewModel : BaseRuleViewModel<IHoleSizeData>
    {
        public HoleSizeViewModel(IHoleSizeData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public string MinimumValue
        {
            get
            {
                // Absolute shows Minimum as a length. Percent and any unlisted method fall to the
                // default branch and show MinimumPercents.
                switch (MeasurementMethod)
                {
                    case HoleSizeMeasurementMethod.Absolute:
                        return this.Minimum.ToString();

                    case HoleSizeMeasurementMethod.Percent:
                    default:
                        return this.MinimumPercents.ToString();
                }
            }
            set
            {
                switch (MeasurementMethod)
                {
                    case HoleSizeMeasurementMethod.Absolute:
                    {
                        // A failed parse leaves Minimum unchanged. The OnPropertyChanged below
                        // still fires, so the view reverts to the stored text.
                        if (Melnotro.Data.Dimensional.LengthValue.TryParse(value, out var lengthValue))
                            this.Minimum = lengthValue;
                        break;
                    }

                    case HoleSizeMeasurementMethod.Percent:
                    default:
                    {
                        // The parse uses RelativePercentValue, so input in percent form is parsed
                        // here rather than as a length.
                        if (Melnotro.Data.Dimensional.RelativePercentValue.TryParse(value, out var percentValue))
                            MinimumPercents = percentValue;
                        break;
                    }
                }

                OnPropertyChanged();
            }
        }

        public LengthValue Minimum
        {
            get
            {
                return RuleData.Minimum;
            }
            // Writes go through the repository. The getter then reads the updated RuleData.
            set => SetValue(value, (data, val) => Repository.Rules.HoleSizeSetMinimum(data, val));
        }

        public string MaximumValue
        {
            get
            {
                // Uses the same method switch as MinimumValue, so both bounds are always shown in
                // the same unit kind.
                switch (MeasurementMethod)
                {
                    case HoleSizeMeasurementMethod.Absolute:
                        return this.Maximum.ToString();

                    case HoleSizeMeasurementMethod.Percent:
                    default:
                        return this.MaximumPercents.ToString();
                }
            }
            set
            {
                switch (MeasurementMethod)
                {
                    case HoleSizeMeasurementMethod.Absolute:
                    {
                        // Invalid text is ignored and only the change notification below is
                        // raised.
                        if (Melnotro.Data.Dimensional.LengthValue.TryParse(value, out var lengthValue))
                            this.Maximum = lengthValue;
                        break;
                    }

                    case HoleSizeMeasurementMethod.Percent:
                    default:
                    {
                        if (Melnotro.Data.Dimensional.RelativePercentValue.TryParse(value, out var percentValue))
                            MaximumPercents = percentValue;
                        break;
                    }
                }

                OnPropertyChanged();
            }
        }

        public LengthValue Maximum
        {
            get
            {
                return RuleData.Maximum;
            }
            set => SetValue(value, (data, val) => Repository.Rules.HoleSizeSetMaximum(data, val));
        }

        public RelativePercentValue MinimumPercents
        {
            get
            {
                return RuleData.MinimumPercents;
            }
            set => SetValue(value, (data, val) => Repository.Rules.HoleSizeSetMinimumPercents(data, val));
        }

        public RelativePercentValue MaximumPercents
        {
            get
            {
                return RuleData.MaximumPercents;
            }
            set => SetValue(value, (data, val) => Repository.Rules.HoleSizeSetMaximumPercents(data, val));
        }

        /// <summary>
        /// There is no setter, so switching between absolute and percent cannot be done through
        /// this view model.
        /// </summary>
        public HoleSizeMeasurementMethod MeasurementMethod
        {
            get
            {
                return RuleData.MeasurementMethod;
            }
        }
    }
}

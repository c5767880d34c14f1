/*
 * Presents a falling-edge overshoot rule with a single maximum voltage as bindable UI properties
 * over OvershootFallingData items. Setters write inside an EditingService transaction and schedule
 * a reset of the cached DisplayValue. That DisplayValue is rebuilt lazily from the lowest and
 * highest stored maximum.
 */
using System.Linq;
using DevExpress.Mvvm;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("OvershootFalling", "Overshoot - Falling Edge", RuleClassType.SignalIntegrity)]
    public class OvershootFalling : BaseRule<OvershootFallingData>
    {
        /// <summary>
        /// Maximum is the only compatible property, and two data items match when their Maximum
        /// values are equal by ==.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Maximum", "Maximum", x => GetDataValue(x, d => d.Maximum), 
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum));
        }

        public override bool IsSimple => true;

        public OvershootFalling()
        {
            // Register display properties
            RegisterDisplayProperty(nameof(MaximumDisplayValue), () => MaximumDisplayValue);

        }
        [OverviewProperty("Maximum", 0)]
        [ExportProperty("Maximum", "Maximum", null, 0, true)]
        public ElectricVoltageValue Maximum
        {
            get
            {
                return GetPropertyValue(data => data.Maximum, nameof(Maximum));
            }
            set
            {
                // The reset is queued through ExecuteOnCommit inside the same transaction as the
                // write.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Maximum, value, nameof(Maximum), true);
                    EditingService.ExecuteOnCommit<OvershootFalling>(this, obj => obj.ResetMaximumDisplayValue());
                });
            }
        }
        
        
        /// <summary>
        /// False when GetPropertyValues returns null, and true once any item reports a change.
        /// </summary>
        public bool IsMaximumChanged => GetPropertyValues(data => data.IsMaximumChanged, nameof(IsMaximumChanged))?.Any(x => x) == true;
        
        public string MaximumTitle => "Maximum";
        
        /// <summary>
        /// Cached until ResetMaximumDisplayValue clears it; for example, maximums of 0.3 V and 0.5
        /// V give From 0.3 and To 0.5.
        /// </summary>
        public DisplayValue MaximumDisplayValue => _maximumDisplayValue ?? (_maximumDisplayValue = new DisplayValue(this, MaximumFrom, MaximumTo, nameof(MaximumDisplayValue)));

        DisplayValue _maximumDisplayValue;

        /// <summary>
        /// Clearing the cache before raising PropertyChanged makes the next read build a new
        /// DisplayValue from the current range.
        /// </summary>
        protected void ResetMaximumDisplayValue()
        {
            _maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }

        public ElectricVoltageValue? MaximumFrom => GetPropertyValues(data => data.Maximum, nameof(MaximumFrom))?.Min();
        public ElectricVoltageValue? MaximumTo => GetPropertyValues(data => data.Maximum, nameof(MaximumTo))?.Max();
        /// <summary>
        /// CurrentDataMaximum is raised as well because it reads the same Maximum field.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Maximum));
            ResetMaximumDisplayValue();
        
            OnPropertyChanged(nameof(CurrentDataMaximum));
        
        }
        
        /// <summary>
        /// The finally block ends the batch even if the reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMaximumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }
        
        public override bool IsChanged => IsMaximumChanged;
        
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }
        
        /// <summary>
        /// Writes through the single-value SetPropertyValue, and still resets the Maximum display
        /// cache because it changes the same field.
        /// </summary>
        public ElectricVoltageValue CurrentDataMaximum
        {
            get
            {
                return GetPropertyValue(data => data.Maximum, nameof(CurrentDataMaximum));
            }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Maximum, value, nameof(CurrentDataMaximum));
                    EditingService.ExecuteOnCommit<OvershootFalling>(this, x => x.ResetMaximumDisplayValue());
                });
            }
        }
        
        public override string Name => "OvershootFalling";
        public override string Title => "Overshoot - Falling Edge";
        public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;

    }
}

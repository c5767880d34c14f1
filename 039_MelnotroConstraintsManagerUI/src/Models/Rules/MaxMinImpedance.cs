/*
 * Presents an impedance rule with a minimum and a maximum resistance as bindable UI properties
 * over the rule's MaxMinImpedanceData items. Getters read through BaseRule accessors. Setters
 * write inside an EditingService transaction that also schedules a reset of the matching cached
 * DisplayValue. Each DisplayValue is built lazily from the lowest and highest stored value, and it
 * is discarded when data changes, when a value is set or when ResetDisplayValues runs, so the next
 * read rebuilds it.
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
    [ExportRule("MaxMinImpedance", "Impedance", RuleClassType.SignalIntegrity)]
    public class MaxMinImpedance : BaseRule<MaxMinImpedanceData>
    {
        /// <summary>
        /// Each registration pairs a getter that pulls one value out of a data item with a comparer
        /// that treats two items as matching when that value is equal by ==.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Minimum", "Minimum", x => GetDataValue(x, d => d.Minimum), 
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Minimum == data2.Minimum));
            RegisterCompatibleProperty("Maximum", "Maximum", x => GetDataValue(x, d => d.Maximum), 
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.Maximum == data2.Maximum));
        }

        public override bool IsSimple => true;

        /// <summary>
        /// Display properties are registered as lambdas, so each lookup reads the current cached
        /// DisplayValue, including one rebuilt after a reset, rather than a value captured at
        /// construction.
        /// </summary>
        public MaxMinImpedance()
        {
            // Register display properties
            RegisterDisplayProperty(nameof(MinimumDisplayValue), () => MinimumDisplayValue);
            RegisterDisplayProperty(nameof(MaximumDisplayValue), () => MaximumDisplayValue);

        }
        [OverviewProperty("Minimum", 0)]
        [ExportProperty("Minimum", "Minimum", null, 0, true)]
        public ElectricResistanceValue Minimum
        {
            get
            {
                return GetPropertyValue(data => data.Minimum, nameof(Minimum));
            }
            set
            {
                // The write and the reset share one transaction, and the reset goes through
                // ExecuteOnCommit so the cached display value is dropped in the commit step rather
                // than in the middle of the edit.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Minimum, value, nameof(Minimum), true);
                    EditingService.ExecuteOnCommit<MaxMinImpedance>(this, obj => obj.ResetMinimumDisplayValue());
                });
            }
        }
        
        
        /// <summary>
        /// True only when the collection is non-null and at least one item's flag is set; a null
        /// collection makes the comparison null == true, which yields false.
        /// </summary>
        public bool IsMinimumChanged => GetPropertyValues(data => data.IsMinimumChanged, nameof(IsMinimumChanged))?.Any(x => x) == true;
        
        public string MinimumTitle => "Minimum";
        
        /// <summary>
        /// Built on first read from the range of stored minimums and cached until
        /// ResetMinimumDisplayValue clears it; for example, items with minimums 40 and 60 ohm give
        /// From 40 and To 60.
        /// </summary>
        public DisplayValue MinimumDisplayValue => _minimumDisplayValue ?? (_minimumDisplayValue = new DisplayValue(this, MinimumFrom, MinimumTo, nameof(MinimumDisplayValue)));

        DisplayValue _minimumDisplayValue;

        /// <summary>
        /// The cache is cleared before PropertyChanged is raised, so bound views that read
        /// MinimumDisplayValue again get a fresh instance built from the current range;
        /// OnDisplayValueReset then informs the base class.
        /// </summary>
        protected void ResetMinimumDisplayValue()
        {
            _minimumDisplayValue = null;
            OnPropertyChanged(nameof(MinimumDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// MinimumFrom takes the lowest and MinimumTo the highest of all stored minimums; both are
        /// null when GetPropertyValues returns null.
        /// </summary>
        public ElectricResistanceValue? MinimumFrom => GetPropertyValues(data => data.Minimum, nameof(MinimumFrom))?.Min();
        public ElectricResistanceValue? MinimumTo => GetPropertyValues(data => data.Minimum, nameof(MinimumTo))?.Max();
        [OverviewProperty("Maximum", 1)]
        [ExportProperty("Maximum", "Maximum", null, 1, true)]
        public ElectricResistanceValue Maximum
        {
            get
            {
                return GetPropertyValue(data => data.Maximum, nameof(Maximum));
            }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Maximum, value, nameof(Maximum), true);
                    EditingService.ExecuteOnCommit<MaxMinImpedance>(this, obj => obj.ResetMaximumDisplayValue());
                });
            }
        }
        
        
        public bool IsMaximumChanged => GetPropertyValues(data => data.IsMaximumChanged, nameof(IsMaximumChanged))?.Any(x => x) == true;
        
        public string MaximumTitle => "Maximum";
        
        public DisplayValue MaximumDisplayValue => _maximumDisplayValue ?? (_maximumDisplayValue = new DisplayValue(this, MaximumFrom, MaximumTo, nameof(MaximumDisplayValue)));

        DisplayValue _maximumDisplayValue;

        protected void ResetMaximumDisplayValue()
        {
            _maximumDisplayValue = null;
            OnPropertyChanged(nameof(MaximumDisplayValue));
            OnDisplayValueReset();
        }

        public ElectricResistanceValue? MaximumFrom => GetPropertyValues(data => data.Maximum, nameof(MaximumFrom))?.Min();
        public ElectricResistanceValue? MaximumTo => GetPropertyValues(data => data.Maximum, nameof(MaximumTo))?.Max();
        /// <summary>
        /// After base handling, both values are announced again and both display caches are
        /// dropped. The CurrentData properties are raised too, because they read the same Minimum
        /// and Maximum fields.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Minimum));
            ResetMinimumDisplayValue();
            OnPropertyChanged(nameof(Maximum));
            ResetMaximumDisplayValue();
        
            OnPropertyChanged(nameof(CurrentDataMinimum));
            OnPropertyChanged(nameof(CurrentDataMaximum));
        
        }
        
        /// <summary>
        /// Both resets run between Begin and EndDisplayValueBatchReset, and the finally block ends
        /// the batch even if a reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinimumDisplayValue();
                ResetMaximumDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }
        
        public override bool IsChanged => IsMinimumChanged || IsMaximumChanged;
        
        /// <summary>
        /// The null-conditional call skips the collection notification when CurrentDataScopeParts
        /// is null, but the property change is raised either way.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }
        
        /// <summary>
        /// Unlike Minimum, this setter uses the single-value SetPropertyValue without the extra
        /// flag, yet it still resets the Minimum display cache because it writes the same field.
        /// </summary>
        public ElectricResistanceValue CurrentDataMinimum
        {
            get
            {
                return GetPropertyValue(data => data.Minimum, nameof(CurrentDataMinimum));
            }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Minimum, value, nameof(CurrentDataMinimum));
                    EditingService.ExecuteOnCommit<MaxMinImpedance>(this, x => x.ResetMinimumDisplayValue());
                });
            }
        }
        
        public ElectricResistanceValue CurrentDataMaximum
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
                    EditingService.ExecuteOnCommit<MaxMinImpedance>(this, x => x.ResetMaximumDisplayValue());
                });
            }
        }
        
        /// <summary>
        /// These three values repeat the arguments given to ExportRule on the class.
        /// </summary>
        public override string Name => "MaxMinImpedance";
        public override string Title => "Impedance";
        public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;

    }
}

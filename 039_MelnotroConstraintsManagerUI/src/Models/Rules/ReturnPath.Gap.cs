/*
 * Adds gap editing, net scope support, display-value caching and change notification to the
 * return-path rule model. Gap edits run inside an editing transaction, and the cached gap display
 * value is cleared only when that transaction commits. Reading the gap range takes the minimum and
 * maximum over all rule data values. When the underlying data changes, NotifyPropertiesChanged
 * raises notifications and clears the cached display values for gap, impedance and exclude-voids.
 * The impedance and exclude-voids members it uses are declared in the other part of the class.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Validation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public partial class ReturnPath
    {
        /// <summary>
        /// Adds the Net scope group and registers the gap display value by name, so it can be
        /// looked up alongside the display property registered in Initialize.
        /// </summary>
        public ReturnPath()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            RegisterDisplayProperty(nameof(GapDisplayValue), () => GapDisplayValue);
        }

        [OverviewProperty("Gap", 0)]
        [ExportProperty("Gap", "Gap")]
        public LengthValue Gap
        {
            get => GetPropertyValue(data => data.Gap); 
            // Writes the value to every rule data item through SetPropertyValues. The
            // display-value reset is deferred with ExecuteOnCommit, so the cached range is rebuilt
            // from the committed values rather than while the transaction is still open.
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Gap, value);

                    EditingService.ExecuteOnCommit(this, obj =>
                    {
                        obj.ResetGapDisplayValue();
                    });
                });
            }
        }

        /// <summary>
        /// True when at least one data item reports a changed gap. A null collection makes the
        /// comparison with true fail, so the result is false.
        /// </summary>
        public bool IsGapChanged => GetPropertyValues(data => data.IsGapChanged)?.Any(x => x) == true;
        public string GapTitle => "Gap";

        /// <summary>
        /// Built lazily from GapFrom and GapTo and kept until ResetGapDisplayValue clears it. For
        /// gaps of 5, 8 and 6 the cached value spans 5 to 8.
        /// </summary>
        public DisplayValue GapDisplayValue => gapDisplayValue ?? (gapDisplayValue = new DisplayValue(this, GapFrom, GapTo));
        /// <summary>
        /// Clears the cache, raises a change for the display property so bindings read a fresh
        /// value, and then calls the base reset hook.
        /// </summary>
        protected void ResetGapDisplayValue()
        {
            gapDisplayValue = null;
            OnPropertyChanged(nameof(GapDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Both bounds are null when GetPropertyValues returns null, because the null-conditional
        /// skips Min and Max.
        /// </summary>
        public LengthValue? GapFrom => (LengthValue?)GetPropertyValues(data => data.Gap)?.Min();
        public LengthValue? GapTo => (LengthValue?)GetPropertyValues(data => data.Gap)?.Max();

        /// <summary>
        /// Runs the base handling first, then refreshes gap and current-data bindings, then
        /// refreshes impedance and exclude-voids through NotifyPropertiesChangedImpl.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Gap));
            ResetGapDisplayValue();

            OnPropertyChanged(nameof(CurrentDataGap));
            OnPropertyChanged(nameof(CurrentDataExcludePadOrViasVoids));

            NotifyPropertiesChangedImpl();
        }

        /// <summary>
        /// Groups all resets into one batch. The finally block makes sure EndDisplayValueBatchReset
        /// still runs if any reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            try
            {
                ResetGapDisplayValue();
                ResetDisplayValuesImpl();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Gap, impedance and exclude-voids edits all count as a change here.
        /// </summary>
        public override bool IsChanged => IsGapChanged || CurrentDataIsImpedanceProfileChanged || IsExcludePadOrViasVoidsChanged;
        /// <summary>
        /// Raises a collection change on the scope parts and a property change for the property
        /// itself, so the view rebinds to the parts of the new current rule.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// Unlike Gap, this setter uses the single-value SetPropertyValue. It still wraps the write
        /// in a transaction and clears the gap display value on commit.
        /// </summary>
        public LengthValue CurrentDataGap
        {
            get => GetPropertyValue(data => data.Gap);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Gap, value);

                    EditingService.ExecuteOnCommit(this, x =>
                    {
                        x.ResetGapDisplayValue();
                    });
                });
            }
        }

        public bool CurrentDataExcludePadOrViasVoids
        {
            get => GetPropertyValue(data => data.ExcludePadOrViasVoids);
            set => SetPropertyValue(data => data.ExcludePadOrViasVoids, value);
        }

        /// <summary>
        /// Clears the impedance and exclude-voids caches and raises a change for Impedance, whose
        /// text is computed on each read.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            ResetImpedanceDisplayValue();
            ResetExcludePadOrViasVoidsDisplayValue();

            OnPropertyChanged(nameof(Impedance));
        }

        private void ResetDisplayValuesImpl()
        {
            ResetImpedanceDisplayValue();
            ResetExcludePadOrViasVoidsDisplayValue();
        }

        /// <summary>
        /// These strings and the rule class match the arguments of the ExportRule attribute on the
        /// class declaration.
        /// </summary>
        public override string Name => "ReturnPath";

        public override string Title => "Return Path";

        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;
    }
}

/*
 * Edits one length, Tolerance, for the Net Antennae manufacturing rule, following the same pattern
 * as the other simple rules but with no measure-to scope. Reads go through GetPropertyValue or
 * GetPropertyValues, and writes run inside an EditingService transaction that resets the cached
 * ToleranceDisplayValue on commit. Data change notifications re-raise Tolerance and
 * CurrentDataTolerance and rebuild the displayed minimum-to-maximum range.
 */
using System.Linq;
using Melnotro.Data.Dimensional;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models.Presenters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("NetAntennae", "Net Antennae", RuleClassType.Manufacturing)]
    public class NetAntennae : BaseRule<NetAntennaeData>
    {
        /// <summary>
        /// Cached display value; null means it is rebuilt on the next read.
        /// </summary>
        private DisplayValue toleranceDisplayValue;

        #region Overrides of BaseRulePresenter

        protected override void Initialize()
        {
            // The comparer counts two data items as compatible when their Tolerance lengths are
            // equal.
            RegisterCompatibleProperty(nameof(Tolerance), ToleranceTitle,
                x => this.GetDataValue(x, (NetAntennaeData d) => d.Tolerance),
                (d1, d2) => CompareValues(d1, d2, (NetAntennaeData data1, NetAntennaeData data2) => data1.Tolerance == data2.Tolerance),
                false);
        }

        #endregion

        public override bool IsSimple => true;

        public NetAntennae()
        {
            // Registered as a delegate so the base class always reads the current instance, even
            // after a reset.
            RegisterDisplayProperty(nameof(ToleranceDisplayValue), () => ToleranceDisplayValue);
        }

        public override bool AllowEmpty => false;

        #region Tolerance

        [OverviewProperty(nameof(Tolerance))]
        [ExportProperty(nameof(Tolerance), nameof(Tolerance), null, 0, true)]
        public LengthValue Tolerance
        {
            get { return GetPropertyValue(data => data.Tolerance); }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    // Uses SetPropertyValues, unlike CurrentDataTolerance, and defers the display
                    // reset to commit.
                    SetPropertyValues(data => data.Tolerance, value, nameof(Tolerance));
                    EditingService.ExecuteOnCommit(this, obj =>
                    {
                        obj.ResetToleranceDisplayValue();
                    });
                });
            }
        }

        public bool IsToleranceChanged
        {
            get
            {
                // Null flags count as unchanged; otherwise one changed item is enough.
                bool[] flags = GetPropertyValues(data => data.IsToleranceChanged);
                if (flags == null)
                {
                    return false;
                }

                return flags.Any(x => x);
            }
        }

        public string ToleranceTitle => nameof(Tolerance);

        /// <summary>
        /// Holds the bounds captured when built, so every data change has to reset it.
        /// </summary>
        public DisplayValue ToleranceDisplayValue => toleranceDisplayValue ?? (toleranceDisplayValue = new DisplayValue(this, ToleranceFrom, ToleranceTo, nameof(ToleranceDisplayValue)));

        /// <summary>
        /// Clearing the field before raising the change makes bindings rebuild from fresh bounds.
        /// </summary>
        protected void ResetToleranceDisplayValue()
        {
            toleranceDisplayValue = null;
            OnPropertyChanged(nameof(ToleranceDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Null when GetPropertyValues returns null; otherwise the smallest Tolerance among the
        /// values it returns.
        /// </summary>
        public LengthValue? ToleranceFrom => GetPropertyValues(data => data.Tolerance)?.Min();

        public LengthValue? ToleranceTo => GetPropertyValues(data => data.Tolerance)?.Max();

        #endregion

        #region Overrides of BaseRule

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // Base notifications run first, then the Tolerance views and the display value are
            // refreshed.
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(Tolerance));
            ResetToleranceDisplayValue();
            OnPropertyChanged(nameof(CurrentDataTolerance));
        }

        public override void ResetDisplayValues()
        {
            // The finally block closes the batch even if the reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetToleranceDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsToleranceChanged;

        #endregion

        #region Overrides of BaseRulePresenter

        protected override void OnCurrentRuleChanged()
        {
            // Only the scope parts are refreshed here, since this rule has no measure-to scope to
            // sync.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        #endregion

        /// <summary>
        /// Single-item counterpart of Tolerance; it writes through SetPropertyValue and reports
        /// changes under its own name.
        /// </summary>
        public LengthValue CurrentDataTolerance
        {
            get { return GetPropertyValue(data => data.Tolerance); }
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Tolerance, value, nameof(CurrentDataTolerance));
                    EditingService.ExecuteOnCommit(this, x => x.ResetToleranceDisplayValue());
                });
            }
        }

        public override string Name => "NetAntennae";

        public override string Title => "Net Antennae";

        public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
    }
}

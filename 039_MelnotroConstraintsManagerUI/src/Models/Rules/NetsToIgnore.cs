/*
 * Defines a placement rule over nets that carries no editable values: its one compatible property
 * and Nets both yield UndefinedValue, and it always reports itself as unchanged and simple. Its
 * only display value is built lazily from a null bool and is dropped whenever the data changes or
 * a display reset is asked for.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("NetsToIgnore", "Nets To Ignore", RuleClassType.Placement, ScopeGroupType.Net)]
    public class NetsToIgnore : BaseRule<NetsToIgnoreData>
    {
        public override string Name => "NetsToIgnore";
        public override string Title => "Nets To Ignore";
        public override RuleClassType RuleClassType => RuleClassType.Placement;

        protected override void Initialize()
        {
            // The comparer always returns true, so any two items count as compatible, and the
            // shown value is always UndefinedValue.
            RegisterCompatibleProperty("RuleClassType", "Nets To Ignore", d => UndefinedValue, (d1, d2) => true, false);

            RegisterDisplayProperty("NetsDisplayValue", () => NetsDisplayValue);
        }

        private DisplayValue netsDisplayValue;

        /// <summary>
        /// Cached after first use; default(bool?) passes null as the value.
        /// </summary>
        public DisplayValue NetsDisplayValue =>
            netsDisplayValue ?? (netsDisplayValue = new DisplayValue(this, default(bool?), nameof(NetsDisplayValue)));

        [ExportProperty("Nets", "Nets")]
        public string Nets => UndefinedValue;

        /// <summary>
        /// finally closes the batch even if the reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetNetsDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        protected void ResetNetsDisplayValue()
        {
            netsDisplayValue = null;
            OnPropertyChanged(nameof(NetsDisplayValue));
            OnDisplayValueReset();
        }

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            // Nets does not read data, but its binding and the display value are refreshed after
            // the base handler anyway.
            OnPropertyChanged(nameof(Nets));
            ResetNetsDisplayValue();
        }

        public override bool IsChanged => false;

        public override bool IsSimple => true;
    }
}

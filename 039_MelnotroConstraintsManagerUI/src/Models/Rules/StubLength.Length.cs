/*
 * Adds length editing, net scope support, a cached min-to-max length display value and change
 * notification to the stub-length rule model. Length edits write to every rule data item inside an
 * editing transaction, and the cached display value is cleared when the transaction commits.
 * Data-change notifications refresh the length bindings and clear the cache. The change state of
 * the rule depends on the length flags alone.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Validation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public partial class StubLength
    {

        /// <summary>
        /// Adds the Net scope group and registers the length display value by name, next to the
        /// properties registered in Initialize.
        /// </summary>
        public StubLength()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            RegisterDisplayProperty(nameof(LengthDisplayValue), () => LengthDisplayValue);
        }

        [OverviewProperty("Length", 0)]
        [ExportProperty("Length", "Length")]
        public LengthValue Length
        {
            get => GetPropertyValue(data => data.Length); 
            // Deferring the reset with ExecuteOnCommit means the cached range is rebuilt from the
            // committed lengths.
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.Length, value);

                    EditingService.ExecuteOnCommit(this, obj =>
                    {
                        obj.ResetLengthDisplayValue();
                    });
                });
            }
        }

        /// <summary>
        /// A null collection gives false. Any single changed item gives true.
        /// </summary>
        public bool IsLengthChanged => GetPropertyValues(data => data.IsLengthChanged)?.Any(x => x) == true;
        public string LengthTitle => "Length";

        /// <summary>
        /// Built lazily from LengthFrom and LengthTo. For lengths 2, 9 and 4 it spans 2 to 9 until
        /// the next reset.
        /// </summary>
        public DisplayValue LengthDisplayValue => lengthDisplayValue ?? (lengthDisplayValue = new DisplayValue(this, LengthFrom, LengthTo));
        protected void ResetLengthDisplayValue()
        {
            lengthDisplayValue = null;
            OnPropertyChanged(nameof(LengthDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Both bounds are null when GetPropertyValues returns null.
        /// </summary>
        public LengthValue? LengthFrom => (LengthValue?)GetPropertyValues(data => data.Length)?.Min();
        public LengthValue? LengthTo => (LengthValue?)GetPropertyValues(data => data.Length)?.Max();

        /// <summary>
        /// Calls the base handler first, then raises Length, clears the cached display value and
        /// raises CurrentDataLength.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Length));
            ResetLengthDisplayValue();

            OnPropertyChanged(nameof(CurrentDataLength));
        }

        /// <summary>
        /// The finally block closes the batch even if the reset throws.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            try
            {
                ResetLengthDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged => IsLengthChanged;
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        /// <summary>
        /// Writes only through the single-value SetPropertyValue. The display value is still
        /// cleared on commit, as it is for Length.
        /// </summary>
        public LengthValue CurrentDataLength
        {
            get => GetPropertyValue(data => data.Length);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.Length, value);

                    EditingService.ExecuteOnCommit(this, x =>
                    {
                        x.ResetLengthDisplayValue();
                    });
                });
            }
        }

        /// <summary>
        /// These match the arguments of the ExportRule attribute on the class declaration.
        /// </summary>
        public override string Name => "StubLength";

        public override string Title => "Stub Length";

        public override RuleClassType RuleClassType => RuleClassType.HighSpeed;
    }
}

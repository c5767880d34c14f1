/*
 * Exposes one yes/no option, whether to check for incomplete connections, from the rule's data
 * objects to the UI as an options-class rule. ChkForIncompleteConnections combines the values of
 * all data objects: it returns null when they differ, and setting it writes the value to all of
 * them. CurrentDataIncompleteConnections reads and writes one value inside an editing transaction.
 * A DisplayValue built on first use caches the combined value. The cache is dropped and rebuilt
 * when data changes, when display values are reset, and after a transaction commits.
 */
using System;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("UnRoutedNet", "Un-Routed Net", RuleClassType.Options)]
    public class UnRoutedNet : BaseRule<UnRoutedNetData>
    {
        protected override void Initialize()
        {
            // Registers the option for comparing data objects: BoolConverter formats the value,
            // and two objects match when their flags are equal.
            RegisterCompatibleProperty(nameof(ChkForIncompleteConnections), ChkForIncompleteConnectionsTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.ChkForIncompleteConnections)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ChkForIncompleteConnections == data2.ChkForIncompleteConnections), false);
        }
        
        public override bool IsSimple => true;
    
        public UnRoutedNet()
        {
            RegisterDisplayProperty(nameof(ChkForIncompleteConnectionsDisplayValue), () => ChkForIncompleteConnectionsDisplayValue);
        }

        public override bool AllowEmpty => false;

        [OverviewProperty("Check for incomplete", 0)]
        [ExportProperty("ChkForIncompleteConnections", "Check for incomplete", null, 0, true)]
        public bool? ChkForIncompleteConnections
        {
            // Returns null when the data objects hold mixed values, for example one true and one
            // false, so the UI can show an indeterminate state.
            get => AllBoolHaveSameValues(GetPropertyValues(data => data.ChkForIncompleteConnections)) ? GetPropertyValue(data => data.ChkForIncompleteConnections) : default(bool?);
            set
            {
                // A null value, as from an indeterminate checkbox, is ignored, so every object
                // keeps its current value.
                if (value != null)
                {
                    SetPropertyValues(data => data.ChkForIncompleteConnections, value.Value);
                }
            }
        }

        /// <summary>
        /// True if any data object reports a change; a null collection counts as unchanged.
        /// </summary>
        public bool IsChkForIncompleteConnectionsChanged => (GetPropertyValues(data => data.IsChkForIncompleteConnectionsChanged))?.Any(x => x) ?? false;
        
        public string ChkForIncompleteConnectionsTitle => "Check for incomplete";
        
        private DisplayValue chkForIncompleteConnectionsDisplayValue;
        
        /// <summary>
        /// Built on first read from the combined value and kept until reset, so it can go stale if
        /// it is not cleared.
        /// </summary>
        public DisplayValue ChkForIncompleteConnectionsDisplayValue => chkForIncompleteConnectionsDisplayValue ?? (chkForIncompleteConnectionsDisplayValue = new DisplayValue(this, ChkForIncompleteConnections));

        protected void ResetChkForIncompleteConnectionsDisplayValue()
        {
            // Clearing the cache makes the next read rebuild it from the current data.
            chkForIncompleteConnectionsDisplayValue = null;
            OnPropertyChanged(nameof(ChkForIncompleteConnectionsDisplayValue));
            OnDisplayValueReset();
        }

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(ChkForIncompleteConnections));
            // Data changes invalidate the cached display value, because it holds the value from
            // when it was built.
            ResetChkForIncompleteConnectionsDisplayValue();
            OnPropertyChanged(nameof(CurrentDataIncompleteConnections));
        }

        public override void ResetDisplayValues()
        {
            // The finally block ends the batch even if the reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetChkForIncompleteConnectionsDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }
        public override bool IsChanged => IsChkForIncompleteConnectionsChanged;

        protected override void OnCurrentRuleChanged()
        {
            // Refreshes the scope parts collection, if there is one, when the current rule
            // switches.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public bool CurrentDataIncompleteConnections
        {
            get => GetPropertyValue(data => data.ChkForIncompleteConnections);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(d => d.ChkForIncompleteConnections, value);
                // The reset is deferred until commit, so the rebuilt display value shows the
                // committed value.
                EditingService.ExecuteOnCommit(this, x => x.ResetChkForIncompleteConnectionsDisplayValue());
            });
        }

        public override string Name => "UnRoutedNet";
        public override string Title => "Un-Routed Net";
        public override RuleClassType RuleClassType => RuleClassType.Options;
    }
}

/*
 * Presents a two-flag manufacturing rule (top and bottom layer use) over one or more
 * PermittedLayersData records. The nullable aggregate properties read the flag from every record
 * and return one value only when AllBoolHaveSameValues accepts the set, otherwise null. Assigning
 * a non-null value writes it to all records. Each flag keeps a lazily built DisplayValue that
 * data-change notifications and ResetDisplayValues throw away so it is rebuilt on the next read.
 * The CurrentData properties edit one record inside an EditingService transaction and defer the
 * display reset until commit.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DomainServices;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("PermittedLayers", "Permitted Layers", RuleClassType.Manufacturing, new[] { ScopeGroupType.Channel })]
    public class PermittedLayers : BaseRule<PermittedLayersData>
    {
        protected override void Initialize()
        {
            // Each registration pairs a getter that turns the record's flag into a display value
            // through BoolConverter with a comparer that treats two records as matching when that
            // flag is equal.
            RegisterCompatibleProperty(nameof(UseTopLayer), UseTopLayerTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.UseTopLayer)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseTopLayer == data2.UseTopLayer), false);

            RegisterCompatibleProperty(nameof(UseBottomLayer), UseBottomLayerTitle, x => GetDataValue(x, d => BoolConverter.Convert(d.UseBottomLayer)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseBottomLayer == data2.UseBottomLayer), false);
        }
        public override bool IsSimple => true;

        #region Construction
        public PermittedLayers()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Channel);
            RegisterDisplayProperty(nameof(UseTopLayerDisplayValue), () => UseTopLayerDisplayValue);          
            RegisterDisplayProperty(nameof(UseBottomLayerDisplayValue), () => UseBottomLayerDisplayValue);
        }
        #endregion

        #region Properties
        [OverviewProperty("Use Top", sortOrder: 0)]
        [ExportProperty("UseTopLayer", "Use Top", null, 0, true)]
        public bool? UseTopLayer
        {
            // For example, with two records holding true and false the getter yields null, which a
            // view can show as an indeterminate state.
            get => AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.UseTopLayer)) ? GetPropertyValue<bool>(data => data.UseTopLayer) : (bool?)null;
            set
            {
                // A null assignment, such as a binding writing back that indeterminate state, is
                // ignored, so mixed records stay as they are.
                if (value.HasValue)
                {
                    SetPropertyValues(data => data.UseTopLayer, value.Value);
                }
            }
        }

        // A null result from GetPropertyValues compares unequal to true, so the property reads
        // false rather than throwing.
        public bool IsUseTopLayerChanged => GetPropertyValues<bool>(data => data.IsUseTopLayerChanged)?.Any(x => x) == true;

        public string UseTopLayerTitle => "Use Top";
        #endregion

        #region Property behavior
        // The DisplayValue captures UseTopLayer when it is first built, so it stays stale until
        // ResetUseTopLayerDisplayValue clears the cache.
        public DisplayValue UseTopLayerDisplayValue => useTopLayerDisplayValue ??= new DisplayValue(this, UseTopLayer, nameof(UseTopLayerDisplayValue));
        DisplayValue useTopLayerDisplayValue;
        // Clearing the field and raising the change makes bound views read the property again,
        // which builds a fresh DisplayValue from current data.
        protected void ResetUseTopLayerDisplayValue()
        {
            useTopLayerDisplayValue = null;
            OnPropertyChanged(nameof(UseTopLayerDisplayValue));
            OnDisplayValueReset();
        }
        #endregion

        #region Properties
        [OverviewProperty("Use Bottom", sortOrder: 1)]
        [ExportProperty("UseBottomLayer", "Use Bottom", null, 1, true)]
        public bool? UseBottomLayer
        {
            get => AllBoolHaveSameValues(GetPropertyValues<bool>(data => data.UseBottomLayer)) ? GetPropertyValue<bool>(data => data.UseBottomLayer) : (bool?)null;
            set
            {
                if (value.HasValue)
                {
                    SetPropertyValues(data => data.UseBottomLayer, value.Value);
                }
            }
        }

        // As with the top flag, the result is true when at least one record reports a change, and
        // false when there are none or the collection is null.
        public bool IsUseBottomLayerChanged => GetPropertyValues<bool>(data => data.IsUseBottomLayerChanged)?.Any(x => x) == true;

        public string UseBottomLayerTitle => "Use Bottom";
        #endregion

        #region Property behavior
        // Like the top-layer cache, this is rebuilt only after ResetUseBottomLayerDisplayValue
        // runs.
        public DisplayValue UseBottomLayerDisplayValue => useBottomLayerDisplayValue ??= new DisplayValue(this, UseBottomLayer, nameof(UseBottomLayerDisplayValue));
        DisplayValue useBottomLayerDisplayValue;
        protected void ResetUseBottomLayerDisplayValue()
        {
            useBottomLayerDisplayValue = null;
            OnPropertyChanged(nameof(UseBottomLayerDisplayValue));
            OnDisplayValueReset();
        }
        #endregion

        // The aggregate and CurrentData properties are all derived from the records, so each is
        // re-announced and both display caches are dropped after any data change.
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(UseTopLayer));
            ResetUseTopLayerDisplayValue();
            OnPropertyChanged(nameof(UseBottomLayer));
            ResetUseBottomLayerDisplayValue();
            OnPropertyChanged(nameof(CurrentDataUseTopLayer));
            OnPropertyChanged(nameof(CurrentDataUseBottomLayer));
        }

        public override void ResetDisplayValues()
        {
            // The try/finally ensures EndDisplayValueBatchReset runs even if one of the resets
            // throws, so the batch is always closed.
            BeginDisplayValueBatchReset();
            try
            {
                ResetUseTopLayerDisplayValue();
                ResetUseBottomLayerDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        // The rule counts as changed if any record has either flag marked as changed.
        public override bool IsChanged => IsUseTopLayerChanged || IsUseBottomLayerChanged;

        protected override void OnCurrentRuleChanged()
        {
            // The null-conditional call skips the collection notification when no scope parts are
            // loaded, but the property-change event is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        #region Current data property
        /// <summary>
        /// This property is bound to view and have editable visualization, but current implementation supports only single rule editing
        /// </summary>
        public bool CurrentDataUseTopLayer
        {
            get => GetPropertyValue(data => data.UseTopLayer);
            set
            {
                // The write and the deferred reset share one transaction, so the display value is
                // rebuilt only after the edit commits.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.UseTopLayer, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetUseTopLayerDisplayValue());
                });
            }
        }
        /// <summary>
        /// This property is bound to view and have editable visualization, but current implementation supports only single rule editing
        /// </summary>
        public bool CurrentDataUseBottomLayer
        {
            get => GetPropertyValue(data => data.UseBottomLayer);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.UseBottomLayer, value);
                    // The callback receives the rule itself, so the reset runs on this instance
                    // once the transaction commits.
                    EditingService.ExecuteOnCommit(this, x => x.ResetUseBottomLayerDisplayValue());
                });
            }
        }
        #endregion

        // The returned name and title match the strings in the ExportRule attribute on the class.
        public override string Name => "PermittedLayers";

        public override string Title => "Permitted Layers";

        public override RuleClassType RuleClassType => RuleClassType.Manufacturing;
    }
}

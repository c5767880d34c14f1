/*
 * Models the layer pairs option rule, whose one setting is a boolean that decides whether layer
 * pair settings are enforced. It follows the same scheme as the other rule models. The merged
 * getter returns null when the edited items disagree, a lazily built DisplayValue is dropped on
 * reset, and NotifyPropertiesChanged refreshes the bound properties. The merged setter writes
 * straight to every item. The single-item CurrentData setter writes inside an EditingService
 * transaction and resets the display value on commit.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using Abstractions;
    using Melnotro.ConstraintsManager.Del;
    using Common;
    using Data.Dimensional;
    using Implementation.Attributes;
    using Implementation.Rules;
    using Infrastructure.Attributes;
    using Presenters;
    using ValueConverters;
    using System;
    using System.Linq;

    /// <summary>
    /// The name, title and class given here match the Name, Title and RuleClassType overrides at
    /// the end of the class.
    /// </summary>
    [ExportRule("LayerPairs", "Layer pairs", RuleClassType.Options)]
    public class LayerPairs : BaseRule<LayerPairsData>
    {
        #region Fields
        /// <summary>
        /// Set to null by ResetEnforceLayerPairSettingsDisplayValue so the next read rebuilds it
        /// from the merged value.
        /// </summary>
        private DisplayValue enforceLayerPairSettingsDisplayValue;
        #endregion Fields

        #region Free Methods
        /// <summary>
        /// Registers the only compatible property: a reader that converts one item's flag with
        /// BoolConverter, and an equality test between two items.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("EnforceLayerPairSettings", EnforceLayerPairSettingsTitle,
                x => GetDataValue(x, d => ValueConverters.BoolConverter.Convert(d.EnforceLayerPairSettings)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.EnforceLayerPairSettings == data2.EnforceLayerPairSettings));
        }

        #endregion Free Methods

        #region Base Overrides
        /// <summary>
        /// Determines if the rule is completed like broken rules (If a rule is simple supports all types of Min, Max Preferred and Note. Otherwise false and multiple values - min, max, preferred and note - are supported.)
        /// </summary>
        public override bool IsSimple
        {
            get { return true; }
        }
        #endregion Base Overrides

        #region Ctor
        public LayerPairs()
        {
             // Registered with a getter, so reads go through the lazy cache.
             RegisterDisplayProperty("EnforceLayerPairSettingsDisplayValue", () => EnforceLayerPairSettingsDisplayValue);
        }

        public override bool AllowEmpty
        {
            get { return false; }
        }
        #endregion Ctor

        #region EnforceLayerPairSettings
        /// <summary>
        /// Gets or sets the single value for true/false stating whether layer pair settings are enforced or not.
        /// </summary>
        [OverviewProperty("Enforce settings", 0)]
        [ExportProperty("EnforceLayerPairSettings", "Enforce settings")]
        public bool? EnforceLayerPairSettings
        {
            get
            {
                var values = GetPropertyValues(data => data.EnforceLayerPairSettings, "EnforceLayerPairSettings");
                // True on one item and false on another gives null, meaning a mixed selection;
                // when all items agree, the shared value is returned.
                return AllBoolHaveSameValues(values) ? GetPropertyValue(data => data.EnforceLayerPairSettings, "EnforceLayerPairSettings") : (bool?)null;
            }
            set
            {
                // A null value, such as a mixed state sent back from the view, changes no data.
                if (value != null)
                {
                    // Written to every item with no transaction or commit-time display reset; the
                    // display refreshes when NotifyPropertiesChanged runs.
                    SetPropertyValues(data => data.EnforceLayerPairSettings, value.Value, "EnforceLayerPairSettings");
                }
            }
        }

        public bool IsEnforceLayerPairSettingsChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsEnforceLayerPairSettingsChanged, "IsEnforceLayerPairSettingsChanged");
                // A null result reads as unchanged; otherwise one changed item gives true.
                return values?.Any(x => x) ?? false;
            }
        }

        public string EnforceLayerPairSettingsTitle => "Enforce settings";

        public DisplayValue EnforceLayerPairSettingsDisplayValue => enforceLayerPairSettingsDisplayValue ?? (enforceLayerPairSettingsDisplayValue = new DisplayValue(this, EnforceLayerPairSettings));

        /// <summary>
        /// Clearing the cache and raising the change makes views read the display value again, so
        /// it is rebuilt.
        /// </summary>
        protected void ResetEnforceLayerPairSettingsDisplayValue()
        {
            enforceLayerPairSettingsDisplayValue = null;
            OnPropertyChanged("EnforceLayerPairSettingsDisplayValue");
            OnDisplayValueReset();
        }

        #endregion EnforceLayerPairSettings

        #region Overrides of BaseRule

        /// <summary>
        /// Refreshes the merged property, its display cache and the single-item CurrentData
        /// property after the base handling.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged("EnforceLayerPairSettings");
            ResetEnforceLayerPairSettingsDisplayValue();
            OnPropertyChanged("CurrentDataEnforceLayerPairSettings");
        }
        #endregion

        #region Overrides of Rule

        public override void ResetDisplayValues()
        {
            // Begin and End are paired through finally, so the batch closes even if the reset
            // throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetEnforceLayerPairSettingsDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        public override bool IsChanged
        {
            get
            {
                return IsEnforceLayerPairSettingsChanged;
            }
        }
        #endregion

        #region Overrides of AbstractRule

        /// <summary>
        /// Called when [current rule changed].
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {

            // With no target scope in this rule, a change of current rule only refreshes the scope
            // parts.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged("CurrentDataScopeParts");
        }
        #endregion



        /// <summary>
        /// current data param
        /// </summary>
        public bool CurrentDataEnforceLayerPairSettings
        {
            get
            {
                return GetPropertyValue(data => data.EnforceLayerPairSettings, "CurrentDataEnforceLayerPairSettings");
            }
            set
            {
                {
                    // Writes one value inside a transaction; the display reset waits until commit.
                    EditingService.DoInTransaction(() =>
                        {
                            SetPropertyValue(data => data.EnforceLayerPairSettings, value, "CurrentDataEnforceLayerPairSettings");
              
        EditingService.ExecuteOnCommit(this, x =>
                                {
                                    x.ResetEnforceLayerPairSettingsDisplayValue();
                                });
                        });
                }
            }
        }


        /// <summary>
        /// Gets the name of the rule.
        /// </summary>
        public override string Name => "LayerPairs";


        /// <summary>
        /// Gets the title of the rule
        /// </summary>
        public override string Title => "Layer pairs";

        /// <summary>
        /// Must agree with the class given in the ExportRule attribute.
        /// </summary>
        public override RuleClassType RuleClassType => RuleClassType.Options;


    }
}

/*
 * Holds the layer pairs rule, whose only setting is whether layer pair settings are enforced (true
 * by default). Its dirty check looks only at that property's state, and Copy sets the field
 * directly on a new rule before calling CopyData.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Services;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class LayerPairsData : BaseRuleData
    {
        bool enforceLayerPairSettings = true;

        public LayerPairsData()
        {
        }

        public LayerPairsData(IRuleData source) : base(source)
        {
        }

        [ComparableProperty("EnforceLayerPairSettings")]
        public bool EnforceLayerPairSettings
        {
            get => this.enforceLayerPairSettings;
            set { this.Set(ref this.enforceLayerPairSettings, value); }
        }

        public bool IsEnforceLayerPairSettingsChanged => this.ModelStates[nameof(this.EnforceLayerPairSettings)].IsChanged;

        public override RuleType RuleType => RuleType.LayerPairs;

        /// <summary>
        /// IsDirty replaces the base check rather than extending it. It never consults
        /// base.IsDirty, so only a change to EnforceLayerPairSettings makes the rule dirty.
        /// </summary>
        public override bool IsDirty => IsEnforceLayerPairSettingsChanged;

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is assigned in the initializer, bypassing Set, before CopyData runs.
            var rule = new LayerPairsData(defaultSource)
            {
                enforceLayerPairSettings = this.EnforceLayerPairSettings
            };

            this.CopyData(rule, skipScope);

            return rule;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Registers one state, under the name IsEnforceLayerPairSettingsChanged looks up,
            // comparing the stored field value with the live property.
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.EnforceLayerPairSettings), new StateObject<bool>(this.enforceLayerPairSettings, () => this.EnforceLayerPairSettings))
                   };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // The source must be a LayerPairsData or the cast throws; its value is read live.
            var typedSource = (LayerPairsData)source;
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.EnforceLayerPairSettings), new StateObject<bool>(() => typedSource.EnforceLayerPairSettings, () => this.EnforceLayerPairSettings)),
                   };
        }
    }
}

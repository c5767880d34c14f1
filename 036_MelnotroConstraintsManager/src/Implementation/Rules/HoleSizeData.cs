/*
 * Holds the hole size rule: minimum and maximum length limits, a percentage counterpart for each,
 * and a measurement method. Each value is stored through Set and has a matching change flag. The
 * minimum and maximum flags each combine the length state with the percentage state. Copy writes
 * the five backing fields directly on a new rule and then calls CopyData. The two
 * GetPropertiesState overloads register one state per property, under the names the change flags
 * look up.
 */
using System.Collections.Generic;
using System.Linq;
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
    public class HoleSizeData : BaseRuleData
    {
        /// <summary>
        /// Defaults are a 1 mil minimum, a 100 mil maximum and 0 for both percentages; the
        /// measurement method is left at its enum's default value.
        /// </summary>
        LengthValue minimum = new LengthValue(1, LengthUnit.Mils);
        LengthValue maximum = new LengthValue(100, LengthUnit.Mils);
        RelativePercentValue minimumPercents = new RelativePercentValue(0);
        RelativePercentValue maximumPercents = new RelativePercentValue(0);
        HoleSizeMeasurementMethod measurementMethod;

        public HoleSizeData()
        {
        }

        public HoleSizeData(IRuleData source) : base(source)
        {
        }

        [ComparableProperty("Minimum")]
        public LengthValue Minimum
        {
            get => this.minimum;
            set { this.Set(ref this.minimum, value); }
        }

        public bool IsMinimumChanged
        {
            get
            {
                // Reports a change when either the length form or the percentage form of the
                // minimum has changed. Both keys are the same names that GetPropertiesState
                // registers, so a name changed in one place must change in the other.
                return this.ModelStates[nameof(this.Minimum)].IsChanged ||
                       this.ModelStates[nameof(this.MinimumPercents)].IsChanged;
            }
        }

        [ComparableProperty("Maximum")]
        public LengthValue Maximum
        {
            get => this.maximum;
            set { this.Set(ref this.maximum, value); }
        }

        public bool IsMaximumChanged
        {
            get
            {
                // Same pairing as IsMinimumChanged, applied to the maximum length and its
                // percentage.
                return this.ModelStates[nameof(this.Maximum)].IsChanged ||
                       this.ModelStates[nameof(this.MaximumPercents)].IsChanged;
            }
        }

        [ComparableProperty("MinimumPercents")]
        public RelativePercentValue MinimumPercents
        {
            get => this.minimumPercents;
            set { this.Set(ref this.minimumPercents, value); }
        }

        [ComparableProperty("MaximumPercents")]
        public RelativePercentValue MaximumPercents
        {
            get => this.maximumPercents;
            set { this.Set(ref this.maximumPercents, value); }
        }

        [ComparableProperty(nameof(MeasurementMethod))]
        public HoleSizeMeasurementMethod MeasurementMethod
        {
            get => this.measurementMethod;
            set { this.Set(ref this.measurementMethod, value); }
        }

        public bool IsMeasurementMethodChanged => this.ModelStates[nameof(this.MeasurementMethod)].IsChanged;

        public override RuleType RuleType => RuleType.HoleSize;

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The object initializer assigns the backing fields, so the new rule's values are set
            // without going through Set. CopyData runs only after all five fields are in place.
            var rule = new HoleSizeData(defaultSource)
            {
                minimum = this.Minimum,
                maximum = this.Maximum,
                minimumPercents = this.MinimumPercents,
                maximumPercents = this.MaximumPercents,
                measurementMethod = this.MeasurementMethod,
            };

            this.CopyData(rule, skipScope);

            return rule;
        }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Net is added to the base's available scope types before validation, and Union drops
            // it as a duplicate if the base already lists it.
            ScopeType[] supportedScopes = this.GetAvailableScopeTypes()
                                              .Union(new[]
                                                    {
                                                        ScopeType.Net
                                                    })
                                              .ToArray();

            return this.ScopeTypesValidation(availableScopes, supportedScopes);
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Registers one state per property, each pairing the current field value as the stored
            // reference with a getter that reads the live value. The five names match the keys
            // used by the change flags.
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Minimum),
                                         new StateObject<LengthValue>(this.minimum, () => this.Minimum)),
                       new PropertyState(nameof(this.Maximum),
                                         new StateObject<LengthValue>(this.maximum, () => this.Maximum)),
                       new PropertyState(nameof(this.MinimumPercents),
                                         new StateObject<RelativePercentValue>(this.minimumPercents, () => this.MinimumPercents)),
                       new PropertyState(nameof(this.MaximumPercents),
                                         new StateObject<RelativePercentValue>(this.maximumPercents, () => this.MaximumPercents)),
                       new PropertyState(nameof(this.MeasurementMethod),
                                         new StateObject<HoleSizeMeasurementMethod>(this.measurementMethod, () => this.MeasurementMethod))
                   };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // This overload reads the reference values live from source, which must be a
            // HoleSizeData or the cast throws.
            var typedSource = (HoleSizeData)source;
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Minimum),
                                         new StateObject<LengthValue>(() => typedSource.Minimum, () => this.Minimum)),
                       new PropertyState(nameof(this.Maximum),
                                         new StateObject<LengthValue>(() => typedSource.Maximum, () => this.Maximum)),
                       new PropertyState(nameof(this.MinimumPercents),
                                         new StateObject<RelativePercentValue>(() => typedSource.MinimumPercents, () => this.MinimumPercents)),
                       new PropertyState(nameof(this.MaximumPercents),
                                         new StateObject<RelativePercentValue>(() => typedSource.MaximumPercents, () => this.MaximumPercents)),
                       new PropertyState(nameof(this.MeasurementMethod),
                                         new StateObject<HoleSizeMeasurementMethod>(() => typedSource.MeasurementMethod, () => this.MeasurementMethod))
                   };
        }
    }
}

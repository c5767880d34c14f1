/*
 * Holds the hole-to-hole clearance rule, a binary rule with a clearance length and a flag for
 * stacked micro vias. Its SetScopeData override lets the base store a scope value, then forwards
 * the same value by property name to the linked original and mirrored rules. The setters used for
 * forwarding are built once and cached in PropertySetterMap. A per-instance flag blocks re-entry
 * while forwarding runs. Copy and the GetPropertiesState overloads set fields directly and then
 * call CopyData, as the other rule types do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Services;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class HoleToHoleClearanceData : BinaryRuleData
    {
        /// <summary>
        /// Stacked micro vias are allowed by default, and the default clearance is 10 mils.
        /// </summary>
        private bool allowStackedMicroVia = true;
        private LengthValue clearance = new LengthValue(10, LengthUnit.Mils);
        bool isSettingProperty;

        public HoleToHoleClearanceData()
        {
        }

        public HoleToHoleClearanceData(IRuleData source) : base(source)
        {
        }

        [ComparableProperty(nameof(AllowStackedMicroVia))]
        public bool AllowStackedMicroVia
        {
            get => this.allowStackedMicroVia;
            set {this.Set(ref this.allowStackedMicroVia, value); }
        }

        public  bool IsAllowStackedMicroViaChanged => this.GetModelStateChanged(nameof(AllowStackedMicroVia));

        [ComparableProperty(nameof(Clearance))]
        public LengthValue Clearance
        {
            get => this.clearance;
            set { this.Set(ref this.clearance, value); }
        }

        public bool IsClearanceChanged => this.GetModelStateChanged(nameof(Clearance));

        public override RuleType RuleType => RuleType.HoleToHoleClearance;

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            ScopeType[] supportedScopes = this.GetAvailableScopeTypes()
                                              .Union( new[]
                                                      {
                                                          ScopeType.Net
                                                      } )
                                              .ToArray();

            return this.ScopeTypesValidation(availableScopes, supportedScopes);
        }

        public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType, [CallerMemberName] string propertyName = null)
        {
            // A call that arrives while this instance is already forwarding returns at once,
            // before even the base store.
            if (this.isSettingProperty)
                return;

            try
            {
                this.isSettingProperty = true;

                // The base stores the value first. Forwarding is then skipped when no property
                // name is known or when the property is MeasureTo, so MeasureTo stays local to
                // this rule.
                base.SetScopeData(ref source, value, fallbackScopeType, propertyName);

                if (string.IsNullOrEmpty(propertyName) || propertyName.Equals(nameof(this.MeasureTo)))
                    return;

                Action<HoleToHoleClearanceData, IScopeData> propSetter;

                // Setters are cached by property name, and a newly built setter is cached even
                // when it is null. Later lookups then find null, as they also do for an entry of
                // another delegate type after the as cast, so nothing is forwarded for that name.
                if (this.PropertySetterMap.ContainsKey(propertyName))
                {
                    propSetter = this.PropertySetterMap[propertyName] as Action<HoleToHoleClearanceData, IScopeData>;
                }
                else
                {
                    propSetter = ExpressionExtensions.GetPropSetter<HoleToHoleClearanceData, IScopeData>(propertyName);
                    this.PropertySetterMap.Add(propertyName, propSetter);
                }

                // Each linked rule is cast to HoleToHoleClearanceData before the setter runs, so a
                // link to another rule type throws. Links that are absent are skipped.
                if (this.OriginalRule != null && propSetter != null)
                    propSetter((HoleToHoleClearanceData)this.OriginalRule, value);

                if (this.MirroredRule != null && propSetter != null)
                    propSetter((HoleToHoleClearanceData)this.MirroredRule, value);
            }
            finally
            {
                // Cleared in finally so that an exception in the base or in a setter does not
                // leave forwarding blocked for later calls.
                this.isSettingProperty = false;
            }
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Both fields are assigned directly in the initializer, then CopyData copies the rest
            // with skipScope passed through.
            var rule = new HoleToHoleClearanceData(defaultSource)
            {
                allowStackedMicroVia = this.AllowStackedMicroVia,
                clearance = this.Clearance
            };

            this.CopyData(rule, skipScope);

            return rule;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.AllowStackedMicroVia), new StateObject<bool>(this.allowStackedMicroVia, () => this.AllowStackedMicroVia)),
                       new PropertyState(nameof(this.Clearance), new StateObject<LengthValue>(this.clearance, () => this.Clearance))
                   };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (HoleToHoleClearanceData)source;
            // This overload reads the reference values live from source, which must be a
            // HoleToHoleClearanceData or the cast throws.
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.AllowStackedMicroVia), new StateObject<bool>(() => typedSource.AllowStackedMicroVia, () => this.AllowStackedMicroVia)),
                       new PropertyState(nameof(this.Clearance), new StateObject<LengthValue>(() => typedSource.Clearance, () => this.Clearance))
                   };
        }
    }
}

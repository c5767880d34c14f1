/*
 * Holds a short-circuit rule between two objects, with a single flag that allows the short
 * circuit. The flag is stored through Set and tracked for change detection. Scope changes are
 * stored by the base and then forwarded through a cached setter to OriginalRule and MirroredRule.
 * Copy builds a new rule from defaultSource that carries the flag, then calls CopyData.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class ShortCircuitData : BinaryRuleData
    {
        /// <summary>
        /// False by default, so a new rule does not allow a short circuit.
        /// </summary>
        private bool allowShortCircuit;

        [ComparableProperty(nameof(AllowShortCircuit))]
        public bool AllowShortCircuit
        {
            get { return allowShortCircuit; }
            set { Set(ref allowShortCircuit, value); }
        }

        public override RuleType RuleType { get { return RuleType.ShortCircuit; } }

        public bool IsAllowShortCircuitChanged { get { return GetModelStateChanged(nameof(ShortCircuitData.AllowShortCircuit)); } }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Accepts only the scope types the base reports as available.
            ScopeType[] scopeTypes = GetAvailableScopeTypes();

            return ScopeTypesValidation(availableScopes, scopeTypes);
        }

        private bool isSettingProperty;
        public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType, [CallerMemberName] string propertyName = null)
        {
            // Returns at once on a nested call to this same instance while a scope is being set.
            if (isSettingProperty)
                return;

            isSettingProperty = true;

            try
            {
                base.SetScopeData(ref source, value, fallbackScopeType, propertyName);

                // MeasureTo and unnamed calls end after the base call and are not forwarded.
                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
                {
                    return;
                }

                Action<ShortCircuitData, IScopeData> setPropAction;

                // The setter built for a property name is cached and reused, even when it is null.
                if (PropertySetterMap.ContainsKey(propertyName))
                {
                    setPropAction = PropertySetterMap[propertyName] as Action<ShortCircuitData, IScopeData>;
                }
                else
                {
                    setPropAction = ExpressionExtensions.GetPropSetter<ShortCircuitData, IScopeData>(propertyName);
                    PropertySetterMap.Add(propertyName, setPropAction);
                }

                // The original rule is updated before the mirrored one, and each only when it
                // exists and a setter was found.
                if (OriginalRule != null && setPropAction != null)
                {
                    setPropAction.Invoke(OriginalRule as ShortCircuitData, value);
                }

                if (MirroredRule == null || setPropAction == null)
                    return;

                setPropAction.Invoke(MirroredRule as ShortCircuitData, value);
            }
            finally
            {
                isSettingProperty = false;
            }
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is written directly, without Set, and CopyData then handles the shared
            // data according to skipScope.
            var newRule = new ShortCircuitData(defaultSource)
            {
                allowShortCircuit = AllowShortCircuit
            };

            CopyData(newRule, skipScope);

            return newRule;
        }

        public ShortCircuitData()
        {
        }

        public ShortCircuitData(IRuleData source) : base(source)
        {
        }

        /// <summary>
        /// Pairs the flag value captured now with a getter for the live property.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(AllowShortCircuit), new StateObject<bool>(allowShortCircuit, () => AllowShortCircuit))
            };
        }

        /// <summary>
        /// Requires a ShortCircuitData source; its flag is read live.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (ShortCircuitData)source;

            return new List<PropertyState>()
            {
                new PropertyState(nameof(AllowShortCircuit), new StateObject<bool>(() => typedSource.AllowShortCircuit, () => AllowShortCircuit))
            };
        }
    }
}

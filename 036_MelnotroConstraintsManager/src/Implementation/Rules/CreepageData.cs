/*
 * Holds the settings of a creepage rule between two objects: a distance with a default of 10 mils,
 * a flag to ignore internal layers and a flag to apply the rule to polygon pours. Each setting is
 * stored through Set and reports changes through GetModelStateChanged. Scope changes follow the
 * same forwarding pattern as the other binary rules: the base stores the value, then a cached
 * setter applies it to OriginalRule and MirroredRule. Copy moves the three settings into a new
 * rule built from defaultSource and then calls CopyData. The state lists produced for change
 * tracking contain Distance only.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class CreepageData : BinaryRuleData
    {
        /// <summary>
        /// A new rule starts at 10 mils until a value is set or copied in.
        /// </summary>
        private LengthValue distance = new LengthValue(10, LengthUnit.Mils);
        private bool ignoreInternalLayers;
        private bool applyToPolygonPour;

        [OverviewProperty("Distance", 0)]
        [ComparableProperty(nameof(Distance))]
        public LengthValue Distance 
        { 
            get { return distance; }
            set { Set(ref distance, value); }
	    }
        
        public bool IsDistanceChanged { get { return GetModelStateChanged(nameof(Distance)); } }

        [OverviewProperty("Ignore Internal Layers", 0)]
        [ComparableProperty(nameof(IgnoreInternalLayers))]
		public bool IgnoreInternalLayers
        {
            get { return ignoreInternalLayers; }
            set { Set(ref ignoreInternalLayers, value); }
        }

        public bool IsIgnoreInternalLayersChanged { get { return GetModelStateChanged(nameof(IgnoreInternalLayers)); } }

        [OverviewProperty("Apply to Polygon Pour", 0)]
        [ComparableProperty(nameof(ApplyToPolygonPour))]
        public bool ApplyToPolygonPour
        {
            get { return applyToPolygonPour; }
            set { Set(ref applyToPolygonPour, value); }
        }

        public bool IsApplyToPolygonPourChanged { get { return GetModelStateChanged(nameof(ApplyToPolygonPour)); } }

        public override RuleType RuleType { get { return RuleType.Creepage; } }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Only the base scope types are accepted; no layer scopes are added to them here.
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

                // Unnamed calls and MeasureTo are stored by the base only and are not forwarded.
                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
                {
                    return;
                }

                Action<CreepageData, IScopeData> setPropAction;

                // The setter is resolved once per property name and cached, a null result
                // included; a cached delegate of another type turns into null through the as cast.
                if (PropertySetterMap.ContainsKey(propertyName))
                {
                    setPropAction = PropertySetterMap[propertyName] as Action<CreepageData, IScopeData>;
                }
                else
                {
                    setPropAction = ExpressionExtensions.GetPropSetter<CreepageData, IScopeData>(propertyName);
                    PropertySetterMap.Add(propertyName, setPropAction);
                }

                // Forwards the value to the original rule first and then to the mirrored rule,
                // skipping either one that is null.
                if (OriginalRule != null && setPropAction != null)
                {
                    setPropAction.Invoke(OriginalRule as CreepageData, value);
                }

                if (MirroredRule == null || setPropAction == null)
                    return;

                setPropAction.Invoke(MirroredRule as CreepageData, value);
            }
            finally
            {
                isSettingProperty = false;
            }
        }

        /// <summary>
        /// Distance, IgnoreInternalLayers and ApplyToPolygonPour are copied here.
        /// </summary>
        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The private fields are filled directly, without Set, before CopyData copies the
            // shared data according to skipScope.
            var newRule =
                new CreepageData(defaultSource) 
                {
                    distance = Distance,
                    ignoreInternalLayers = IgnoreInternalLayers,
                    applyToPolygonPour = ApplyToPolygonPour,
                };

            CopyData(newRule, skipScope);

            return newRule;
        }

        public CreepageData()
        {
        }

        public CreepageData(IRuleData source) : base(source)
        {
        }

        /// <summary>
        /// Tracks Distance alone, pairing the field value captured now with a getter for the live
        /// property.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Distance), new StateObject<LengthValue>(distance, () => Distance)),
            };
        }

        /// <summary>
        /// The source must be a CreepageData or the cast throws; its Distance is read live through
        /// a lambda.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (CreepageData)source;

            return new List<PropertyState>()
            {
                new PropertyState(nameof(Distance), new StateObject<LengthValue>(() => typedSource.Distance,() => Distance)),
            };
        }
    }
}

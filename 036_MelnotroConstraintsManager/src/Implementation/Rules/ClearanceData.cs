/*
 * Holds the settings of a clearance rule between two objects: a general minimum distance, a net
 * scope, a pad-to-pad flag and a matrix of per-type-pair minimums keyed by ClearanceKey. The
 * public Minimum reads from the matrix when it has entries and falls back to its own field
 * otherwise. Setting Minimum pushes the value into every matrix entry. A change raised by a matrix
 * entry of a template rule is applied to the entry with the same key in this rule. Scope changes
 * are forwarded to OriginalRule and MirroredRule. Copy builds a new rule and fills its matrix and
 * IsAdvancedMode from defaultSource before CopyData runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;
using Dict = System.Collections.Generic.Dictionary<Melnotro.ConstraintsManager.Implementation.Rules.ClearanceKey, Melnotro.ConstraintsManager.Implementation.Rules.ClearanceByTypeData>;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.Infrastructure;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class ClearanceData : BinaryRuleData
    {
        /// <summary>
        /// Per-type-pair clearances keyed by the pair of clearance types. In the code here, keys
        /// are added only by CopyValues; the ClearanceByObjectTypeMatrix setter never adds or
        /// removes a key.
        /// </summary>
        private readonly Dictionary<ClearanceKey, ClearanceByTypeData> clearanceByObjectTypeMatrix = new Dictionary<ClearanceKey, ClearanceByTypeData>();

        /// <summary>
        /// Fallback minimum of 10 mils, returned by Minimum only while the matrix is empty.
        /// </summary>
        private LengthValue minimum = new LengthValue(10, LengthUnit.Mils);
        private NetScope netScope;
        /// <summary>
        /// Re-entry guard for OnTemplateRuleDataChanging, so a change that raises another change
        /// while being applied is not handled twice.
        /// </summary>
        private bool isClearanceUpdatingProperty;
        private bool ignorePadToPadClearance;

        [OverviewProperty("Minimum", 0)]
        [ComparableProperty(nameof(Minimum))]
        public LengthValue Minimum
        {
            // On an empty dictionary FirstOrDefault yields a pair whose Value is null, so ?. falls
            // through to the field: with no entries this returns 10 mils, and with entries it
            // returns the Minimum of the first entry in enumeration order.
            get => clearanceByObjectTypeMatrix.FirstOrDefault().Value?.Minimum ?? minimum;
            // The field is stored through Set, and the callback given to Set calls SetMinimum with
            // the same value on each matrix entry.
            set => Set(ref minimum, value, () => clearanceByObjectTypeMatrix.ForEach(x => x.Value.SetMinimum(value)));
        }
        
        public bool IsMinimumChanged
        {
            get 
            {
                if (GetModelStateChanged(nameof(ClearanceData.Minimum)))
                    return true;

                // Also reports a change when any single matrix entry has flagged its own minimum
                // as changed, even if the rule-level state did not.
                return clearanceByObjectTypeMatrix.Any(x => x.Value.IsMinimumChanged);
            }
        }

        [ComparableProperty(nameof(NetScope))]
        public NetScope NetScope
        {
            get { return netScope; }
            set { Set(ref netScope, value); }
        }

        public bool IsScopeChanged => GetModelStateChanged(nameof(ClearanceData.NetScope));

        public string CurrentLayerFilterName { get; set; }

        [ComparableProperty(nameof(IgnorePadToPadClearance))]
        public bool IgnorePadToPadClearance 
        {
            get { return ignorePadToPadClearance; } 
            set { Set(ref ignorePadToPadClearance, value); }
        }

        public bool IgnorePadToPadClearanceChanged => GetModelStateChanged(nameof(ClearanceData.IgnorePadToPadClearance));

        [ComparableProperty(nameof(ClearanceByObjectTypeMatrix))]
        public Dict ClearanceByObjectTypeMatrix
        {
            get => clearanceByObjectTypeMatrix; 
            set
            {
                // Merges by key instead of replacing the dictionary: only the Minimum of keys
                // already present is copied. For example, existing keys {A, B} and incoming {B, C}
                // update B, ignore C and leave A as it was.
                foreach (var d in value)
                {
                    if (!clearanceByObjectTypeMatrix.ContainsKey(d.Key))
                        continue;

                    clearanceByObjectTypeMatrix[d.Key].Minimum = d.Value.Minimum;
                }
            }
        }

        /// <summary>
        /// Any changed matrix entry also makes the rule dirty; the comparison with true treats a
        /// null matrix as not dirty.
        /// </summary>
        public override bool IsDirty => base.IsDirty || ClearanceByObjectTypeMatrix?.Values.Any(x => x.IsChanged) == true;

        public override RuleType RuleType => RuleType.Clearance;
        
        public bool IsAdvancedMode { get; set; }

        public ClearanceData()
        {
        }

        public ClearanceData(IRuleData source) : base(source)
        {
        }

        /// <summary>
        /// Lazy sequence, run when the caller enumerates it. It builds a new key from the two
        /// clearance types and asks each value to copy itself for the destination rule.
        /// </summary>
        private IEnumerable<KeyValuePair<ClearanceKey, ClearanceByTypeData>> GetCopyOfClearanceMatrix(ClearanceData source, BaseRuleData rule)
        {
            foreach (var d in source.ClearanceByObjectTypeMatrix)
            {
                yield return new KeyValuePair<ClearanceKey, ClearanceByTypeData>(new ClearanceKey(d.Key.ClearanceType1, d.Key.ClearanceType2), d.Value.Copy(rule));
            }
        }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Union adds Layer and CurrentLayer to the base scope types without duplicating them
            // if the base already lists them.
            var supportedScopes = GetAvailableScopeTypes().Union(new[] { ScopeType.Layer, ScopeType.CurrentLayer }).ToArray();

            return ScopeTypesValidation(availableScopes, supportedScopes);
        }
        
        public override void ResetStates()
        {
            base.ResetStates();

            // Entry states are reset after the base ones; null values are skipped.
            foreach (var val in clearanceByObjectTypeMatrix)
            {
                val.Value?.ResetStates();
            }
        }

        protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            // Skips the change when this handler is already running, when the base class is in the
            // middle of updating a property, or when the change was cancelled.
            if (isClearanceUpdatingProperty || IsUpdatingProperty || e.Cancel)
                return;

            // Set before try so that the finally block also clears it after the early returns
            // inside.
            isClearanceUpdatingProperty = true;
            
            try
            {
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                    return;

                // A change raised by a matrix entry is handled here and never reaches the base
                // handler. The setter for the property name is looked up on this rule's entry with
                // the same key and is then invoked with the new value. Unknown keys and unresolved
                // setters are dropped without error.
                if (sender is ClearanceByTypeData)
                {
                    var cKey = (sender as ClearanceByTypeData).Key;

                    if (!ClearanceByObjectTypeMatrix.ContainsKey(cKey))
                        return;

                    var prop = e.Change.PropertyName;
                    var clearanceByType = ClearanceByObjectTypeMatrix[cKey];
                    var newValue = e.Change.NewValue;
                    var propSetter = ExpressionExtensions.GetPropSetter(prop, clearanceByType, newValue);

                    if (propSetter == null)
                        return;

                    propSetter.DynamicInvoke(clearanceByType, newValue);

                    return;
                }

                base.OnTemplateRuleDataChanging(sender, e);
            }
            finally
            {
                isClearanceUpdatingProperty = false;
            }
        }

        private bool isSettingProperty;
        /// <summary>
        /// Per-instance flag that makes a nested call on this same instance return at once while a
        /// scope is being set.
        /// </summary>
        public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType, [CallerMemberName] string propertyName = null)
        {
            if (isSettingProperty)
                return;

            isSettingProperty = true;

            try
            {
                base.SetScopeData(ref source, value, fallbackScopeType, propertyName);

                // Unnamed calls and MeasureTo stop here after the base has stored the value, so
                // they are not forwarded to related rules.
                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
                {
                    return;
                }

                Action<ClearanceData, IScopeData> setPropAction;

                // Setters are cached by property name, and the first request builds and stores
                // one. A null result is cached as well, and a cached delegate of a different type
                // becomes null through the as cast.
                if (PropertySetterMap.ContainsKey(propertyName))
                {
                    setPropAction = PropertySetterMap[propertyName] as Action<ClearanceData, IScopeData>;
                }
                else
                {
                    setPropAction = ExpressionExtensions.GetPropSetter<ClearanceData, IScopeData>(propertyName);
                    PropertySetterMap.Add(propertyName, setPropAction);
                }

                // The same scope value is applied to the original rule and then to the mirrored
                // rule, each only when it exists and a setter was found.
                if (OriginalRule != null && setPropAction != null)
                {
                    setPropAction.Invoke(OriginalRule as ClearanceData, value);
                }

                if (MirroredRule == null || setPropAction == null)
                    return;

                setPropAction.Invoke(MirroredRule as ClearanceData, value);
            }
            finally
            {
                isSettingProperty = false;
            }
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The new rule receives this instance's Minimum (the first matrix entry's value when
            // there is one) and NetScope. The fields are written directly, without Set.
            var newRule = new ClearanceData(defaultSource)
            {
                minimum = Minimum,
                netScope = NetScope,
            };

            // This runs before CopyData, so the matrix and IsAdvancedMode come from defaultSource
            // and not from this instance.
            CopyValues(newRule, defaultSource);
            CopyData(newRule, skipScope);

            return newRule;
        }

        private void CopyValues(IRuleData destination, IRuleData source)
        {
            // Both casts throw InvalidCastException unless destination and source are
            // ClearanceData.
            var clearanceRule = (ClearanceData)destination;

            clearanceRule.ClearanceByObjectTypeMatrix.AddRage(GetCopyOfClearanceMatrix((ClearanceData)source, clearanceRule));
            clearanceRule.IsAdvancedMode = ((ClearanceData)source).IsAdvancedMode;
        }
        
        /// <summary>
        /// Tracks Minimum and NetScope. Each pairs the field value captured now with a getter for
        /// the live property; for Minimum that getter may read the matrix rather than the field.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<LengthValue>(minimum, () => Minimum)),
                new PropertyState(nameof(NetScope), new StateObject<NetScope>(netScope, () => NetScope))
            };
        }

        /// <summary>
        /// Compares against the source rule's live values instead of a captured snapshot; the cast
        /// requires a ClearanceData source.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (ClearanceData)source;

            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<LengthValue>(() => typedSource.Minimum, () => Minimum)),
                new PropertyState(nameof(NetScope), new StateObject<NetScope>(() => typedSource.NetScope, () => NetScope))
            };
        }
    }
}

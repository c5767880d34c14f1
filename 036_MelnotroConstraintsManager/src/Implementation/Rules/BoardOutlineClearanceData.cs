/*
 * Holds the board outline clearance rule: one rule-level minimum plus a matrix of clearance
 * entries keyed by ClearanceKey. Minimum reads through to the first matrix entry when there is
 * one, and writes to it spread to every entry. The change and dirty checks combine the rule's own
 * state with each entry's state. Copy builds a new rule and fills its matrix from the supplied
 * default source, with each entry re-bound to the new rule. OnTemplateRuleDataChanging forwards
 * per-entry property changes by matching keys, and a flag guards it against re-entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Services;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class BoardOutlineClearanceData : BaseRuleData
    {
        private readonly Dictionary<ClearanceKey, ClearanceByTypeData> clearanceByObjectTypeMatrix = new Dictionary<ClearanceKey, ClearanceByTypeData>();
        private LengthValue minimum = new LengthValue(10.0, LengthUnit.Mils);
        private bool isClearanceUpdatingProperty;

        public BoardOutlineClearanceData()
        {
        }

        public BoardOutlineClearanceData(IRuleData source) : base(source)
        {
        }

        public override RuleType RuleType => RuleType.BoardOutlineClearance;

        [OverviewProperty("Minimum")]
        [ComparableProperty("Minimum")]
        public LengthValue Minimum
        {
            get
            {
                // With a non-empty matrix the value comes from whichever entry the dictionary
                // enumerates first, not from the field. On an empty matrix FirstOrDefault gives a
                // default pair whose Value is null, so the pattern fails and the field is returned
                // (10 mils unless changed).
                if (this.ClearanceByObjectTypeMatrix.FirstOrDefault().Value is { } firstClearance)
                    return firstClearance.Minimum;

                return this.minimum;
            }

            set
            {
                // The value goes into the field through Set, and the callback given to Set writes
                // the same value into every matrix entry. When that callback runs, the getter
                // above reads back the value just set.
                this.Set(ref this.minimum, value, () => this.ClearanceByObjectTypeMatrix.ForEach(x => x.Value.Minimum = value));
            }
        }

        public bool IsMinimumChanged
        {
            get
            {
                if (this.ModelStates["Minimum"].IsChanged)
                    return true;
                return this.ClearanceByObjectTypeMatrix.Any(x => x.Value.IsMinimumChanged);
            }
        }

        public Dictionary<ClearanceKey, ClearanceByTypeData> ClearanceByObjectTypeMatrix
        {
            get => this.clearanceByObjectTypeMatrix;
            set
            {
                // Assignment merges rather than replaces: for each incoming pair whose key already
                // exists here, only its Minimum is copied onto the existing entry. Keys not
                // already present are skipped, and the dictionary instance itself is never
                // swapped.
                foreach (KeyValuePair<ClearanceKey, ClearanceByTypeData> keyValuePair in value)
                {
                    if (this.clearanceByObjectTypeMatrix.ContainsKey(keyValuePair.Key))
                        this.clearanceByObjectTypeMatrix[keyValuePair.Key].Minimum = keyValuePair.Value.Minimum;
                }
            }
        }

        public string CurrentLayerFilterName { get; set; }

        public override bool IsDirty
        {
            get
            {
                if (base.IsDirty)
                    return true;
                return this.ClearanceByObjectTypeMatrix?.Values.Any(x => x.IsChanged) == true;
            }
        }

        /// <summary>
        /// Lazily yields a copy of each pair in source's matrix. The key is rebuilt from its two
        /// clearance types, and the value is copied with rule passed to Copy, so the copies belong
        /// to the destination rule rather than to source. Nothing runs until the caller enumerates
        /// the sequence.
        /// </summary>
        private IEnumerable<KeyValuePair<ClearanceKey, ClearanceByTypeData>> GetCopyOfClearanceMatrix(BoardOutlineClearanceData source, BaseRuleData rule)
        {
            foreach (KeyValuePair<ClearanceKey, ClearanceByTypeData> data in source.ClearanceByObjectTypeMatrix)
            {
                yield return new KeyValuePair<ClearanceKey, ClearanceByTypeData>(new ClearanceKey(data.Key.ClearanceType1, data.Key.ClearanceType2),
                                                                                 data.Value.Copy(rule));
            }
        }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            ScopeType[] supportedScopes = this.GetAvailableScopeTypes()
                                              .Union( new[]
                                                       {
                                                           ScopeType.Layer
                                                       } )
                                              .ToArray();

            return this.ScopeTypesValidation(availableScopes, supportedScopes);
        }

        public override void ResetStates()
        {
            base.ResetStates();

            foreach (KeyValuePair<ClearanceKey, ClearanceByTypeData> clearance in this.ClearanceByObjectTypeMatrix)
                clearance.Value?.ResetStates();
        }

        protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            // Returns early while this rule is already forwarding a change, while the base reports
            // it is updating a property, or when the change was cancelled. This keeps a forwarded
            // write from looping back into this handler.
            if (this.isClearanceUpdatingProperty || this.IsUpdatingProperty || e.Cancel)
                return;

            try
            {
                this.isClearanceUpdatingProperty = true;
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                    return;

                if (sender is ClearanceByTypeData changedClearanceData)
                {
                    if (!this.ClearanceByObjectTypeMatrix.ContainsKey(changedClearanceData.Key))
                        return;
                    string propertyName = e.Change.PropertyName;
                    ClearanceByTypeData clearance = this.ClearanceByObjectTypeMatrix[changedClearanceData.Key];
                    // The setter is built from the property name at run time. A null result means
                    // no settable property matched, and the change is ignored.
                    var propSetter = ExpressionExtensions.GetPropSetter(propertyName, clearance, e.Change.NewValue);
                    if (propSetter == null)
                        return;
                    propSetter.DynamicInvoke(clearance, e.Change.NewValue);
                }
                else
                {
                    base.OnTemplateRuleDataChanging(sender, e);
                }
            }
            finally
            {
                this.isClearanceUpdatingProperty = false;
            }
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // minimum is seeded from the Minimum getter, so if this rule has entries the new field
            // takes the first entry's value rather than this rule's field.
            var result = new BoardOutlineClearanceData(defaultSource)
            {
                minimum = this.Minimum
            };

            // The matrix is filled from defaultSource, not from this instance, so defaultSource
            // must be a BoardOutlineClearanceData or the cast in CopyValues throws. CopyData then
            // runs on the new rule with skipScope passed through.
            this.CopyValues(result, defaultSource);
            this.CopyData(result, skipScope);

            return result;
        }

        private void CopyValues(IRuleData destination, IRuleData source)
        {
            var rule = (BoardOutlineClearanceData)destination;
            rule.ClearanceByObjectTypeMatrix.AddRage(this.GetCopyOfClearanceMatrix((BoardOutlineClearanceData)source, rule));
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Registers the Minimum state under the key that IsMinimumChanged looks up. It pairs
            // the stored field value with a live read of the getter, and that getter follows the
            // first entry whenever the matrix is not empty.
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Minimum), new StateObject<LengthValue>(this.minimum, () => this.Minimum))
                   };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (BoardOutlineClearanceData)source;
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Minimum), new StateObject<LengthValue>(()=>typedSource.Minimum, () => this.Minimum))
                   };
        }
    }
}

/*
 * Stores the minimum clearance for one pair of object clearance types, identified by a
 * ClearanceKey and owned by a rule. Its change state compares Minimum with a baseline: the field
 * value for an item built without a source, or the source item's Minimum for one built from a
 * source.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class ClearanceByTypeData : RuleChildData
    {
        /// <summary>
        /// Starts at zero micrometres until set.
        /// </summary>
        private LengthValue minimum = new(0, LengthUnit.MicroMetric);

        public ClearanceByTypeData(ClearanceKey key, BaseRuleData rule) : base(rule)
        {
            Key = key;
        }

        public ClearanceByTypeData(ClearanceKey key, BaseRuleData rule, RuleChildData source) : base(rule, source)
        {
            Key = key;
        }

        public ClearanceKey Key { get; }

        public void SetMinimum(LengthValue value)
        {
            // Writes the field directly, without going through Set.
            minimum = value;
        }

        public LengthValue Minimum
        {
            get => minimum;
            set => Set(ref minimum, value);
        }

        public bool IsMinimumChanged => ModelStates[nameof(Minimum)].IsChanged;

        public ClearanceByTypeData Copy(BaseRuleData rule)
        {
            // The copy keeps the same key, takes this item as its source and starts with the same
            // minimum.
            return new ClearanceByTypeData(Key, rule, this) { minimum = Minimum };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new(nameof(Minimum), new StateObject<LengthValue>(minimum, () => Minimum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
        {
            var typedSource = (ClearanceByTypeData)source;

            return new List<PropertyState>
            {
                new(nameof(Minimum), new StateObject<LengthValue>(() => typedSource.Minimum, () => Minimum)),
            };
        }
    }
}

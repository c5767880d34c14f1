/*
 * Holds an unpoured-polygon rule with two flags, one allowing shelved polygons and one allowing
 * modified ones. Both flags are stored through Set and listed in both state lists, so each has its
 * own change query through ModelStates. Copy carries both flags into a new rule built from
 * defaultSource and then calls CopyData.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class UnpouredPolygonData : BaseRuleData
    {
        private bool allowShelved;
        private bool allowModified;

        [ComparableProperty(nameof(AllowShelved))]
        public bool AllowShelved
        {
            get { return allowShelved; }
            set { Set(ref allowShelved, value); }
        }

        [ComparableProperty(nameof(AllowModified))]
        public bool AllowModified
        {
            get { return allowModified; }
            set { Set(ref allowModified, value); }
        }
        
        public override RuleType RuleType { get { return RuleType.UnPouredPolygon; } }

        /// <summary>
        /// Each query reads the state entry stored under its property name, the name listed in
        /// GetPropertiesState.
        /// </summary>
        public bool IsAllowShelvedChanged { get { return ModelStates[nameof(AllowShelved)].IsChanged; } }
        public bool IsAllowModifiedChanged { get { return ModelStates[nameof(AllowModified)].IsChanged; } }

        public UnpouredPolygonData()
        {
        }

        public UnpouredPolygonData(IRuleData source) : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Both fields are written directly, without Set, before CopyData applies skipScope.
            var newRule = new UnpouredPolygonData(defaultSource)
            {
                allowShelved = AllowShelved,
                allowModified = AllowModified
            };

            CopyData(newRule, skipScope);

            return newRule;
        }

        /// <summary>
        /// Each flag is paired with its value captured now and a getter for the live property.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(AllowShelved), new StateObject<bool>(allowShelved, () => AllowShelved)),
                new PropertyState(nameof(AllowModified), new StateObject<bool>(allowModified, () => AllowModified))
            };
        }

        /// <summary>
        /// The source must be an UnpouredPolygonData or the cast throws; both flags are read live
        /// from it.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (UnpouredPolygonData)source;

            return new List<PropertyState>()
            {
                new PropertyState(nameof(AllowShelved), new StateObject<bool>(() => typedSource.AllowShelved, () => AllowShelved)),
                new PropertyState(nameof(AllowModified), new StateObject<bool>(() => typedSource.AllowModified, () => AllowModified))
            };
        }
    }
}

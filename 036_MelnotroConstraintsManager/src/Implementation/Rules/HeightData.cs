/*
 * Holds a component height rule with three length settings, Minimum, Preferred and Maximum. Each
 * one is written through the base Set helper and its change flag is read from ModelStates by name.
 * IsScopesSupported widens the base scope types with DesignpaceRegion and Components before
 * validating. Copy moves the three values onto a new instance before the base CopyData runs. The
 * GetPropertiesState overloads register the same three names for state handling.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.Data.Dimensional;
using Autofac;
using System.Collections.Concurrent;

#endregion

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Class represent rule data for component heights
    /// </summary>
    public class HeightData : BaseRuleData
    {
        /// <summary>
        /// Minimum Constraints
        /// </summary>
        [OverviewProperty("Minimum", 0), ComparableProperty(nameof(Minimum))]
        public LengthValue Minimum
        {
            get => minimum;
            set => Set(ref minimum, value);
        }

        /// <summary>
        /// Indexes ModelStates by the nameof string that GetPropertiesState also registers; the
        /// Preferred and Maximum flags follow the same pattern.
        /// </summary>
        public bool IsMinimumChanged => ModelStates[nameof(Minimum)].IsChanged;

        /// <summary>
        /// Preferred height
        /// </summary>
        [OverviewProperty("Preferred", 2), ComparableProperty(nameof(Preferred))]
        public LengthValue Preferred
        {
            get => preferred;
            set => Set(ref preferred, value);
        }
             
        public bool IsPreferredChanged => ModelStates[nameof(Preferred)].IsChanged;

        /// <summary>
        /// Maximum height
        /// </summary>
        [OverviewProperty("Maximum", 1), ComparableProperty(nameof(Maximum))]
        public LengthValue Maximum
        {
            get => maximum;
            set => Set(ref maximum, value);
        }

        public bool IsMaximumChanged => ModelStates[nameof(Maximum)].IsChanged;

        #region Public

        public override RuleType RuleType => RuleType.Height;

        #endregion

        /// <summary>
        /// Union keeps each scope type once, so adding the two extra types is harmless when the
        /// base already allows them, and ScopeTypesValidation makes the decision against the
        /// widened list.
        /// </summary>
        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            ScopeType[] allowedScopes = GetAvailableScopeTypes()
                .Union(new[] { ScopeType.DesignpaceRegion, ScopeType.Components })
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        #region Constructors

        public HeightData()
        {
        }

        public HeightData(IRuleData source) : base(source)
        {
        }

        #endregion Constructors

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The initializer assigns the new rule's fields directly, bypassing the property
            // setters. CopyData then handles base-level data and scope according to skipScope.
            var copiedRuleData = new HeightData(defaultSource)
            {
                minimum = Minimum,
                preferred = Preferred,
                maximum = Maximum,
            };

            CopyData(copiedRuleData, skipScope);
            return copiedRuleData;
        }

        #region fields

        private LengthValue minimum = new LengthValue(0, LengthUnit.Mils);
        private LengthValue maximum = new LengthValue(500, LengthUnit.Mils);
        private LengthValue preferred = new LengthValue(1000, LengthUnit.Mils);

        #endregion fields

        #region Implementation of IStateObject

        /// <summary>
        /// Each StateObject receives the field value taken at this call and a getter for the
        /// property's live value.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new PropertyState(nameof(Minimum), new StateObject<LengthValue>(minimum, () => Minimum)),
                new PropertyState(nameof(Preferred), new StateObject<LengthValue>(preferred, () => Preferred)),
                new PropertyState(nameof(Maximum), new StateObject<LengthValue>(maximum, () => Maximum)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Both values are read lazily, from source and from this rule; the cast throws
            // InvalidCastException for any other rule type.
            var typedSource = (HeightData)source;
            return new List<PropertyState>
            {
                new PropertyState(nameof(Minimum),new StateObject<LengthValue>( () => typedSource.Minimum, () => Minimum)),
                new PropertyState(nameof(Preferred), new StateObject<LengthValue>(() => typedSource.Preferred, () => Preferred)),
                new PropertyState(nameof(Maximum), new StateObject<LengthValue>(() => typedSource.Maximum, () => Maximum)),
            };
        }
        #endregion
    }
}

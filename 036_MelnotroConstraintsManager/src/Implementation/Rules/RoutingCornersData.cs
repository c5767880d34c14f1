/*
 * Holds the corner settings of a routing rule: a corner style plus minimum and maximum setback
 * lengths, each kept in a backing field and written through Set. Each setting has a changed flag
 * that reads the ModelStates entry of the same name. The two GetPropertiesState overloads build
 * those entries either from values captured now or from a source rule's live properties. Scopes
 * are limited to the base scope types plus Net, and Copy clones the three settings before calling
 * CopyData.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class RoutingCornersData : BaseRuleData
    {
        [OverviewProperty("Min Setback", 1)]
        [ComparableProperty(nameof(MinSetBack))]
        public LengthValue MinSetBack
        {
            get => minSetBack;
            set => Set(ref minSetBack, value);
        }
        /// <summary>
        /// Both setbacks start at 100 mil, so a new rule has equal minimum and maximum values until
        /// one of them is set.
        /// </summary>
        private LengthValue minSetBack = new LengthValue(100, LengthUnit.Mil);
        public bool IsMinSetBackChanged => ModelStates[nameof(MinSetBack)].IsChanged;

        [OverviewProperty("Max Setback", 2)]
        [ComparableProperty(nameof(MaxSetBack))]
        public LengthValue MaxSetBack
        {
            get => maxSetBack;
            set => Set(ref maxSetBack, value);
        }
        private LengthValue maxSetBack = new LengthValue(100, LengthUnit.Mil);
        public bool IsMaxSetBackChanged => ModelStates[nameof(MaxSetBack)].IsChanged;

        [OverviewProperty("Style", 0)]
        [ComparableProperty(nameof(CornerType))]
        public RoutingCornerType CornerType
        {
            get => cornerType;
            set => Set(ref cornerType, value);
        }
        /// <summary>
        /// New rules start with the Corner45 style.
        /// </summary>
        private RoutingCornerType cornerType = RoutingCornerType.Corner45;
        public bool IsCornerTypeChanged => ModelStates[nameof(CornerType)].IsChanged;

        public override RuleType RuleType => RuleType.RoutingCorners;

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Union adds Net to the base scope types only when it is not already there, so Net
            // appears once.
            ScopeType[] allowedScopes = GetAvailableScopeTypes().Union(new List<ScopeType>(new[] { ScopeType.Net }))
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        public RoutingCornersData()
        {
        }

        public RoutingCornersData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The LengthValue and enum fields are assigned directly, so Set is skipped for the
            // copy's initial values.
            RoutingCornersData copy = new RoutingCornersData(defaultSource)
            {
                minSetBack = this.MinSetBack,
                maxSetBack = this.MaxSetBack,
                cornerType = this.CornerType
            };

            CopyData(copy, skipScope);

            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Entries are keyed with nameof, which keeps these keys and the changed flags in step
            // when a property is renamed.
            return new List<PropertyState>
            {
                new PropertyState(nameof(MinSetBack), new StateObject<LengthValue>(minSetBack, () => MinSetBack)),
                new PropertyState(nameof(MaxSetBack), new StateObject<LengthValue>(maxSetBack, () => MaxSetBack)),
                new PropertyState(nameof(CornerType), new StateObject<RoutingCornerType>(cornerType, () => CornerType))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Passing any other rule type as the source makes this cast throw
            // InvalidCastException.
            RoutingCornersData typedSource = (RoutingCornersData)source;

            // With getters on both sides, the reference values follow the source rule as it
            // changes.
            return new List<PropertyState>
            {
                new PropertyState(nameof(MinSetBack), new StateObject<LengthValue>(() => typedSource.MinSetBack, () => MinSetBack)),
                new PropertyState(nameof(MaxSetBack), new StateObject<LengthValue>(() => typedSource.MaxSetBack, () => MaxSetBack)),
                new PropertyState(nameof(CornerType), new StateObject<RoutingCornerType>(() => typedSource.CornerType, () => CornerType))
            };
        }
    }
}

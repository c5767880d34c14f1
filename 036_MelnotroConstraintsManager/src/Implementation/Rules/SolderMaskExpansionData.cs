/*
 * Holds a solder mask expansion rule: top and bottom expansion lengths, both 4 mils by default,
 * and four switches for hole-edge measuring, top and bottom linking, and tenting on each side.
 * Every property writes through the base Set helper, and most expose a change flag read from
 * ModelStates by name. IsScopesSupported widens the base scope types with LayerStackRegion and
 * Components. Copy carries all six values to a new instance before the base CopyData runs. The two
 * GetPropertiesState overloads register the same six names for state handling.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

#endregion

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Class represent rule data for solder mask expansions
    /// </summary>
    public class SolderMaskExpansionData : BaseRuleData
    {
        /// <summary>
        /// Expansion top
        /// </summary>
        [OverviewProperty("Expansion Top", 0), ComparableProperty(nameof(Top))]
        public LengthValue Top
        {
            get => top;
            set => Set(ref top, value);
        }

        /// <summary>
        /// Looks up the ModelStates entry under the nameof string registered in GetPropertiesState;
        /// the other change flags in this class use the same pattern.
        /// </summary>
        public bool IsTopChanged => ModelStates[nameof(Top)].IsChanged;

        /// <summary>
        /// Expansion bottom
        /// </summary>
        [OverviewProperty("Expansion Bottom", 1), ComparableProperty(nameof(Bottom))]
        public LengthValue Bottom
        {
            get => bottom;
            set => Set(ref bottom, value);
        }

        public bool IsBottomChanged => ModelStates[nameof(Bottom)].IsChanged;

        /// <summary>
        /// If True, expansion will be measured from the hole edge instead of pad edge
        /// </summary>
        [OverviewProperty("From The Hole Edge", 3), ComparableProperty(nameof(FromHoleEdge))]
        public bool FromHoleEdge
        {
            get => fromHoleEdge;
            set => Set(ref fromHoleEdge, value);
        }

        public bool IsFromHoleEdgeChanged => ModelStates[nameof(FromHoleEdge)].IsChanged;

        /// <summary>
        /// If True, top and bottom have always same expansion 
        /// </summary>
        [OverviewProperty("Linked Top&Bottom", 2), ComparableProperty(nameof(TopAndBottomLinked))]
        public bool TopAndBottomLinked
        {
            get => topAndBottomLinked;
            set => Set(ref topAndBottomLinked, value);
        }

        /// <summary>
        /// Solder Mask on Top are tented 
        /// </summary>
        [OverviewProperty("Tented Top", 4), ComparableProperty(nameof(TentingTop))]
        public bool TentingTop
        {
            get => tentingTop;
            set => Set(ref tentingTop, value);
        }

        public bool IsTentingTopChanged => ModelStates[nameof(TentingTop)].IsChanged;

        /// <summary>
        /// Solder Mask on Bottom are tented 
        /// </summary>
        [OverviewProperty("Tented Bottom", 5), ComparableProperty(nameof(TentingBottom))]
        public bool TentingBottom
        {
            get => tentingBottom;
            set => Set(ref tentingBottom, value);
        }

        public bool IsTentingBottomChanged => ModelStates[nameof(TentingBottom)].IsChanged;

        public override RuleType RuleType => RuleType.SolderMaskExpansion;

        /// <summary>
        /// Unlike the clearance and height rules, this one adds LayerStackRegion rather than
        /// DesignpaceRegion. Union removes duplicates, and ScopeTypesValidation decides against the
        /// widened list.
        /// </summary>
        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            ScopeType[] allowedScopes = GetAvailableScopeTypes()
                .Union(new[] { ScopeType.LayerStackRegion, ScopeType.Components })
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        #region Constructors

        public SolderMaskExpansionData()
        {
        }

        public SolderMaskExpansionData(IRuleData source) : base(source)
        {
        }

        #endregion Constructors

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // Top, Bottom and the four switches are read through their getters and assigned to the
            // new rule's fields directly, so none of them pass through Set. CopyData then copies
            // base-level data, with skipScope passed on.
            var copiedRuleData = new SolderMaskExpansionData(defaultSource)
            {
                top = Top,
                bottom = Bottom,
                fromHoleEdge = this.FromHoleEdge,
                topAndBottomLinked = this.TopAndBottomLinked,
                tentingTop = this.TentingTop,
                tentingBottom = this.TentingBottom
            };

            CopyData(copiedRuleData, skipScope);
            return copiedRuleData;
        }

        #region fields

        /// <summary>
        /// Top and Bottom start at 4 mils, and the four switches default to false.
        /// </summary>
        private LengthValue top = new LengthValue(4, LengthUnit.Mils);
        private LengthValue bottom = new LengthValue(4, LengthUnit.Mils);
        private bool fromHoleEdge;
        private bool topAndBottomLinked;
        private bool tentingBottom;
        private bool tentingTop;
        #endregion fields

        #region Implementation of IStateObject

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Takes each field's value at this call plus a getter for the live property. The six
            // names are the nameof strings the change-flag members use to index ModelStates.
            return new List<PropertyState>
            {
                new PropertyState(nameof(Top), new StateObject<LengthValue>(top, () => Top)),
                new PropertyState(nameof(Bottom), new StateObject<LengthValue>(bottom, () => Bottom)),
                new PropertyState(nameof(FromHoleEdge), new StateObject<bool>(fromHoleEdge, () => FromHoleEdge)),
                new PropertyState(nameof(TopAndBottomLinked), new StateObject<bool>(topAndBottomLinked, () => TopAndBottomLinked)),
                new PropertyState(nameof(TentingTop), new StateObject<bool>(tentingTop, () => TentingTop)),
                new PropertyState(nameof(TentingBottom), new StateObject<bool>(tentingBottom, () => TentingBottom))
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Reads source and this rule lazily through getters; the cast throws
            // InvalidCastException if source is another rule type.
            var typedSource = (SolderMaskExpansionData)source;
            return new List<PropertyState>
            {
                new PropertyState(nameof(Top),new StateObject<LengthValue>( () => typedSource.Top, () => Top)),
                new PropertyState(nameof(Bottom), new StateObject<LengthValue>(() => typedSource.Bottom, () => Bottom)),
                new PropertyState(nameof(FromHoleEdge), new StateObject<bool>(() => typedSource.FromHoleEdge, () => FromHoleEdge)),
                new PropertyState(nameof(TopAndBottomLinked), new StateObject<bool>(() => typedSource.TopAndBottomLinked, () => TopAndBottomLinked)),
                new PropertyState(nameof(TentingTop), new StateObject<bool>(() => typedSource.TentingTop, () => TentingTop)),
                new PropertyState(nameof(TentingBottom), new StateObject<bool>(() => typedSource.TentingBottom, () => TentingBottom))
            };
        }
        #endregion
    }
}

/*
 * Holds a component orientation rule whose one setting, Orientation, defaults to Rotation0 and is
 * written through the base Set helper. Copy moves that value to a new instance built from
 * defaultSource before the base CopyData runs. The two GetPropertiesState overloads expose the
 * same property to the base state handling, once against the current field and once against a
 * source rule.
 */
#region Using Directives

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.Data.Dimensional;

#endregion

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Class represent rule data for Component Orientations
    /// </summary>
    public class ComponentOrientationsData : BaseRuleData
    {
        /// <summary>
        /// Orientation 
        /// </summary>
        [OverviewProperty("Orientation", 0), ComparableProperty(nameof(Orientation))]
        public ComponentOrientationKind Orientation
        {
            get => orientation;
            set => Set(ref orientation, value);
        }

        /// <summary>
        /// Reads the change flag straight from the ModelStates entry keyed by the same nameof
        /// string used in GetPropertiesState.
        /// </summary>
        public bool IsOrientationChanged => ModelStates[nameof(Orientation)].IsChanged;

        public override RuleType RuleType => RuleType.ComponentOrientations;

        #region Constructors

        public ComponentOrientationsData()
        {
        }

        public ComponentOrientationsData(IRuleData source) : base(source)
        {
        }

        #endregion Constructors

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The field is set directly in the initializer, bypassing Set, and CopyData then
            // copies the base-level data with skipScope passed on.
            var copiedRuleData = new ComponentOrientationsData(defaultSource)
            {
                orientation = Orientation,
            };

            CopyData(copiedRuleData, skipScope);
            return copiedRuleData;
        }

        #region fields

        private ComponentOrientationKind orientation = ComponentOrientationKind.Rotation0;
        #endregion fields

        #region Implementation of IStateObject

        /// <summary>
        /// Pairs the field value taken at this call with a getter for the live property value.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new PropertyState(nameof(Orientation), new StateObject<ComponentOrientationKind>(orientation, () => Orientation)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Throws InvalidCastException if source is not a ComponentOrientationsData.
            var typedSource = (ComponentOrientationsData)source;
            return new List<PropertyState>
            {
                new PropertyState(nameof(Orientation),new StateObject<ComponentOrientationKind>( () => typedSource.Orientation, () => Orientation)),
            };
        }
        #endregion

    }
}

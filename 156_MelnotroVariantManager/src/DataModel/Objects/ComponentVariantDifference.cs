/*
 * Collects, for one component, per-variant pairs of original and new values, keeping plain changes
 * and conflicts apart; any recorded conflict marks the component as needing user action.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System.Collections.Generic;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    internal class ComponentVariantDifference : IConflictedComponent
    {
        public Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)> Difference { get; } = new Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)>();

        public Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)> Conflicts { get; } = new Dictionary<IVariant, (IVariantValue OriginalValue, IVariantValue NewValue)>();

        public ComponentVariantDifference(IVariantComponent component)
        {
            this.Component = component;
        }

        public IVariantComponent Component { get; }

        /// <summary>
        /// True as soon as one conflict is added; changes alone never require action.
        /// </summary>
        public bool IsUserActionRequired
        {
            get
            {
                return this.Conflicts.Count > 0;
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the variant already has an entry, so each variant can be
        /// recorded at most once per map.
        /// </summary>
        internal void AddChanges(IVariant variant, IVariantValue originalValue, IVariantValue newValue)
        {
            var change = (originalValue, newValue);
            this.Difference.Add(variant, change);
        }

        internal void AddConflict(IVariant variant, IVariantValue originalValue, IVariantValue newValue)
        {
            var conflict = (originalValue, newValue);
            this.Conflicts.Add(variant, conflict);
        }
    }
}

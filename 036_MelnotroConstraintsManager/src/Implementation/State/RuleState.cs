/*
 * Tracks per-property change state for rule data. Subclasses supply PropertyState entries, the
 * constructor loads them into a dictionary keyed by name, and callers query or reset them by name;
 * RuleState fixes the source type to IRuleData.
 */
namespace Melnotro.ConstraintsManager.Implementation.State
{
    using Abstractions;
    using System.Collections.Generic;

    public abstract class RuleState : RuleState<IRuleData>
    {
        protected RuleState()
        {
        }

        protected RuleState(IRuleData source)
            : base(source)
        {
        }
    }

    public abstract class RuleState<T>
    {
        protected Dictionary<string, StateObject> ModelStates { get; } = new Dictionary<string, StateObject>();

        /// <summary>
        /// GetPropertiesState runs from the base constructor, before the derived constructor body,
        /// so it cannot rely on fields that body sets; a duplicate property name makes
        /// Dictionary.Add throw.
        /// </summary>
        protected RuleState()
        {
            this.InitializeStates();
        }

        protected RuleState(T source)
        {
            this.InitializeStates(source);
        }

        /// <summary>
        /// An unknown property name reports the property as unchanged instead of throwing.
        /// </summary>
        public virtual bool GetModelStateChanged(string propName)
        {
            return this.ModelStates.ContainsKey(propName) && this.ModelStates[propName].IsChanged;
        }

        private void InitializeStates(T source)
        {
            this.ModelStates.Clear();
            foreach (var propertyState in this.GetPropertiesState(source))
            {
                this.ModelStates.Add(propertyState.PropertyName, propertyState.State);
            }
        }

        private void InitializeStates()
        {
            this.ModelStates.Clear();
            foreach (var propertyState in this.GetPropertiesState())
            {
                this.ModelStates.Add(propertyState.PropertyName, propertyState.State);
            }
        }

        /// <summary>
        /// Always rebuilds from the parameterless GetPropertiesState, even for an instance that was
        /// built from a source.
        /// </summary>
        public virtual void ResetStates()
        {
            this.InitializeStates();
        }

        protected abstract IEnumerable<PropertyState> GetPropertiesState();
        protected abstract IEnumerable<PropertyState> GetPropertiesState(T source);
    }
}

/*
 * Pairs a property name with the StateObject that tracks whether that property has changed.
 */
namespace Melnotro.ConstraintsManager.Implementation.State
{
    public class PropertyState
    {
        public PropertyState(string propertyName, StateObject state)
        {
            this.PropertyName = propertyName;
            this.State = state;
        }

        public string PropertyName { get; }
        public StateObject State { get; }
    }
}

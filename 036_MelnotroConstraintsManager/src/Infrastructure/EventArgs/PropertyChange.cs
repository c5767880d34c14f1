namespace Melnotro.ConstraintsManager.Infrastructure.EventArgs
{
    /// <summary>
    /// A change asked for on a property: its name and the value it is to take.
    /// </summary>
    public class PropertyChange
    {
        public PropertyChange(string propertyName, object newValue)
        {
            PropertyName = propertyName;
            NewValue = newValue;
        }

        public string PropertyName { get; }
        public object NewValue { get; }
    }
}

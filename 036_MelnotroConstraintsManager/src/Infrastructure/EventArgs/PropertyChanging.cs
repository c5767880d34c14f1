namespace Melnotro.ConstraintsManager.Infrastructure.EventArgs
{
    /// <summary>
    /// A property about to change: its name and the value it is to take.
    /// </summary>
    public class PropertyChanging
    {
        public PropertyChanging(string propertyName, object newValue)
        {
            PropertyName = propertyName;
            NewValue = newValue;
        }

        public string PropertyName { get; }
        public object NewValue { get; }
    }
}

namespace Melnotro.ConstraintsManager.Infrastructure.EventArgs
{
    /// <summary>
    /// A property about to change: its name and the value it is to take.
    /// </summary>
    public class PropertyChanging : PropertyChange
    {
        public PropertyChanging(string propertyName, object newValue) : base(propertyName, newValue)
        {
        }
    }
}

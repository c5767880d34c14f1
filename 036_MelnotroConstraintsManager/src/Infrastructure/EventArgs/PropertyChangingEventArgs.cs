namespace Melnotro.ConstraintsManager.Infrastructure.EventArgs
{
    /// <summary>
    /// Raised before a property of a rule changes; a handler may cancel the change.
    /// </summary>
    public class PropertyChangingEventArgs : System.EventArgs
    {
        public PropertyChangingEventArgs(PropertyChanging change)
        {
            Change = change;
        }

        public PropertyChanging Change { get; }
        public bool Cancel { get; set; }
    }
}

namespace Melnotro.Designer.InteractiveProperties.Contracts.Common
{
    /// <summary>
    /// How the panel lays out a view model's properties.
    /// </summary>
    public enum DisplayMode
    {
        Compact,
    }
}

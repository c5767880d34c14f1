namespace Melnotro.Designer.InteractiveProperties.Contracts.DataObjects
{
    /// <summary>
    /// What the panel shows a data object for: Defaults is the preferences' primitive defaults page.
    /// </summary>
    public enum PropertiesPanelDisplayMode
    {
        Defaults,
    }
}

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The panel as a provider sees it when a notification comes.
    /// </summary>
    public interface IInteractivePropertiesPanelView
    {
        bool Visible { get; }
    }
}

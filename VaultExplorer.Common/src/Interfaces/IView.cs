namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// A view the vault explorer shows in one of its panes: the content handed to the pane that hosts it.
    /// </summary>
    public interface IView
    {
        object ViewContent { get; }
    }
}

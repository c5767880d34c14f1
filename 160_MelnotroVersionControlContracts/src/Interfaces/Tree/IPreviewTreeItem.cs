namespace Melnotro.VersionControl.Contracts.Interfaces.Tree
{
    /// <summary>
    /// A tree item that only stands in for children not loaded yet; a node holding one is not
    /// expanded on its own.
    /// </summary>
    public interface IPreviewTreeItem : ITreeItem
    {
    }
}

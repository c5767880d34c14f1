namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The details pane of a folder (the folder view's upper part). Its members grow with the explorer
    /// parts that call them.
    /// </summary>
    public interface IFolderDetailsView
    {
    }
}

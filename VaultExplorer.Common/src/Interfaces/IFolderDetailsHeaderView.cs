namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The header panel above a folder's details. Its members grow with the explorer parts that call them.
    /// </summary>
    public interface IFolderDetailsHeaderView : IView
    {
    }

    /// <summary>
    /// A view that brings the folder details header the explorer shows while it is current.
    /// </summary>
    public interface IFolderDetailsHeaderViewOwner
    {
        IFolderDetailsHeaderView HeaderView { get; }
    }
}

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The header panel above a folder's details. Its members grow with the explorer parts that call them.
    /// </summary>
    public interface IFolderDetailsHeaderView : IView
    {
        /// <summary>The header's buttons.</summary>
        DynamicButtons.IComponentHeader ComponentHeader { get; }

        /// <summary>The header's settings (the view chosen).</summary>
        DynamicButtons.IFolderDetailsSettings Settings { get; }
    }

    /// <summary>
    /// A view that brings the folder details header the explorer shows while it is current.
    /// </summary>
    public interface IFolderDetailsHeaderViewOwner
    {
        IFolderDetailsHeaderView HeaderView { get; }
    }
}

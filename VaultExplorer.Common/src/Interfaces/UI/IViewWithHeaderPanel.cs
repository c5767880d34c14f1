namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// A view that brings its own header panel, shown above the folder details while it is current.
    /// </summary>
    public interface IViewWithHeaderPanel : IView
    {
        IView HeaderView { get; }
    }
}

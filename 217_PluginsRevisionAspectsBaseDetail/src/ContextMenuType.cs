namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle
{
    /// <summary>
    /// The commands of the lifecycle view's context menu (the view, which names them, is not in the tree).
    /// </summary>
    public enum ContextMenuType
    {
    }
}

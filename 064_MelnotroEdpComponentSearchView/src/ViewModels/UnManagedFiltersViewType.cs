/*
 * Workspace connection states that select the unmanaged filters view.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public enum UnmanagedFiltersViewType
    {
        None,
        WorkspaceConnected,
        NoWorkspace,
        IsNotConnectedToWorkspace
    }
}

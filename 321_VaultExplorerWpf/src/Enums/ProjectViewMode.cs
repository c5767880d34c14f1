/*
 * Two display modes for projects: a project view and a classic view.
 */
namespace VaultExplorer.Wpf.Enums
{
    public enum ProjectViewMode
    {
        ProjectView,
        ClassicView
    }
}

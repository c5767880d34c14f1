/*
 * Classifies the home view's current project and connection situation.
 */
namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

public enum HomeViewModelState
{
    Disconnected,
    NonPcbProject,
    RegularProject,
    AnotherWorkspaceProject,
    ConnectedProject,
    WipSharedProject
}

/*
 * Selects between the default view and history view of a connected project.
 */
namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels;

public enum ConnectedProjectViewMode
{
    DefaultMode,
    HistoryMode
}

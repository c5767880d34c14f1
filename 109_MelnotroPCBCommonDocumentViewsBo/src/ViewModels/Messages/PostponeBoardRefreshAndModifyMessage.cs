/*
 * Messenger payload carrying a single boolean State fixed at construction.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

internal class PostponeBoardRefreshAndModifyMessage
{
    public PostponeBoardRefreshAndModifyMessage(bool state) => State = state;

    public bool State { get; }
}

/*
 * Message whose State is sent true before and false after view-model writes to layer models.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

internal class IgnoreUpdateLayersNotificationMessage
{
    public IgnoreUpdateLayersNotificationMessage(bool state) => State = state;

    public bool State { get; }
}

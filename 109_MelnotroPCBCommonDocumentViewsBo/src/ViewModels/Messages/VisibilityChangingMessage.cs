/*
 * Messenger payload pairing a view model with a flag saying whether its visibility change is still
 * in progress; both values are fixed at construction.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

internal class VisibilityChangingMessage
{
    public VisibilityChangingMessage(NotifyPropertyBase viewModel, bool isChangingInProgress)
    {
        ViewModel = viewModel;
        IsChangingInProgress = isChangingInProgress;
    }

    public NotifyPropertyBase ViewModel { get; }

    public bool IsChangingInProgress { get; }
}

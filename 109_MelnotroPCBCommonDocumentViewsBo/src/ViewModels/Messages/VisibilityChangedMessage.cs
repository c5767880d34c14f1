/*
 * Messenger payload carrying the view model whose visibility changed; SystemColorViewModel sends
 * itself after each IsVisible assignment.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

internal class VisibilityChangedMessage
{
    public VisibilityChangedMessage(NotifyPropertyBase viewModel) => ViewModel = viewModel;

    public NotifyPropertyBase ViewModel { get; }
}

/*
 * Changes a layer model's visibility and brackets the change with start and end messages.
 * Listeners first get a visibility-changing flag for the owner and an ignore-layer-updates flag,
 * then the property is set, then both flags are cleared.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Helpers;

public static class LayerChangeNotificationsHelper
{    
    public static void SetVisibility<T>(bool value, LayerViewModelBase<T> owner, IMessenger messenger) where T : LayerModel
    {
        try
        {
            messenger.Send(new VisibilityChangingMessage(owner, true));
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            owner.Model.IsVisible = value;
        }
        finally
        {
            // Runs in finally, so both flags are cleared even if setting IsVisible throws; the end
            // messages go out in the same order as the start messages.
            messenger.Send(new VisibilityChangingMessage(owner, false));
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
        }
    }
}

namespace PCBViewNotificationsInterface;

/// <summary>
/// The board view notification codes as an enum (the host's name for them): each value is the
/// matching Consts.cViewNotification_* code. The client's closing notification has no const; it
/// takes the first number after the last const.
/// </summary>
public enum NativeViewNotificationId
{
    notifyViewAddPrimitive = Consts.cViewNotification_AddPrimitive,
    notifyViewDeletePrimitive = Consts.cViewNotification_DeletePrimitive,
    notifyViewModifyPrimitive = Consts.cViewNotification_ModifyPrimitive,
    notifyViewFullUpdate = Consts.cViewNotification_FullUpdate,
    notifyViewFilterChanging = Consts.cViewNotification_FilterChanging,
    notifyViewUpdateViews = Consts.cViewNotification_UpdateViews,
    notifyViewSelectionBatchClear = Consts.cViewNotification_SelectionBatchClear,
    notifyViewDisplayUnitsChanged = Consts.cViewNotification_DisplayUnitsChanged,
    notifyViewClientHasClosing = 85
}

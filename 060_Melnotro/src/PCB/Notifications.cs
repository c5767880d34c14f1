/*
 * Defines one concrete notification handler per notification interface from the EDP common set and
 * the PCB view notification set, each a subclass of DXP.FilteredNotificationHandler closed over
 * that interface. No subclass adds fields or logic. The constructor only hands the caller's typed
 * callback to the base, so any filtering and dispatch live in the base class. Choosing a subclass
 * fixes the notification type the callback is declared to receive, and the callback must accept
 * exactly that interface.
 */
namespace PCB
{
    /// <summary>
    /// Pairs a callback with interactive-process notifications from the EDP common set rather than
    /// the PCB view set used by most classes here.
    /// </summary>
    public class AdInteractiveProcessNotificationHandler : DXP.FilteredNotificationHandler<EDP.Common.Notifications.IADInteractiveProcessNotification>
    {
        public AdInteractiveProcessNotificationHandler(DXP.NotificationHandlerCallback<EDP.Common.Notifications.IADInteractiveProcessNotification> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Also takes its notification type from the EDP common set, in this case fast cross-select
    /// notifications.
    /// </summary>
    public class FastCrossSelectNotificationHandler : DXP.FilteredNotificationHandler<EDP.Common.Notifications.IFastCrossSelectNotification>
    {
        public FastCrossSelectNotificationHandler(DXP.NotificationHandlerCallback<EDP.Common.Notifications.IFastCrossSelectNotification> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Closed over the general PCB notification interface rather than one of the specific view
    /// notification interfaces that follow.
    /// </summary>
    public class PcbNotificationHandler : DXP.FilteredNotificationHandler<PCBNotifications.IPCBNotification>
    {
        public PcbNotificationHandler(DXP.NotificationHandlerCallback<PCBNotifications.IPCBNotification> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// First of the view handlers; it covers view notifications that carry no parameter, unlike the
    /// typed ones after it.
    /// </summary>
    public class ViewNotificationNoParameterHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_NoParameter>
    {
        public ViewNotificationNoParameterHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_NoParameter> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Callbacks registered here are declared to receive view notifications about a single
    /// primitive.
    /// </summary>
    public class ViewNotificationPrimitiveHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Primitive>
    {
        public ViewNotificationPrimitiveHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Primitive> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for screen-display view notifications.
    /// </summary>
    public class ViewNotificationScreenDisplayHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_ScreenDisplay>
    {
        public ViewNotificationScreenDisplayHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_ScreenDisplay> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications raised when the selection changes; selection-filter changes
    /// have their own handler further down.
    /// </summary>
    public class ViewNotificationSelectionChangedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_SelectionChanged>
    {
        public ViewNotificationSelectionChangedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_SelectionChanged> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications about a change of view state.
    /// </summary>
    public class ViewNotificationViewStateChangedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_ViewStateChanged>
    {
        public ViewNotificationViewStateChangedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_ViewStateChanged> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for display-mode view notifications.
    /// </summary>
    public class ViewNotificationDisplayModeHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_DisplayMode>
    {
        public ViewNotificationDisplayModeHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_DisplayMode> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for colour view notifications.
    /// </summary>
    public class ViewNotificationColorHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Color>
    {
        public ViewNotificationColorHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Color> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// This and the next five handlers cover shape view notifications for line, octagon, circle,
    /// rect, arc and rotated rect, each declared against its own interface.
    /// </summary>
    public class ViewNotificationLineHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Line>
    {
        public ViewNotificationLineHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Line> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationOctagonHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Octagon>
    {
        public ViewNotificationOctagonHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Octagon> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationCircleHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Circle>
    {
        public ViewNotificationCircleHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Circle> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Plain rect and rotated rect use distinct interfaces and therefore distinct handler types.
    /// </summary>
    public class ViewNotificationRectHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Rect>
    {
        public ViewNotificationRectHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Rect> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationArcHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Arc>
    {
        public ViewNotificationArcHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Arc> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationRotatedRectHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_RotatedRect>
    {
        public ViewNotificationRotatedRectHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_RotatedRect> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for layer view notifications.
    /// </summary>
    public class ViewNotificationLayerHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_Layer>
    {
        public ViewNotificationLayerHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_Layer> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications about filter contrast adjustment.
    /// </summary>
    public class ViewNotificationFilterContrastAdjustmentHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_FilterContrastAdjustment>
    {
        public ViewNotificationFilterContrastAdjustmentHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_FilterContrastAdjustment> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications that update the logical cursor position.
    /// </summary>
    public class ViewNotificationUpdateLogicalCursorPositionHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_UpdateLogicalCursorPosition>
    {
        public ViewNotificationUpdateLogicalCursorPositionHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_UpdateLogicalCursorPosition> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications raised when the board is flipped.
    /// </summary>
    public class ViewNotificationBoardFlippedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_BoardFlipped>
    {
        public ViewNotificationBoardFlippedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_BoardFlipped> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Window extent changes and window centre changes (next class) use distinct interfaces, so
    /// each needs its own handler type.
    /// </summary>
    public class ViewNotificationChangeWindowExtentsHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_ChangeWindowExtents>
    {
        public ViewNotificationChangeWindowExtentsHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_ChangeWindowExtents> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationChangeWindowCenterHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_ChangeWindowCenter>
    {
        public ViewNotificationChangeWindowCenterHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_ChangeWindowCenter> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for net-adjusted view notifications.
    /// </summary>
    public class ViewNotificationNetAdjustedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_NetAdjusted>
    {
        public ViewNotificationNetAdjustedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_NetAdjusted> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Typed for view notifications about changes to the selection filter, separate from plain
    /// selection changes.
    /// </summary>
    public class ViewNotificationSelectionFilterChangedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_SelectionFilterChanged>
    {
        public ViewNotificationSelectionFilterChangedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_SelectionFilterChanged> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Pin-pair changes and pin-pair creation (next class) arrive under different interfaces.
    /// </summary>
    public class ViewNotificationPinPairsChangedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_PinPairsChanged>
    {
        public ViewNotificationPinPairsChangedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_PinPairsChanged> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationPinPairsCreatedHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_PinPairsCreated>
    {
        public ViewNotificationPinPairsCreatedHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_PinPairsCreated> handler)
            : base(handler)
        {
        }
    }

    /// <summary>
    /// Union updates and union primitive updates (next class) are likewise split across two
    /// interfaces and two handler types.
    /// </summary>
    public class ViewNotificationUnionUpdateHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_UnionUpdate>
    {
        public ViewNotificationUnionUpdateHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_UnionUpdate> handler)
            : base(handler)
        {
        }
    }

    public class ViewNotificationUnionPrimitiveUpdateHandler : DXP.FilteredNotificationHandler<PCBViewNotificationsInterface.IViewNotification_UnionPrimitiveUpdate>
    {
        public ViewNotificationUnionPrimitiveUpdateHandler(DXP.NotificationHandlerCallback<PCBViewNotificationsInterface.IViewNotification_UnionPrimitiveUpdate> handler)
            : base(handler)
        {
        }
    }
}

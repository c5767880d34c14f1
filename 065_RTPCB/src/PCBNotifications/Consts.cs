/*
 * Defines five integer notification codes, numbered 0 to 4, each naming one kind of view change.
 */
using PCBItf = PCBInterfaces;

namespace PCBNotifications
{
    public class Consts
    {
        public const int cPCBNotification_ViewCameraChanged = 0; // 0
        public const int cPCBNotification_ViewCurrentLayerChanged = 1;
        public const int cPCBNotification_ViewSingleLayerModeChanged = 2;
        public const int cPCBNotification_ShowDifferenceOverlayChanged = 3;
        public const int cPCBNotification_ViewRebuilt = 4;
     }
}

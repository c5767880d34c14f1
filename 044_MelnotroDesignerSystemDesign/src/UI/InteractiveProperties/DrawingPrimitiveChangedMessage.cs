/*
 * Properties message announcing that a drawing primitive changed. It reports itself as a view
 * notification with code 1, type "melnotro.dxp.view" and no data.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Rt_SystemDesign;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    public class DrawingPrimitiveChangedMessage : PropertiesMessageBase, IDrawingPrimitiveChangedMessage
    {
        public DrawingPrimitiveChangedMessage(){}

        public DrawingPrimitiveChangedMessage(object sender) : base(sender)
        {
        }

        public int GetNotificationCode()
        {
            return 1;
        }

        public object GetNotificationData()
        {
            return null;
        }

        public string GetNotificationType()
        {
            return "melnotro.dxp.view";
        }

        /// <summary>
        /// Forwarding here lets PropertiesMessageBase's INotification.GetCode also return 1 for
        /// this message.
        /// </summary>
        int IViewNotification.GetCode()
        {
            return GetNotificationCode();
        }
    }
}

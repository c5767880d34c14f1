/*
 * View notification carrying the selected primitives, with code 0 and type "melnotro.dxp.view".
 * Its data is an array built from the given sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.DesignFlow.UI.RT_Interfaces;
using Rt_SystemDesign;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    public class SelectionChangedMessage : PropertiesMessageBase, ISelectionChangedMessage
    {
        public SelectionChangedMessage(IEnumerable<IDrawingPrimitive> primitives)
        {
            // The sequence is kept by reference, not copied, so later changes to it show up in
            // GetPrimitives.
            drawingPrimitives = primitives;
        }

        /// <summary>
        /// Forwarding here makes PropertiesMessageBase's INotification.GetCode return 0 for this
        /// message.
        /// </summary>
        int IViewNotification.GetCode()
        {
            return GetNotificationCode();
        }
        
        /// <summary>
        ///     Gets the type of notification.
        /// </summary>
        public string GetNotificationType() { return "melnotro.dxp.view"; }
        
        public int GetNotificationCode()
        {
            return 0;
        }
        
        /// <summary>
        ///     Gets the notification data.
        /// </summary>
        public object GetNotificationData()
        {
            return GetPrimitives();
        }

        public IDrawingPrimitive[] GetPrimitives()
        {
            // Enumerates the stored sequence anew on each call and returns a new array each time.
            return drawingPrimitives.ToArray();
        }

        private readonly IEnumerable<IDrawingPrimitive> drawingPrimitives;
    }
}

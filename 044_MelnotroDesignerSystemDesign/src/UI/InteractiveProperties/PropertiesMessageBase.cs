using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    /// <summary>
    /// Shared base for panel messages; Sender is optional and stays null when the parameterless
    /// constructor is used.
    /// </summary>
    public class PropertiesMessageBase : IMessage, INotification
    {
        public PropertiesMessageBase(){}

        public PropertiesMessageBase(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; set; }

        /// <summary>
        /// A message that is also a view notification gives its view code; any other gives 0.
        /// </summary>
        int INotification.GetCode()
        {
            return this is IViewNotification viewNotification ? viewNotification.GetCode() : 0;
        }
    }
}

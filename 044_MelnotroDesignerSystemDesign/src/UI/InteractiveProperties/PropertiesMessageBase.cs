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
    }
}

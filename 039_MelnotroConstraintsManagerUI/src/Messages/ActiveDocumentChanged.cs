/*
 * Defines a message that carries only its sender, which it hands to the MessageBase constructor.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class ActiveDocumentChanged : MessageBase
    {
        public ActiveDocumentChanged(object sender)
            : base(sender)
        { }
    }
}

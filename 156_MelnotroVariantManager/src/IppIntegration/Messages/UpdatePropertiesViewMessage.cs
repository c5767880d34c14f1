/*
 * This internal request makes the integration service refresh the selected entity and announce it
 * as changed.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.IppIntegration.Messages
{
    internal class UpdatePropertiesViewMessage : IMessage
    {
        public UpdatePropertiesViewMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}

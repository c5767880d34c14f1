/*
 * Invalidation message for differential-pair item rows that carries only its sender.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages
{
    internal class InvalidateElectricalDiffPairItemRowsMessage : IMessage
    {
        public InvalidateElectricalDiffPairItemRowsMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}

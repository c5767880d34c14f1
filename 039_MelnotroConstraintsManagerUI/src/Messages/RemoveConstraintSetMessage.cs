/*
 * Message carrying an array of constraints and a non-nullable KeepAsIs flag, all set in the
 * constructor. Unlike the MessageBase messages, it implements IMessage directly with its own
 * Sender.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class RemoveConstraintSetMessage : IMessage
    {
        public RemoveConstraintSetMessage(object sender, IConstraintData[] constraints, bool keepAsIs)
        {
            Sender = sender;
            Constraints = constraints;
            KeepAsIs = keepAsIs;
        }

        public object Sender { get; }

        public IConstraintData[] Constraints { get; }
        public bool KeepAsIs { get; }
    }
}

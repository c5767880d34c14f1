/*
 * Captures a sender and rule data when constructed, and later posts them as a binary scope change
 * message into a message list.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.Infrastructure.Commands.Implementation;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.ConstraintsManager.Messaging
{
    public class BinaryScopeChangeCommand : MessageGeneratingCommand
    {
        private readonly object sender;
        private readonly IRuleData ruleData;

        public BinaryScopeChangeCommand(object sender, IRuleData ruleData)
        {
            this.sender = sender;
            this.ruleData = ruleData;
        }

        /// <summary>
        /// Each call builds a fresh message from the captured values and adds it under the
        /// IBinaryScopeChangeMessage key.
        /// </summary>
        public override void AddMessage(MessageList messageList)
            => messageList.Add<IBinaryScopeChangeMessage>(new BinaryScopeChangeMessage(sender, ruleData));
    }
}

/*
 * Carries one collection add or remove: the container goes to the base as sender, and the message
 * also holds the affected item and which operation happened.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public class AddOrRemoveMessage : ContextMessageBase, IAddOrRemoveMessage
    {
        public AddOrRemoveMessage(ICommandContext context,
            object container,
            object item,
            AddOrRemoveOperation operation) : base(context, container)
        {
            Item = item;
            Operation = operation;
        }

        public object Item { get; }

        public AddOrRemoveOperation Operation { get; }
    }
}

/*
 * Groups the recorded property changes of one object into a single message; the object is passed
 * as sender, and Object simply returns Sender.
 */
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages.Changes;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public class ObjectPropertiesChangeMessage : ContextMessageBase, IObjectPropertiesChangeMessage
    {
        public ObjectPropertiesChangeMessage(ICommandContext context, object obj, ObjectPropertiesChanges changes) : base(context, obj)
        {
            Changes = changes;
        }

        public object Object => Sender;

        public ObjectPropertiesChanges Changes { get; }
    }
}

/*
 * Signals that one named property of an object changed; the object is passed as sender, and no old
 * or new value is carried.
 */
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public class PropertyChangeMessage : ContextMessageBase, IPropertyChangeMessage
    {
        public PropertyChangeMessage(ICommandContext context, object obj, string propertyName) : base(context, obj)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}

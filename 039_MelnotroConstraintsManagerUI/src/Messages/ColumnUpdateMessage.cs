/*
 * Abstract base for the begin and end column-update messages, adding a read-only Scoup value to
 * MessageBase's sender.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public abstract class ColumnUpdateMessage : MessageBase
    {
        protected ColumnUpdateMessage(object sender, ColumnUpdateScoup scoup)
            : base(sender)
        {
            Scoup = scoup;
        }

        public ColumnUpdateScoup Scoup { get; }
    }
}

/*
 * Message whose Changed flag defaults to true, so a sender passes false only to report that
 * nothing changed.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class DocumentDataChangedMessage : MessageBase
    {
        public DocumentDataChangedMessage(object sender, bool changed = true)
            : base(sender)
        {
            Changed = changed;
        }

        public bool Changed { get; }
    }
}

/*
 * Message saying that document data changed; Changed defaults to true and cannot be modified
 * afterwards.
 */
using Infrastructure.Messaging.Interfaces;

namespace SIAnalyzer.Contracts.Messages
{
    public class DocumentDataChangedMessage : MessageBase
    {
        public DocumentDataChangedMessage(object sender, bool changed = true) : base(sender)
        {
            Changed = changed;
        }

        public bool Changed { get; }
    }
}

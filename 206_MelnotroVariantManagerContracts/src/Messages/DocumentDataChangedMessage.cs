/*
 * Message that document data changed, carrying its sender and a Changed flag that defaults to
 * true.
 */
using Melnotro.VariantManager.Contracts.DataModel;

namespace Melnotro.VariantManager.Contracts.Messages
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

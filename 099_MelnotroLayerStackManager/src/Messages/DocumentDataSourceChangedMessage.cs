/*
 * Holds only the sender and a document Guid; its type alone distinguishes it from the other
 * document messages.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class DocumentDataSourceChangedMessage : DocumentMessageBase
    {
        public DocumentDataSourceChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}

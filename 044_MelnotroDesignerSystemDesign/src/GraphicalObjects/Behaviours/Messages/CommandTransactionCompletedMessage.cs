/*
 * Immutable message that reports the end of a command transaction: the sender, the drawing
 * document it targets, and whether it was canceled, all fixed by the constructor.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages
{
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
    using global::Infrastructure.Messaging.Interfaces;

    public class CommandTransactionCompletedMessage : IMessage
    {
        public CommandTransactionCompletedMessage(object sender, DrawingDocument targetDocument, bool canceled)
        {
            this.Sender = sender;
            this.Canceled = canceled;
            this.TargetDocument = targetDocument;
        }

        public object Sender { get; }
    
        public bool Canceled { get; }
    
        public DrawingDocument TargetDocument { get; }
    }
}

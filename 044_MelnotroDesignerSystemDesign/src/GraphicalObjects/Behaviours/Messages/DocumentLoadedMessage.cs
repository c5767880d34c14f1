/*
 * Immutable message carrying a sender and the drawing document that was loaded; both values are
 * set once in the constructor and exposed read-only.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages
{
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
    using global::Infrastructure.Messaging.Interfaces;

    public class DocumentLoadedMessage : IMessage
    {
        public DocumentLoadedMessage(object sender, DrawingDocument drawingDocument)
        {
            this.Sender = sender;
            this.Document = drawingDocument;
        }

        public object Sender { get; }

        public DrawingDocument Document { get; }
    }
}

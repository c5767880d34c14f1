/*
 * Contract for a component initialized with a document context that checks whether a message is
 * registered and processes messages.
 */
using Melnotro.Infrastructure.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators
{
    public interface IGraphicalInvalidator
    {
        void Initialize(DocumentContext context);
        bool IsRegistered(IMessage message);
        void ProcessMessage(IMessage message);
    }
}

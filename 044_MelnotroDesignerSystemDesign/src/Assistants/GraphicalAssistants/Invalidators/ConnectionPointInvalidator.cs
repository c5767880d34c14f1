/*
 * Exports the shared drawing-item invalidation under the contract for ConnectionPointDocumentItem,
 * with no behavior of its own.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[GraphicalInvalidator(typeof(ConnectionPointDocumentItem))]
public class ConnectionPointInvalidator : DrawingItemInvalidator
{
}

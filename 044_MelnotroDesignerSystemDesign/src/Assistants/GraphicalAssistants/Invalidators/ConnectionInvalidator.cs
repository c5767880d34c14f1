/*
 * Exports the shared drawing-item invalidation under the contract for ConnectionDocumentItem, with
 * no behavior of its own.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[GraphicalInvalidator(typeof(ConnectionDocumentItem))]
public class ConnectionInvalidator : DrawingItemInvalidator
{
}

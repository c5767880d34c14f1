/*
 * Exports the shared drawing-item invalidation under the contract for
 * ConnectionGroupDrawingDocumentItem, adding nothing of its own.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[GraphicalInvalidator(typeof(ConnectionGroupDrawingDocumentItem))]
public class ConnectionGroupInvalidator : DrawingItemInvalidator
{
}

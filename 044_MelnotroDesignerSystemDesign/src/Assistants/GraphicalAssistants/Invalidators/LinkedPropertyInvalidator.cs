/*
 * Exports the shared drawing-item invalidation under the contract for LinkedPropertyDocumentItem.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators
{
    [GraphicalInvalidator(typeof(LinkedPropertyDocumentItem))]
    public class LinkedPropertyInvalidator : DrawingItemInvalidator
    {
    }
}

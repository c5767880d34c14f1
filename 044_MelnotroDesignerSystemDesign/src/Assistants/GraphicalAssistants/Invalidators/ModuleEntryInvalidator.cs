/*
 * Exports the shared drawing-item invalidation under the contract for ModuleEntryDocumentItem.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[GraphicalInvalidator(typeof(ModuleEntryDocumentItem))]
public class ModuleEntryInvalidator : DrawingItemInvalidator
{
}

/*
 * Looks up an editor for a set of editing data and returns it as the base IDrawingItemEditor
 * contract.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    public interface IDrawingItemEditorFactory
    {
        IDrawingItemEditor TryGetItemEditor(DrawingDocumentEditingData data);
    }
}

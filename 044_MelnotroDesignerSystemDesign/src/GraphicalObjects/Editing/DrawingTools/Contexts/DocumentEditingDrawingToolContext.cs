/*
 * Holds the drawing document UI and its editing interface for drawing tools. The constructor
 * registers Update as the handler for IDrawingDocumentUI sources, and Update sets both properties.
 * They stay null until Update first runs.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.Commands.CommandManager;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools.Contexts
{
    public class DocumentEditingDrawingToolContext : DrawingToolContextBase
    {
        public DocumentEditingDrawingToolContext()
        {
            RegisterSourceHandler<IDrawingDocumentUI>(Update);
        }

        public IDrawingDocumentEditing DocumentEditing { get; private set; }

        public IDrawingDocumentUI DocumentUI { get; private set; }

        public void Update(IDrawingDocumentUI ui)
        {
            DocumentUI = ui;
            DocumentEditing = ui.Editing;
        }
    }
}

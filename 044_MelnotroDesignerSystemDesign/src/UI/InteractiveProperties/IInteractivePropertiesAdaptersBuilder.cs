using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
    /// <summary>
    /// Gives the properties panel its adapters: one per selected item of a document's view, and one
    /// for the document itself.
    /// </summary>
    public interface IInteractivePropertiesAdaptersBuilder
    {
        /// <summary>
        /// Adapters for the selected items, each marked selected; none without a view.
        /// </summary>
        IList<IDrawingPrimitive> GetAdapters(IDrawingDocumentUI ui, DrawingDocumentItem[] selectedItems);

        /// <summary>
        /// Adapters for the selected items (marked selected) and for the items selected before
        /// (marked not selected), so the panel can show both.
        /// </summary>
        IList<IDrawingPrimitive> GetAdapters(IDrawingDocumentUI ui, DrawingDocumentItem[] selectedItems, DrawingDocumentItem[] oldSelectedItems);

        /// <summary>
        /// A new adapter of the view's document.
        /// </summary>
        IDrawingDocument GetDocumentAdapter(IDrawingDocumentUI ui);
    }
}

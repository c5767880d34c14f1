using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    // A document view that zooms and cross-probes (its content scale and the items it highlights), which no file of
    // the tree held: written from its callers.
    public interface INavigable
    {
        /// <summary>
        /// Raised with the new scale of the view's content.
        /// </summary>
        event Action<INavigable, double> OnContentScaleChanged;

        /// <summary>
        /// Shows the items with the highlight methods.
        /// </summary>
        void CrossProbe(DrawingDocumentItem[] items, HighlightMethod[] highlightMethods);
    }
}

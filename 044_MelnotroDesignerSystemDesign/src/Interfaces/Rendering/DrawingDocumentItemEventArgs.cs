using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    // An item added to or removed from a drawing document, which no file of the tree held: written from its callers.
    public class DrawingDocumentItemEventArgs : EventArgs
    {
        public DrawingDocumentItemEventArgs(DrawingDocumentItem item)
        {
            Item = item;
        }

        public DrawingDocumentItem Item { get; }
    }
}

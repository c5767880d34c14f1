using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document
{
    // A change that concerns a whole drawing document (its notes renumbered), which no file of the tree held: written
    // from its callers.
    public class DrawingDocumentEventArgs : EventArgs
    {
        public DrawingDocumentEventArgs(DrawingDocument document)
        {
            Document = document;
        }

        public DrawingDocument Document { get; }
    }
}

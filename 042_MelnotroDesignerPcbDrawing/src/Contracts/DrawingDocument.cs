// The drawing designer's own drawing document, which no file of the tree held: written from its callers in this part (its
// pages, measurement system and options).
using System.Collections.Generic;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DrawingDocument
    {
        public List<DrawingDocumentPage> Pages { get; } = new List<DrawingDocumentPage>();

        public MeasurementSystem MeasurementSystem { get; set; }

        public DrawingDocumentOptions DocumentOptions { get; } = new DrawingDocumentOptions();
    }
}

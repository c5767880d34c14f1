using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Services
{
    /// <summary>
    /// A new system design's drawing document: an empty logical document, one page, and the
    /// system parameters, options, line styles and item defaults the user's defaults give
    /// (the factory's where the user set none).
    /// </summary>
    [Export(typeof(IDrawingDocumentFactory))]
    internal class DrawingDocumentFactory : IDrawingDocumentFactory
    {
        [Import]
        private IPrimitiveDefaultsService primitiveDefaultsService = null;

        public DrawingDocument CreateEmptyDocument()
        {
            var document = new DrawingDocument(0, new LogicalDocument(0));
            document.Pages.Add(new DrawingDocumentPage(document.GenItemId()) { Document = document });
            primitiveDefaultsService.ApplyUserDefaultsToDocument(document);
            return document;
        }
    }
}

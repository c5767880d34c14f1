/*
 * Exports a document's pages to SVG, either stacked into one file or one page per file, and
 * reports each file written. Every export creates a fresh SVG drawing context of the needed size.
 * It draws the page appearance into it, lets the renderer draw the content on top, and then saves
 * the result with optimization on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;
using Melnotro.Designer.PcbDrawing.Interfaces.UI;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation
{
    internal class SvgExportingService
    {
        private readonly IComponentCompositionService compositionService;

        public SvgExportingService(IComponentCompositionService compositionService)
        {
            this.compositionService = compositionService;
        }

        public void ExportSvg(IDrawingDocumentRenderer renderer, string fileName, PageExportMode pageMode, out PageExportResult[] outputFiles)
        {
            // Only SinglePagePerFile splits the output. Every other mode, including unknown
            // values, writes one file whose result carries no page id.
            switch (pageMode)
            {
                case PageExportMode.SinglePagePerFile:
                    ExportSinglePagePerFile(renderer, fileName, out outputFiles);
                    return;
                case PageExportMode.AllPagesInSingleFile:
                default:
                    ExportAllPages(renderer, fileName);
                    outputFiles = new[] { new PageExportResult(fileName, null) };
                    return;
            }
        }

        private void ExportAllPages(IDrawingDocumentRenderer renderer, string fileName)
        {
            // caluclate size
            var pages = renderer.Document.Pages;
            // Pages are stacked vertically: the sheet is as wide as the widest page and as tall as
            // all pages together. For example, 800×600 and 1000×400 give 1000×1000; with no pages,
            // both sizes are 0.
            double width = pages.Select((DrawingDocumentPage page) => page.SheetProperties.Size.Width).DefaultIfEmpty(0).Max();
            double height = pages.Select((DrawingDocumentPage page) => page.SheetProperties.Size.Height).DefaultIfEmpty(0).Sum();
            Size sheetSize = new Size(width, height);
            SvgDrawingContextWrapper drawingContext = CreateSvgContext(sheetSize);
            // The appearance is drawn before the renderer's content, so the content paints over
            // it.
            PcbDrawingSvgPageAppearance.Draw(drawingContext, renderer.Document, false);
            renderer.RenderToWrapper(drawingContext);

            this.SaveToFile(drawingContext, fileName);
        }

        private void ExportSinglePagePerFile(IDrawingDocumentRenderer renderer, string fileName, out PageExportResult[] outputFiles)
        {
            List<PageExportResult> outputFileList = new List<PageExportResult>();
            foreach (var page in renderer.Document.Pages)
            {
                // Each page gets its own name derived from fileName. Its id is formatted with the
                // invariant culture and reported with the file.
                string filename = ExportNaming.GetPageFileName(fileName, page);
                SvgDrawingContextWrapper drawingContext = CreateSvgContext(page.SheetProperties.Size);
                PcbDrawingSvgPageAppearance.Draw(drawingContext, page, false);
                renderer.RenderToWrapper(drawingContext, page);
                this.SaveToFile(drawingContext, filename);
                PageExportResult pageExportResult = new PageExportResult(filename, page.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));

                outputFileList.Add(pageExportResult);
            }

            outputFiles = outputFileList.ToArray();
        }

        private SvgDrawingContextWrapper CreateSvgContext(Size size)
        {
            return new SvgDrawingContextWrapper(this.compositionService, size);
        }

        private void SaveToFile(SvgDrawingContextWrapper drawingContext, string filename, bool optimizeSvg = true)
        {
            // Serializes the context's SVG and writes it to the given path, optimized unless the
            // caller passes false.
            drawingContext.GetSvg(optimizeSvg).SaveToFile(filename);
        }
    }
}

using Melnotro.Designer.PcbDrawing.Contracts;
using DXP;
using PageExportMode = Melnotro.Designer.PcbDrawing.Interfaces.UI.PageExportMode;
using PageExportResult = Melnotro.Designer.PcbDrawing.Interfaces.UI.PageExportResult;
namespace Melnotro.Designer.PcbDrawing.Importers
{
    /// <summary>
    /// Entry point of the importer.
    /// </summary>
    /// <examples>
    /// <para>
    /// You can import a DXF file as follows:
    /// </para>
    /// <para>
    /// <code>
    /// DrawingDocument drawing = CreateDocument();
    /// ImportersEntry importer = new ImportersEntry(PCB_ProjectManager.Instance.DraftsmanComponentCompositionService);
    /// importer.ImportFromDxf(@"c:\temp\drawing.dxf", drawing);
    /// </code>
    /// </para>
    /// </examples>
    public class ImportersEntry
    {
        private readonly IComponentCompositionService componentCompositionService;

        /// <summary>
        /// Caches the internal option on first use so every call on this instance picks the same
        /// DXF library; null means not read yet.
        /// </summary>
        private bool? useTeighaNet;

        /// <summary>
        /// Initializes a new instance of the Melnotro.Designer.PcbDrawing.Importers.ImportersEntry class.
        /// </summary>
        /// <param name="componentCompositionService">
        /// The <see cref="IComponentCompositionService"/> that should be used for this instance to import required
        /// dependencies.
        /// </param>
        public ImportersEntry(IComponentCompositionService componentCompositionService)
        {
            this.componentCompositionService = componentCompositionService;
            // Imports are satisfied before the option is read, so any import this class declares
            // is already in place when the constructor and later methods run.
            componentCompositionService.SatisfyImportsOnce(this);

            if (GetUseTeighaNet())
            {
#pragma warning disable CA1416
                // Activation runs once per instance and only when the option selects the Teigha
                // .NET path; the other branch never activates this library.
                Teigha.Runtime.Services.odActivate("YOUR_ODA_USER_INFO", "YOUR_ODA_USER_SIGNATURE");
#pragma warning restore CA1416
            }
        }

        /// <summary>
        /// Imports a drawing from a DXF file.
        /// </summary>
        /// <param name="fileName">The filename of the DXF file.</param>
        /// <param name="document">The target <see cref="DrawingDocument"/>.</param>
        /// <example>
        /// <code>
        /// // create a new empty drawing
        /// DrawingDocument drawingDoc = new DrawingDocument();
        /// ImportersEntry importer = new ImportersEntry(PCB_ProjectManager
        ///     .Instance.DraftsmanComponentCompositionService);
        /// // import an existing drawing from a DXF file
        /// importer.ImportFromDxf(@"c:\temp\drawing.dxf", drawingDoc);
        /// </code>
        /// </example>
        public void ImportFromDxf(string fileName, DrawingDocument document, bool silent = false)
        {
            // Both branches run the same steps; only the importer type differs, chosen by the
            // cached option.
            if (GetUseTeighaNet())
            {
                using (DxfImportingService dxfImporter = new DxfImportingService())
                {
                    // The importer gets its dependencies from the same composition service before
                    // importing, so it must be composed before ImportFromFile is called.
                    componentCompositionService.SatisfyImportsOnce(dxfImporter);
                    dxfImporter.ImportFromFile(fileName, document, silent);
                }
            }
            else
            {
                using (Contracts.Teigha4.DxfImportingService dxfImporter = new Contracts.Teigha4.DxfImportingService())
                {
                    componentCompositionService.SatisfyImportsOnce(dxfImporter);
                    dxfImporter.ImportFromFile(fileName, document, silent);
                }
            }
        }

        /// <summary>
        /// Exports a drawing to a DXF file.
        /// </summary>
        /// <param name="filename">The filename of the DXF file.</param>
        /// <param name="renderer">The <see cref="IDrawingDocumentRenderer"/> of the drawing to export.</param>
        public void ExportToDxf(string filename, IDrawingDocumentRenderer renderer)
        {
            if (GetUseTeighaNet())
            {
                using (DxfExportingService service = new DxfExportingService())
                {
                    // The export context is built with the document's measurement system, which
                    // sets the unit scale applied to every coordinate written.
                    var context = service.GetExportContext(
                        componentCompositionService, renderer.Document.MeasurementSystem);
                    renderer.RenderToWrapper(context);
                    // Commit must follow rendering and come before SaveToFile, otherwise the
                    // rendered entities are not part of the saved database.
                    context.Commit();
                    service.SaveToFile(filename);
                }
            }
            else
            {
                using (var service = new Contracts.Teigha4.DxfExportingService())
                {
                    var context = service.GetExportContext(
                        componentCompositionService, renderer.Document.MeasurementSystem);
                    renderer.RenderToWrapper(context);
                    context.Commit();
                    service.SaveToFile(filename);
                }
            }
        }

        /// <summary>
        /// Exports a drawing to a SVG file.
        /// </summary>
        /// <param name="filename">The filename of the SVG file.</param>
        /// <param name="renderer">The <see cref="IDrawingDocumentRenderer"/> of the drawing to export.</param>
        /// <param name="pageMode">The export mode for pages to use.</param>
        /// <param name="outputFiles">Returns all written file names.</param>
        /// <remarks>
        /// Depending on page mode multiple files may be written.
        /// </remarks>
        public void ExportToSvg(string filename, IDrawingDocumentRenderer renderer,
            PageExportMode pageMode, out PageExportResult[] outputFiles)
        {
            // SVG and bitmap export do not depend on the DXF library option.
            var service = new Implementation.SvgExportingService(componentCompositionService);
            service.ExportSvg(renderer, filename, pageMode, out outputFiles);
        }

        /// <summary>
        /// Exports a drawing to a bitmap file.
        /// </summary>
        /// <param name="filename">The filename of the bitmap file.</param>
        /// <param name="renderer">The <see cref="IDrawingDocumentRenderer"/> of the drawing to export.</param>
        /// <param name="pageMode">The export mode for pages to use.</param>
        /// <param name="maxSize">The maximum size of the pixel output.</param>
        /// <param name="transparentBackground">
        /// <c>true</c> to leave the background transparent, <c>false</c> to draw a white background.
        /// </param>
        /// <param name="outputFiles">Returns all written file names.</param>
        /// <remarks>
        /// Depending on page mode multiple files may be written. In a single file mode all pages are written
        /// below each other into one image file.
        /// </remarks>
        public void ExportToBitmap(string filename, IDrawingDocumentRenderer renderer,
            PageExportMode pageMode, System.Drawing.Size maxSize, bool transparentBackground,
            out string[] outputFiles)
        {
            var service = new Implementation.BitmapExportingService(componentCompositionService);
            service.ExportBitmap(renderer, filename, pageMode, maxSize, transparentBackground, out outputFiles);
        }

        /// <summary>
        /// Reads the internal option once; when there are no internal options or the option does
        /// not exist, the older library path is used.
        /// </summary>
        private bool GetUseTeighaNet()
        {
            if (!useTeighaNet.HasValue)
            {
                if (GlobalVars.Client.Internal_GetInternalOptions() is IInternalOptions internalOptions &&
                    internalOptions.OptionExists("Draftsman.TeighaNet"))
                {
                    useTeighaNet = internalOptions.ReadBoolean("Draftsman.TeighaNet");
                }
                else
                {
                    useTeighaNet = false;
                }
            }

            return useTeighaNet.Value;
        }
    }
}

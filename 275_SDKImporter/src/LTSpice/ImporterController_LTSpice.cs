/*
 * The controller registers its two file kinds, decides which files it accepts, and routes loading
 * and importing to the one ProjectManager it owns. LoadDocuments builds the project in memory. It
 * loads each new schematic at once and collects every symbol path, whether named or found beside a
 * schematic. It then loads those paths into a single library document, reusing one the project
 * already holds. ImportLoaded writes what earlier LoadDocuments calls gathered, and ClearLoaded
 * discards it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SDKImporter.LTSpice.SCH;

namespace SDKImporter.LTSpice
{
    /// <summary>
    /// The LTSpice importer: schematics (.asc) and their symbols (.asy) into one project of
    /// schematic documents with one schematic library (LTSpiceLibrary.SchLib). A schematic's symbols
    /// are the .asy files beside it. The wizard form of this importer is in no file of the tree, so
    /// it shows no dialog; its import runs through ImportFile.
    /// </summary>
    public class ImporterController_LTSpice : ImporterController
    {
        public const string SourceFileExtSchematics = "asc";
        public const string SourceFileExtSymbol = "asy";
        /// <summary>
        /// The kind ids returned by GetDocKindForDocument_Impl.
        /// </summary>
        public const string DocKindSchematics = "LTSPICE_ASC";
        public const string DocKindSymbol = "LTSPICE_ASY";

        /// <summary>
        /// Holds the one project that every load adds to until ClearLoaded.
        /// </summary>
        private readonly ProjectManager projectManager;

        public ImporterController_LTSpice(ImporterOptions importerOptions)
        {
            // The filter text reads 'LTspice asc Files (*.asc)', and likewise for asy.
            DocKinds.Add(new DocKindData(DocKindSchematics, string.Format("LTspice {0} Files (*.{0})", SourceFileExtSchematics), SourceFileExtSchematics));
            DocKinds.Add(new DocKindData(DocKindSymbol, string.Format("LTspice {0} Files (*.{0})", SourceFileExtSymbol), SourceFileExtSymbol));
            projectManager = new ProjectManager(importerOptions);
        }

        protected override DevExpress.XtraEditors.XtraForm CreateDialog(bool showIntro) => null;

        /// <summary>
        /// Each schematic becomes a document of the project; the symbols (those named and those
        /// beside a schematic) are read into the project's one library document. The schematics load
        /// first, then the library.
        /// </summary>
        public override void LoadDocuments(List<string> fileNames, IHandler_Status fullLoadStatus, IHandler_Status loadStatus, IHandler_Status buildStatus)
        {
            Handler_StatusHelper.Set_StatusText1Safe(fullLoadStatus, "Full loading progress :");
            Handler_StatusHelper.PercentBeginSafe(fullLoadStatus, fileNames.Count);
            var project = projectManager.Project;
            var symbols = new List<string>();
            // Names become full paths first, so the duplicate checks below compare paths in the
            // same form.
            foreach (var fileName in fileNames.Select(Path.GetFullPath))
            {
                // The project takes the name of the first file passed to it, of either kind.
                if (project.Name == null)
                    project.Name = Path.GetFileNameWithoutExtension(fileName);
                if (HasExtension(fileName, SourceFileExtSchematics))
                {
                    // A schematic already in the project, compared ignoring case, is skipped along
                    // with the symbols in its folder.
                    if (project.Documents.Any(document => StrUtils.SameText(document.SrcFileName, fileName)))
                        continue;
                    var document = new SCHDocument(project, fileName, projectManager.Options.ReportOption);
                    project.AddDocument(document);
                    Load(new SchematicDocumentLoader(document), document, buildStatus);
                    // Every .asy in the schematic's folder is taken, whether used or not;
                    // subfolders are not searched.
                    symbols.AddRange(Directory.GetFiles(Path.GetDirectoryName(fileName), "*." + SourceFileExtSymbol));
                }
                else if (HasExtension(fileName, SourceFileExtSymbol))
                {
                    symbols.Add(fileName);
                }
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            // An existing library is reused, so repeated loads add to one library document.
            var library = project.Documents.OfType<SCHLibraryDocument>().FirstOrDefault();
            // Duplicate paths, compared ignoring case, are dropped. The first path creates the
            // library from itself, and later ones join SourceFiles unless already listed.
            foreach (var symbol in symbols.Distinct(System.StringComparer.OrdinalIgnoreCase))
            {
                if (library == null)
                {
                    library = new SCHLibraryDocument(project, symbol, projectManager.Options.ReportOption);
                    project.AddDocument(library);
                }
                else if (!library.SourceFiles.Contains(symbol, System.StringComparer.OrdinalIgnoreCase))
                    library.SourceFiles.Add(symbol);
            }
            if (library != null)
            {
                // LoadData is cleared so the loader fills it afresh each time LoadDocuments runs.
                library.LoadData.Clear();
                Load(new SchematicLibraryLoader(library), library, buildStatus);
            }
            Handler_StatusHelper.PercentEndSafe(fullLoadStatus);
        }

        private static void Load(DocumentLoader loader, AbstractDocument document, IHandler_Status buildStatus)
        {
            Handler_StatusHelper.Set_StatusText1Safe(buildStatus, $"Analysis {document.SrcFileName} ...");
            // The loader writes into the document's own LoadData.
            loader.Load(document.LoadData);
            Handler_StatusHelper.Set_StatusText1Safe(buildStatus, $"Analyzed {document.SrcFileName}");
        }

        public override void ImportLoaded(string outputDir, IHandler_Status fullImportStatus, IHandler_Status importStatus)
        {
            projectManager.ImportProjects(outputDir, fullImportStatus, importStatus);
        }

        public override void ClearLoaded()
        {
            projectManager.Clear();
        }

        protected override string Get_Name_Impl() => "LTspice";

        protected override string Get_Description_Impl() => "LTspice Design Files";

        protected override string GetDocKindForDocument_Impl(string argFilePath)
        {
            // A missing or unsupported file gives an empty kind; any other file that is not .asc
            // is a symbol.
            if (!CanImportFile(argFilePath))
                return string.Empty;
            return HasExtension(argFilePath, SourceFileExtSchematics) ? DocKindSchematics : DocKindSymbol;
        }

        protected override bool CanImportFile_Impl(string argFilePath)
        {
            // The file must exist as well as carry one of the two extensions.
            return File.Exists(argFilePath) &&
                   (HasExtension(argFilePath, SourceFileExtSchematics) || HasExtension(argFilePath, SourceFileExtSymbol));
        }

        private static bool HasExtension(string fileName, string extension)
        {
            // Extensions are compared ignoring case, so 'X.ASC' matches.
            return StrUtils.SameText(Path.GetExtension(fileName), "." + extension);
        }
    }
}

/*
 * Collects source documents and imports them into a new project file in the output directory. The
 * first added document's folder becomes the default output directory. Import creates and opens the
 * project file, then runs one library importer on the first importable library document. Each
 * remaining importable document then goes through a schematic importer that shares that library
 * importer. A log is written for each imported document and added to the project, and the project
 * is saved. Analytics record duration and success; on any exception they record cancel and
 * failure, and the exception is rethrown.
 */
using EDP;
using DXP;
using SDKImporter.LTSpice.SCH;

namespace SDKImporter.LTSpice;

class Project
{
    #region Properties
    public string Name { get; set; }
    /// <summary>
    /// The extension comes from the global document-kind table, so a Name of "Amp" gives "Amp."
    /// followed by that extension.
    /// </summary>
    private readonly string defaultExtension = GlobalVars.DocumentKindExtension("PCBPROJECT");
    public string NameWithExtension => $"{Name}.{defaultExtension}";
    public string OutputDir { get; set; }
    /// <summary>
    /// OutputDir must be set before this is read, because Path.Combine throws on a null path.
    /// </summary>
    public string ProjectFileName => Path.Combine(OutputDir, NameWithExtension);
    public RT_Workspace.IProject WSMProject { get; private set; }
    #endregion

    private ProjectManager owner;

    private List<AbstractDocument> documents = new ();
    public List<AbstractDocument> Documents => documents;

    #region Ctors and Dtors...
    public Project(ProjectManager owner)
    {
        this.owner = owner;
        OutputDir = null;
    }
    #endregion

    public void AddDocument(AbstractDocument document)
    {
        Documents.Add(document);
        // Only the first added document sets the directory; later documents keep it.
        // ProjectManager replaces it before import.
        if (OutputDir == null)
        {
            OutputDir = Path.GetDirectoryName(document.SrcFileName);
        }
    }

    public AbstractDocument FindDocument(string destinationFileName, Type docType)
    {
        // The runtime type must match exactly, so an instance of a subclass of docType is not
        // returned.
        return Documents.FirstOrDefault(document => StrUtils.SameText(document.DstFileName, destinationFileName) &&
            document.GetType() == docType);
    }

    public DocumentImporter CreateDocumentImporter(AbstractDocument document,
        SchematicsLibraryImporter libraryImporter)
    {

        // Schematic documents are the only kind this method handles; any other type throws.
        if (document is SCHDocument schDoc)
        {
            return new SchematicsImporter(this, schDoc, owner.Options, libraryImporter);
        }
        else
        {
            throw new LTSpiceException("Unknown Document Type: " + document.GetType());
        }
    }

    public DocumentImporter CreateLibraryImporter(AbstractDocument document)
    {
        if (document is SCHLibraryDocument schLibDoc)
        {
            return new SchematicsLibraryImporter(this, schLibDoc, owner.Options);
        }
        else
        {
            throw new LTSpiceException("Unknown Document Type: " + document.GetType());
        }
    }

    public void Import(RT_Importer.IHandler_Status fullImportStatus, RT_Importer.IHandler_Status importStatus)
    {
        Handler_StatusHelper.Set_StatusText1Safe(fullImportStatus, "Full importing progress:");
        Handler_StatusHelper.PercentBeginSafe(fullImportStatus, Documents.Count);

        DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart("Importers", "LTSpice.SCH.ImportDuration");
        try
        {
            // An empty project returns before any project file or directory is created.
            if (Documents.Count == 0)
                return;

            if (!Directory.Exists(OutputDir))
            {
                Directory.CreateDirectory(OutputDir);
            }

            // The project file is created on disk before the workspace is asked to open it.
            ImporterUtils.CreateDocumentFile(ProjectFileName);
            WSMProject = GlobalVars.Workspace.DM_OpenProject(ProjectFileName, true);

            if (WSMProject == null)
            {
                throw new LTSpiceException($"Cannot open project: '{ProjectFileName}.'");
            }

            DocumentImporter libImporter = null;

            // Import library first
            foreach (var document in Documents.Where(doc => doc.CanImport()))
            {
                if (document is SCHLibraryDocument schLibDoc)
                {
                    libImporter = CreateLibraryImporter(schLibDoc);
                    libImporter.Run(importStatus);
                    CreateLog(schLibDoc, libImporter.GetDestFileName(null));
                    Handler_StatusHelper.PercentIncSafe(fullImportStatus, 1);
                    break;
                }
            }

            // Without a library importer no schematic is imported, since each schematic importer
            // needs one.
            if (libImporter == null)
            {
                throw new LTSpiceException($"Cannot create library importer for project: '{ProjectFileName}.'");
            }

            foreach (var document in Documents.Where(doc => doc.CanImport()))
            {
                if (document is not SCHLibraryDocument)
                {
                    // The cast cannot give null here, because CreateLibraryImporter only builds
                    // SchematicsLibraryImporter instances.
                    ImportDocument(document, libImporter as SchematicsLibraryImporter, importStatus);
                    Handler_StatusHelper.PercentIncSafe(fullImportStatus, 1);
                }
            }

            // The library importer is closed only after every schematic importer that shares it
            // has run.
            libImporter.Close();
            ImporterUtils.SaveProject(WSMProject, true, true);

          Handler_StatusHelper.PercentEndSafe(fullImportStatus);

          DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStop("Importers", "LTSpice.SCH.ImportDuration");
          DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "LTSpice.SCH.Success", true);
       }
       catch
       {
          DXP.GlobalVars.AnalyticsMonitor.TrackFeatureCancel("Importers", "LTSpice.SCH.ImportDuration");
          DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "LTSpice.SCH.Success", false);
          // A bare throw keeps the original exception and its stack trace after the failure has
          // been recorded.
          throw;
       }
    }

    private void ImportDocument(AbstractDocument document, SchematicsLibraryImporter libraryImporter, RT_Importer.IHandler_Status importStatus)
    {
        DocumentImporter importer = CreateDocumentImporter(document, libraryImporter);
        importer.Run(importStatus);

        CreateLog(document, importer.GetDestFileName(null));
    }


    /// <summary>
    /// Writes the log as "&lt;dstFileName&gt;.LOG" in OutputDir, for example "Sheet1.LOG". It then
    /// clears the report so its entries are not written again. It needs WSMProject, so it can only
    /// run after the project is opened in Import.
    /// </summary>
    private void CreateLog(AbstractDocument document, string dstFileName)
    {
        string logFileName = Path.Combine(OutputDir, dstFileName + ".LOG");
        document.LogReport.WriteToFile(logFileName);
        document.LogReport.Clear();

        WSMProject.DM_AddSourceDocument(logFileName);
    }
}

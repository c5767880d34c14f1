/*
 * Holds the documents loaded for one import, picks an importer for each by its runtime type, and
 * writes the results into a new project in a fresh output folder. ProjectManager owns a lazily
 * created Project and the cached list of target layers. ImportProjects builds the board layer map
 * while it is incomplete, picks an unused 'Imported ...' folder and calls Project.Import. Import
 * creates and opens the project file, runs the importer of each importable document, writes that
 * document's log beside its output and adds it to the project, then saves the project.
 */
using DXP;
using EDP;
using PCB;
using KiCadLib;
using KiCadLib.PCB;
using KiCadLib.SCH;
using SDKImporter.KiCad.SCH;
using Utils = DXP.Utils;

namespace SDKImporter.KiCad
{
    class Project
    {
        ProjectManager owner;

        #region Properties
        public string Name { get; set; }
        public string NameWithExtension => $"{Name}.{defaultExtension}";
        readonly string defaultExtension = GlobalVars.DocumentKindExtension("PCBPROJECT");

        public string OutputDir { get; set; }
        public string ProjectFileName => Path.Combine(OutputDir, NameWithExtension);
        #endregion

        #region Documents
        public List<Document> Documents => documents;
        List<Document> documents = new List<Document>();

        public void AddDocument(Document document)
        {
            Documents.Add(document);
            // The first added document sets the output folder to its own source folder unless one
            // is already set; later documents leave it unchanged.
            if (OutputDir == null)
            {
                OutputDir = Path.GetDirectoryName(document.SrcFileName);
            }
        }

        public Document FindDocument(string destinationFileName, Type docType)
        {
            // Matches the destination name through StrUtils.SameText and requires the exact
            // runtime type, so an object of a derived type does not match docType.
            return Documents
                .FirstOrDefault(document =>
                    StrUtils.SameText(document.DstFileName, destinationFileName) &&
                    document.GetType() == docType);
        }

        public Document FindDocumentByPath(string filePath)
        {
            return Documents
                .FirstOrDefault(document =>
                    StrUtils.SameText(document.SrcFileName, filePath));
        }

        public DocumentImporter CreateDocumentImporter(Document document)
        {
            // Dispatch by runtime type. Schematic documents and schematic library documents both
            // go to SchematicsImporter, and any other type throws KiCadException.
            if (document is SchDocument schDocument)
            {
                return new SchematicsImporter(this, schDocument, owner.Options);
            }

            if (document is SchLibDocument schLibDocument)
            {
                return new SchematicsImporter(this, schLibDocument, owner.Options);
            }

            if (document is ProDocument proDocument)
            {
                return new ProFileImporter(this, proDocument, owner.Options);
            }

            if (document is PCBBoard pcbBoard)
            {
                return new PCB.BoardImporter(this, pcbBoard, owner.Options);
            }

            if (document is PCBLibraryDocument pcbLibrary)
            {
                return new PCB.PCBLibraryImporter(this, pcbLibrary, owner.Options);
            }

            throw new KiCadException("Unknown Document Type: " + document.GetType()?.ToString());
        }

        #endregion

        #region Board Layer Map

        public PCB.LayerMappingDataSource BoardLayerMap => boardLayerMap;
        PCB.LayerMappingDataSource boardLayerMap = new PCB.LayerMappingDataSource();

        /// <summary>
        /// Set by BuildBoardLayerMap from the result of matching KiCad layers to the available
        /// layers; ImportProjects rebuilds the maps while it is false.
        /// </summary>
        public bool AllBoardLayersMapped { get; protected set; }

        public PCB.LayerMappingDataSource BoardLayerMapOriginal => boardLayerMapOriginal;
        PCB.LayerMappingDataSource boardLayerMapOriginal = new PCB.LayerMappingDataSource();

        #endregion
        public Project(ProjectManager owner)
        {
            this.owner = owner;
            OutputDir = null;
        }

        public IProject WSMProject { get; private set; }

        public void Import(IHandler_Status fullImportStatus, IHandler_Status importStatus)
        {
            fullImportStatus.Set_StatusText1Safe("Full importing progress:");
            // The overall bar gets one step per document in the list, and each imported document
            // advances it by one.
            fullImportStatus.PercentBeginSafe(Documents.Count);
            try
            {
                // With no documents nothing is created, but the finally block still ends the
                // overall bar.
                if (Documents.Count == 0)
                {
                    return;
                }
                
                if (!Directory.Exists(OutputDir))
                    Directory.CreateDirectory(OutputDir);

                ImporterUtils.CreateDocumentFile(ProjectFileName);
                WSMProject = GlobalVars.Workspace.DM_OpenProject(ProjectFileName, true);
				// A null project stops the import before any document is processed.
				if (WSMProject == null)
                {
                    throw new KiCadException(
                                $"Cannot open project: '{ProjectFileName}.'");
                }

                IEnumerable<Document> docsToImport = Documents.Where(doc => doc.CanImport());

                foreach (Document document in docsToImport)
                {
                    ImportDocument(document, importStatus);
                    fullImportStatus.PercentIncSafe(1);
                }

                // Saved only after the loop, so it includes every log file that CreateLog added.
                ImporterUtils.SaveProject(WSMProject, true, true);
            }
            catch (UnauthorizedAccessException)
            {
                // A missing write permission is shown to the user and not rethrown; any other
                // exception propagates after the finally block.
                Utils.ShowError("You do not have write permissions to folder: '" + OutputDir + "'", "");
            }
            finally
            {
                fullImportStatus.PercentEndSafe();
            }
        }

        private void ImportDocument(Document document, IHandler_Status importStatus)
        {
            DocumentImporter importer = CreateDocumentImporter(document);
            importer.Run(importStatus);

            CreateLog(document, importer.GetDestFileName());
        }

        void CreateLog(Document document, string dstFileName)
        {
            // dstFileName already includes OutputDir. When that path is rooted, Path.Combine
            // returns it unchanged, so the log lands beside the output document as '<output
            // file>.LOG'.
            string logFileName = Path.Combine(OutputDir, dstFileName + ".LOG");
            document.LogReport.WriteToFile(logFileName);
            // Clearing after writing limits each log file to the messages gathered since the
            // previous write.
            document.LogReport.Clear();
            WSMProject.DM_AddSourceDocument(logFileName);
        }

        public void BuildBoardLayerMap(IPCB_LayerSet availableLayers)
        {
            // Order matters: the map is refilled from the project's KiCad layers, matched against
            // the available target layers, and only then given the mapping stored in the options.
            BoardLayerMap.Clear();
            BoardLayerMap.GetBoardKiCadLayersFromProject(this);

            AllBoardLayersMapped = BoardLayerMap.AdjustBoardMelnotroLayers(this, availableLayers);
            PCB.LayerUtilites.ConvertOptionsToLayerMappingDataSource(owner.Options.BoardLayerMap, BoardLayerMap);

            // Appends the entries of the finished map to BoardLayerMapOriginal, kept alongside the
            // working BoardLayerMap.
            BoardLayerMapOriginal.AddRange(BoardLayerMap);
        }
    }
    
    class ProjectManager
    {
        Project project = null;
        public Project Project
        {
            get
            {
                // Created on first access; Clear drops it, so the next access starts a new, empty
                // project.
                if (project == null)
                {
                    project = new Project(this);
                }

                return project;
            }
        }
        
        public ImporterOptions Options { get; private set; }
        public ProjectManager(ImporterOptions options)
        {
            Options = options;
        }

        public void Clear()
        {
            this.project = null;
        }

        SDKImporter.PCB.MelnotroLayerList availableMelnotroLayers;
        public SDKImporter.PCB.MelnotroLayerList AvailableMelnotroLayers
        {
            get
            {
                // Filled once from LayerUtils on first access and reused afterwards.
                if (availableMelnotroLayers == null)
                {
                    availableMelnotroLayers = new SDKImporter.PCB.MelnotroLayerList();
                    SDKImporter.PCB.LayerUtils.GetAvailableMelnotroLayers(availableMelnotroLayers);
                }

                return availableMelnotroLayers;
            }
        }

        #region Send to Melnotro
        
        string GetNextAvailableProjectOutputDir(string outputDir, string projectName)
        {
            // Example: 'Board.<ext>' in '/out' gives '/out/Imported Board'. If that folder exists,
            // '/out/Imported (1) Board' is tried, then '(2)', and so on until a free name is
            // found.
            projectName = Path.GetFileNameWithoutExtension(projectName);
            string newDirName = Path.Combine(outputDir, $"Imported {projectName}");

            //A directory with the same name exists - use the format "Imported (1) <ProjectName>"
            int extension = 0;
            while (Directory.Exists(newDirName))
            {
                extension++;
                newDirName = Path.Combine(outputDir, $"Imported ({extension}) {projectName}");
            }
            return newDirName;
        }

        public void ImportProjects(string outputDir, IHandler_Status fullImportStatus, IHandler_Status importStatus)
        {
            if (string.IsNullOrWhiteSpace(outputDir))
            {
                throw new KiCadException($"Output Directory not specified.");
            }

            // Reads the project field directly, so Project must have been accessed before this
            // call. The layer map is rebuilt only while not every board layer is mapped.
            if (!project.AllBoardLayersMapped)
            {
                BuildLayerMaps();
            }

            project.OutputDir = GetNextAvailableProjectOutputDir(outputDir, project.NameWithExtension);
            project.Import(fullImportStatus, importStatus);
        }

        public void BuildLayerMaps()
        {
            // Starts from an empty layer set and includes the LayerV7 layer of each available
            // target layer record.
            IPCB_LayerSet availableLayers = IPCB_LayerSetUtilsHelper.EmptySet(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
            foreach (SDKImporter.PCB.MelnotroLayerRecord layer in AvailableMelnotroLayers)
            {
                availableLayers.Include(layer.LayerV7);
            }
        
            project.BuildBoardLayerMap(availableLayers);
        }
        #endregion
    }
}

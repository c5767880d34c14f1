/*
 * Locates the simulation model text for a named model and exposes the whole file text, the
 * top-level model text, the path that was read and where the model was found. Each constructor
 * stores its inputs and then calls LoadModel, which clears the outputs and runs FindModel.
 * FindModel is a chain of searches joined by ||, so the first one that succeeds wins and the rest
 * never run. Every search writes the four output properties only once it has text that yields
 * non-empty top-level model text, so a failing search leaves them empty for the next one.
 */
using SimModel.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimModel.DataModels.ImplementationsData
{
    public class ModelFile
    {
        /// <summary>
        /// Compared, ignoring case, against the start of the found model text in LoadModel to
        /// choose FileType.
        /// </summary>
        private const string KeySubckt = ".SUBCKT";
        /// <summary>
        /// Written as the first line of ModelFileText when the text comes from the model cache,
        /// because the cache returns only the model itself and no file.
        /// </summary>
        private const string CachedModelHeader = "*Cached model";
        /// <summary>
        /// Supplies the project and installed library path lists walked by search steps 4, 5, 8 and
        /// 9; it is built before either constructor body runs.
        /// </summary>
        private readonly LibrariesCollector librariesCollector = new LibrariesCollector(true);

        /// <summary>
        /// Stores every lookup input before calling LoadModel, which reads them; LoadModel must
        /// stay last, otherwise the searches would see empty strings and default flags.
        /// </summary>
        public ModelFile(bool useComponentLibrary, RT_Library.TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string designItemID, string modelName, string modelLocation, string cachedLocation, bool useIntAndDbLibrary, bool ignoreNotLoadedLibraries)
        {
            ModelName = modelName;
            ModelLocation = modelLocation;
            CachedModelLocation = cachedLocation;
            UseComponentLibrary = useComponentLibrary;
            UseIntAndDBLibrary = useIntAndDbLibrary;
            IgnoreNotLoadedLibraries = ignoreNotLoadedLibraries;
            LibIdentifierKind = libIdentifierKind;
            LibraryIdentifier = libraryIdentifier;
            DesignItemId = designItemID;
            LoadModel();
        }
        /// <summary>
        /// Only the name and a path are set, so UseComponentLibrary stays false and the component
        /// library search is skipped, and CachedModelLocation stays empty unless
        /// FindLegacyCachedModel fills it from the path.
        /// </summary>
        public ModelFile(string modelName, string fullFileName) // for cached models
        {
            ModelName = modelName;
            ModelLocation = fullFileName;
            LoadModel();
        }
        public ModelFileType FileType { get; private set; }

        /// <summary>
        /// Search outputs, all empty when no search succeeded: ModelFileText is the whole file (or
        /// the cache header plus cached text), ModelText is the top-level model taken from it,
        /// FullFilename is the file that was read, and FoundIn is the location reported for it,
        /// which can differ from FullFilename for library searches.
        /// </summary>
        public string ModelFileText { get; private set; } = string.Empty;
        public string ModelText { get; private set; } = string.Empty;
        public string FullFilename { get; private set; } = string.Empty;
        public string FoundIn { get; private set; } = string.Empty;

        private string ModelName { get; set; } = string.Empty;
        private string ModelLocation { get; set; } = string.Empty;
        private string CachedModelLocation { get; set; } = string.Empty;
        private string LibraryIdentifier { get; set; } = string.Empty;
        private string DesignItemId { get; set; } = string.Empty;

        /// <summary>
        /// Result of FindModel, true when one of the searches filled the outputs.
        /// </summary>
        private bool ModelLoaded { get; set; }
        private bool UseComponentLibrary { get; set; }
        private bool UseIntAndDBLibrary { get; set; }
        private bool IgnoreNotLoadedLibraries { get; set; }
        private RT_Library.TLibIdentifierKind LibIdentifierKind { get; set; }
        private void LoadModel() // call this in ctor, set the new properties
        {
            // Outputs are cleared first so that a search chain that finds nothing leaves empty
            // strings rather than values from an earlier load.
            ModelFileText = string.Empty;
            ModelText = string.Empty;
            FoundIn = string.Empty;
            FullFilename = string.Empty;
            ModelLoaded = FindModel();
            // FileType is decided from the found model text alone: text starting with .SUBCKT in
            // any case is Subckt, anything else, including empty text when nothing was found, is Model.
            FileType = ModelText?.StartsWith(KeySubckt, StringComparison.OrdinalIgnoreCase) == true ? ModelFileType.Subckt : ModelFileType.Model;
        }

        /// <summary>
        /// Steps 4 and 5 try only libraries whose file name equals the file name of ModelLocation,
        /// while steps 8 and 9 walk the same collections with no name filter, so a model kept in a
        /// differently named library is still found, but only after every narrower search has
        /// failed.
        /// </summary>
        private bool FindModel()
        {
            return FindLegacyCachedModel() || // 1) Cached Model(Sim Data)
                FindModelInComponentLibraryOrServer() || // 2) Component Library(schematic find model) or server location for Sim Data
                FindModelByFullPath(ModelLocation) || //3) Full Path(Sim Data)
                FindModelInProjectLibraries(true) || // 4) Search In Project Libraries by using file name
                FindModelInInstalledLibraries(true) || // 5) Search In Installed Libraries by using file name
                FindModelInSimPreferencesDirectoryByFileName() || // 6) Search in PrefDir/Models by using file name
                FindModelInModelCache(true) || // 7) Compiled Cached Library
                FindModelInProjectLibraries(false) || // 8) Search In Project Libraries
                FindModelInInstalledLibraries(false); // 9) Search In Installed Libraries
        }
        /// <summary>
        /// A ModelLocation that the cache recognises as a cache library is copied into
        /// CachedModelLocation, and the cache lookup is told to skip its own IsCacheLibrary check
        /// because that check has just passed on the same value.
        /// </summary>
        private bool FindLegacyCachedModel()
        {
            if (!SimModelCacheImports.IsCacheLibrary(ModelLocation))
                return false;
            CachedModelLocation = ModelLocation;
            return FindModelInModelCache(false);
        }
        /// <summary>
        /// Asks the library interface for the component library path, which is kept as FoundIn, and
        /// for the SIM model file path of the design item. The locals shadow the properties of the
        /// same name and are copied to them through this only after the file exists, has text and
        /// contains the named top-level model.
        /// </summary>
        private bool FindModelInComponentLibraryOrServer()
        {
            if (!UseComponentLibrary)
                return false;
            RT_LibraryInterface.ILibraryInterface libInterface = EDP.Utils.GetLibraryInterface();
            string FoundIn = libInterface.FindComponentLibraryPathEx(LibIdentifierKind, LibraryIdentifier, DesignItemId, IgnoreNotLoadedLibraries);
            string filePath = libInterface.FindModelLibraryPathEx(LibIdentifierKind, LibraryIdentifier, DesignItemId, ModelName, "SIM", IgnoreNotLoadedLibraries);
            if (!VfsImports.FileExists(filePath))
                return false;
            string ModelFileText = SimSupportImports.GetModelFileText(filePath);
            if (string.IsNullOrEmpty(ModelFileText))
                return false;
            //search for model text in model file
            string ModelText = SimDataEngineImports.GetTopLevelModelText(ModelFileText, ModelName);
            if (string.IsNullOrEmpty(ModelText))
                return false;
            this.ModelFileText = ModelFileText;
            this.ModelText = ModelText;
            this.FoundIn = FoundIn;
            this.FullFilename = filePath;
            return true;
        }
        /// <summary>
        /// Reads the file at path and keeps it only if GetTopLevelModelText finds ModelName in it;
        /// FoundIn and FullFilename both become path. The preferences search also uses it for the
        /// file it found.
        /// </summary>
        private bool FindModelByFullPath(string path)
        {
            if (!VfsImports.FileExists(path))
                return false;
            string ModelFileText = SimSupportImports.GetModelFileText(path);
            if (string.IsNullOrEmpty(ModelFileText))
                return false;
            string ModelText = SimDataEngineImports.GetTopLevelModelText(ModelFileText, ModelName);
            if (string.IsNullOrEmpty(ModelText))
                return false;
            this.ModelFileText = ModelFileText;
            this.ModelText = ModelText;
            FoundIn = path;
            FullFilename = path;
            return true;
        }
        /// <summary>
        /// Searches the preferences model folder and all its subfolders for a file with the same
        /// name as ModelLocation, so a ModelLocation ending in diode.mdl looks for diode.mdl
        /// anywhere under that folder. Only the first match in enumeration order is read; if that
        /// file lacks the model, the step returns false without trying further matches.
        /// </summary>
        private bool FindModelInSimPreferencesDirectoryByFileName()
        {
            string PreferencesModelPath = SimUtils.GetSimPreferencesModelPath();
            string fileNameWithExtension = Path.GetFileName(ModelLocation);
            if (string.IsNullOrEmpty(PreferencesModelPath) || string.IsNullOrEmpty(fileNameWithExtension) || !Directory.Exists(PreferencesModelPath))
                return false;
            List<string> files = Directory.EnumerateFiles(PreferencesModelPath, fileNameWithExtension, SearchOption.AllDirectories).ToList();
            if (files.Count == 0)
                return false;
            //Preferences folder has been scanned and found file with that name 
            return FindModelByFullPath(files.First());
        }
        /// <summary>
        /// Looks up ModelName in the model cache under the key CachedModelLocation, then a
        /// backslash, then ModelName. checkIsCacheLibrary is false only on the legacy path, where
        /// the same check has already passed.
        /// </summary>
        private bool FindModelInModelCache(bool checkIsCacheLibrary)
        {
            if (checkIsCacheLibrary && !SimModelCacheImports.IsCacheLibrary(CachedModelLocation))
                return false;
            //get document for the model file
            RT_Workspace.IProject? sch_project = (DXP.GlobalVars.DXPWorkSpace as RT_Workspace.IWorkspace)?.DM_GetCurrentProject();
            RT_Workspace.IDocument? model_document = sch_project?.DM_DocumentFlattened();
            // For a board-level project, the flattened document is replaced by the document of the
            // current view, which is compiled before the cache is queried.
            if (sch_project is not null && sch_project.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel)
            {
                string filename = DXP.GlobalVars.Client?.GetCurrentView()?.GetOwnerDocument()?.GetFileName();
                model_document = sch_project.DM_GetDocumentFromPath(filename);
                model_document?.DM_Compile();
            }
            string cachedModelText = SimModelCacheImports.GetCachedModel(model_document, this.CachedModelLocation + "\\" + ModelName);
            if (string.IsNullOrEmpty(cachedModelText))
                return false;
            // The cache returns only the model text, so ModelText is that text and ModelFileText
            // puts the header line in front of it; FoundIn and FullFilename both report the cache
            // location rather than a file.
            this.ModelFileText = CachedModelHeader + Environment.NewLine + cachedModelText;
            this.ModelText = cachedModelText;
            this.FoundIn = CachedModelLocation;
            this.FullFilename = CachedModelLocation;
            return true;
        }
        private bool FindModelInProjectLibraries(bool useFileName)
        {
            return FindModelInCollection(this.librariesCollector.ProjectLibraries, useFileName);
        }
        private bool FindModelInInstalledLibraries(bool useFileName)
        {
            return FindModelInCollection(this.librariesCollector.InstalledLibraries, useFileName);
        }
        /// <summary>
        /// With useFileName true, only libraries whose file name equals that of ModelLocation,
        /// ignoring case, are tried. With useFileName false, or when ModelLocation has no file
        /// name, searchByName is true and every library is tried in collection order. The first
        /// library that yields the model ends the walk.
        /// </summary>
        private bool FindModelInCollection(IEnumerable<string> collection, bool useFileName)
        {
            string fileNameWithExtension = useFileName ? Path.GetFileName(ModelLocation) : string.Empty;
            bool searchByName = string.IsNullOrEmpty(fileNameWithExtension);
            //search for a model file in each library 
            foreach (string libraryPath in collection)
            {
                if (searchByName || string.Equals(Path.GetFileName(libraryPath), fileNameWithExtension, StringComparison.OrdinalIgnoreCase))
                {
                    if (FindModelInLibrary(libraryPath))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Tries the datafile kinds mdl, ckt and lb in that order inside one library and stops at
        /// the first whose datafile exists, has text and contains ModelName at top level. FoundIn
        /// takes the source datafile path and FullFilename the datafile path that was actually
        /// read. Returns false when no integrated library manager is available.
        /// </summary>
        private bool FindModelInLibrary(string libraryPath)
        {
            RT_IntegratedLibrary.IIntegratedLibraryManager integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            if (integratedLibraryManager == null)
                return false;
            foreach (string datafileKind in new[] { "mdl", "ckt", "lb" })
            {
                string FoundIn = integratedLibraryManager.FindDatafileEntitySourceDatafilePathEx(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, libraryPath, ModelName, datafileKind, this.UseIntAndDBLibrary, this.IgnoreNotLoadedLibraries);
                string modelFilePath = integratedLibraryManager.FindDatafileEntityDatafilePathEx(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, libraryPath, ModelName, datafileKind, UseIntAndDBLibrary, IgnoreNotLoadedLibraries);
                if (!VfsImports.FileExists(modelFilePath)) continue;
                string ModelFileText = SimSupportImports.GetModelFileText(modelFilePath);
                if (string.IsNullOrEmpty(ModelFileText)) continue;
                string ModelText = SimDataEngineImports.GetTopLevelModelText(ModelFileText, this.ModelName);
                if (string.IsNullOrEmpty(ModelText))
                    continue;
                this.ModelFileText = ModelFileText;
                this.ModelText = ModelText;
                this.FoundIn = FoundIn;
                this.FullFilename = modelFilePath;
                return true;
            }
            return false;
        }
    }
}

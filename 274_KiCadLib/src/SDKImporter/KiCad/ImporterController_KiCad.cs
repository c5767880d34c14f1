/*
 * Turns a list of KiCad file paths into loaded documents of one shared project, then hands the
 * import off to the project manager. LoadDocuments works in two passes. First, CreateDocument maps
 * each file by extension to a document type, gives it a unique destination name and queues a
 * matching loader; project, schematic and board files also pull in same-named sibling files, cache
 * and rescue libraries, and V6 project files. Second, the queued loaders run grouped by kind:
 * projects, schematics, symbol libraries, boards, then footprint libraries. After loading,
 * schematics are linked to their project and cache libraries to their schematic by matching
 * destination names, so those links depend on the earlier passes.
 */
using DXP;
using PCB;
using SDKImporter.Common;
using SDKImporter.KiCad.PCB;
using SDKImporter.KiCad.SCH;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace SDKImporter.KiCad
{
    /// <summary>
    /// Connects to the ImporterController base through the *_Impl overrides and LoadDocuments,
    /// ImportLoaded and ClearLoaded. All loaded state lives in projectManager rather than in fields
    /// of this class.
    /// </summary>
    public class ImporterController_KiCad : ImporterController
    {
        /// <summary>
        /// Owns the single Project that every LoadDocuments call adds to. It also holds the options
        /// whose report settings each created document receives.
        /// </summary>
        private readonly ProjectManager projectManager;

        /// <summary>
        /// Extensions are stored without the leading dot because they are compared against the
        /// output of RemoveDot.
        /// </summary>
        public const string SourceFileExtBoard = "kicad_pcb";
        public const string SourceFileExtSchLibraryV5 = "lib";
        public const string SourceFileExtSchLibraryV5Ex = "kicadv5_lib";
        public const string SourceFileExtSchLibraryV6 = "kicad_sym";
        /// <summary>
        /// These suffixes are appended to a schematic's base name to form its library names:
        /// amp.sch gives amp-cache.lib and amp-rescue.lib.
        /// </summary>
        public const string SourceFileSuffixSchLibrary = "-cache";
        public const string SourceFileSuffixSchRescueLibrary = "-rescue";
        public const string SourceFileExtSchematicsV5 = "sch";
        public const string SourceFileExtSchematicsV5Ex = "kicadv5_sch";
        public const string SourceFileExtSchematicsV6 = "kicad_sch";
        public const string SourceFileExtProjectFileV5 = "pro";
        public const string SourceFileExtProjectFileV6 = "kicad_pro";
        public const string SourceFileExtPcbLibrary = "kicad_mod";
        public const string SourceFileExtPcbLibraryFolder = "pretty";

        /// <summary>
        /// Typed as object, so callers must cast it to use the manager.
        /// </summary>
        public object ProjectManager => projectManager;

        public ImporterController_KiCad(ImporterOptions importerOptions)
        {
            // Registers the kinds offered in the open dialog's filter. CanImportFile_Impl also
            // accepts .kicad_mod, .kicadv5_lib and .kicadv5_sch, which are not listed here.
            DocKinds.Add(new DocKindData("KICAD_File", $"KiCad {SourceFileExtProjectFileV5} Files (*.{SourceFileExtProjectFileV5})", SourceFileExtProjectFileV5));
            DocKinds.Add(new DocKindData("KICAD_File_V6", $"KiCad {SourceFileExtProjectFileV6} Files (*.{SourceFileExtProjectFileV6})", SourceFileExtProjectFileV6));

            DocKinds.Add(new DocKindData("KICAD_SCH", $"KiCad {SourceFileExtSchematicsV5} Files (*.{SourceFileExtSchematicsV5})", SourceFileExtSchematicsV5));
            DocKinds.Add(new DocKindData("KICAD_SCH_V6", $"KiCad {SourceFileExtSchematicsV6} Files (*.{SourceFileExtSchematicsV6})", SourceFileExtSchematicsV6));
            DocKinds.Add(new DocKindData("KICAD_LIB", $"KiCad {SourceFileExtSchLibraryV5} Files (*.{SourceFileExtSchLibraryV5})", SourceFileExtSchLibraryV5));
            DocKinds.Add(new DocKindData("KICAD_LIB_V6", $"KiCad {SourceFileExtSchLibraryV5} Files (*.{SourceFileExtSchLibraryV5})", SourceFileExtSchLibraryV5));

            DocKinds.Add(new DocKindData("KICAD_PCB", $"KiCad {SourceFileExtBoard} Files (*.{SourceFileExtBoard})", SourceFileExtBoard));

            // CreateDocument reads the report option through projectManager.Options, so the
            // options must be passed in here.
            projectManager = new ProjectManager(importerOptions);
        }

        /// <summary>
        /// Builds the wizard with the filter from Get_FileFilter, then styles it. The font becomes
        /// 8 pt only when the system menu font is Segoe UI. The style comes from the host client's
        /// current UI theme when both a client and a theme exist, and from the fixed dark-gray
        /// style otherwise. Style.Init has to run before ApplySkin, which applies the initialized
        /// style to the wizard.
        /// </summary>
        protected override DevExpress.XtraEditors.XtraForm CreateDialog(bool showIntro)
        {
            var wizard = new ImporterWizardForm_KiCad(this);
            wizard.InitWizardController(showIntro);
            wizard.FileFilter = Get_FileFilter();
            if (System.Drawing.SystemFonts.MenuFont.FontFamily.Name == "Segoe UI")
                wizard.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MenuFont.FontFamily, 8F);
            DevExpress.Skins.SkinManager.EnableFormSkins();

            var client = DXP.GlobalVars.Client as IClient;
            if (client != null)
            {
                var currentUITheme = DXP.IUIThemeManagerHelper.CurrentUITheme(client as RT_UIThemes.IUIThemeManager);
                if (currentUITheme != null)
                    Melnotro.Controls.Style.Init(currentUITheme.GetHRID(), currentUITheme.GetAttributeDictionary());
                else
                    Melnotro.Controls.Style.Init("Melnotro Dark Gray");
            }
            else
            {
                Melnotro.Controls.Style.Init("Melnotro Dark Gray");
            }

            Melnotro.Controls.Style.ApplySkin(wizard);
            return wizard;
        }

        /// <summary>
        /// Returns the text after the last dot: ".kicad_pcb" gives "kicad_pcb". Null, empty,
        /// dotless input and a trailing dot all give an empty string. For ".", the index 0 is not
        /// below Length - 1 = 0. An empty result matches no known extension.
        /// </summary>
        private string RemoveDot(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }

            var lastDotIndex = extension.LastIndexOf('.');
            if (lastDotIndex != -1 && lastDotIndex < (extension.Length - 1))
            {
                return extension.Substring(lastDotIndex+1);
            }

            return string.Empty;
        }
        /// <summary>
        /// Maps a file's extension to a new document of the matching type. It returns null when the
        /// file does not exist, and any other extension throws KiCadException, which nothing in
        /// this class catches. Adding the document to the project is left to the caller.
        /// </summary>
        private KiCadLib.Document CreateDocument(Project project, string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            string fileExt = RemoveDot(System.IO.Path.GetExtension(fileName));

            KiCadLib.Document newDoc;
            if (StrUtils.SameText(fileExt, SourceFileExtProjectFileV5))
            {
                newDoc = new KiCadLib.SCH.ProV5Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtProjectFileV6))
            {
                newDoc = new KiCadLib.SCH.ProV6Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtSchematicsV5) || StrUtils.SameText(fileExt, SourceFileExtSchematicsV5Ex))
            {
                newDoc = new KiCadLib.SCH.SchV5Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtSchematicsV6))
            {
                newDoc = new KiCadLib.SCH.SchV6Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5) || StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5Ex))
            {
                newDoc = new KiCadLib.SCH.SchLibV5Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtSchLibraryV6))
            {
                newDoc = new KiCadLib.SCH.SchLibV6Document(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtBoard))
            {
                newDoc = new KiCadLib.PCB.PCBBoard(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtPcbLibrary))
            {
                // Footprints are grouped by their containing folder. The library document is keyed
                // by the folder path and reused when one already exists for that folder. Each
                // footprint file is registered in its ModuleList under its base name, so
                // lib.pretty\R_0603.kicad_mod adds the key R_0603.
                var pcbLibDirName = System.IO.Path.GetDirectoryName(fileName);
                newDoc = project.FindDocumentByPath(pcbLibDirName);
                if (newDoc == null)
                    newDoc = new KiCadLib.PCB.PCBLibraryDocument(project, pcbLibDirName, projectManager.Options.ReportOption);
                if (newDoc is KiCadLib.PCB.PCBLibraryDocument pcbLib)
                    pcbLib.ModuleList.Add(System.IO.Path.GetFileNameWithoutExtension(fileName), fileName);
            }
            else
            {
                throw new KiCadException($"Unknown document extension: '{fileExt}'.");
            }

            return newDoc;
        }
        /// <summary>
        /// Looks up an already registered document for a file without creating one. Missing files
        /// and unknown extensions return null instead of throwing. For a .kicad_mod it finds the
        /// folder's library and, if one exists, registers the footprint in it as a side effect.
        /// LoadDocuments can therefore skip the file while the footprint still joins its existing
        /// library.
        /// </summary>
        private KiCadLib.Document FindDocument(Project project, string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            string fileExt = RemoveDot(System.IO.Path.GetExtension(fileName));

            KiCadLib.Document foundDoc = null;
            if (StrUtils.SameText(fileExt, SourceFileExtProjectFileV5) ||
                StrUtils.SameText(fileExt, SourceFileExtProjectFileV6) ||
                StrUtils.SameText(fileExt, SourceFileExtSchematicsV5) ||
                StrUtils.SameText(fileExt, SourceFileExtSchematicsV5Ex) ||
                StrUtils.SameText(fileExt, SourceFileExtSchematicsV6) ||
                StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5) ||
                StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5Ex) ||
                StrUtils.SameText(fileExt, SourceFileExtSchLibraryV6) ||
                StrUtils.SameText(fileExt, SourceFileExtBoard))
            {
                foundDoc = project.FindDocumentByPath(fileName);
            }
            else if (StrUtils.SameText(fileExt, SourceFileExtPcbLibrary))
            {
                var libFolderName = System.IO.Path.GetDirectoryName(fileName);
                foundDoc = project.FindDocumentByPath(libFolderName);
                if (foundDoc != null)
                {
                    if (foundDoc is KiCadLib.PCB.PCBLibraryDocument pcbLib)
                        pcbLib.ModuleList.Add(System.IO.Path.GetFileNameWithoutExtension(fileName), fileName);
                }
            }

            return foundDoc;
        }
        /// <summary>
        /// Pairs each document type with its loader. The type checks are tried in order, so a type
        /// deriving from one checked earlier would get the earlier loader.
        /// </summary>
        private DocumentLoader CreateDocumentLoader(KiCadLib.Document document)
        {
            if (document is KiCadLib.PCB.PCBBoard pcbBoard)
            {
                return new BoardLoader(pcbBoard);
            }
            else if (document is KiCadLib.SCH.ProV5Document pcbProV5)
            {
                return new ProjectLoader(pcbProV5);
            }
            else if (document is KiCadLib.SCH.ProV6Document pcbProV6)
            {
                return new ProjectV6Loader(pcbProV6);
            }
            else if (document is KiCadLib.SCH.SchV5Document pcbSchV5)
            {
                return new SchematicsV5Loader(pcbSchV5);
            }
            else if (document is KiCadLib.SCH.SchV6Document pcbSchV6)
            {
                return new SchematicsV6Loader(pcbSchV6);
            }
            else if (document is KiCadLib.SCH.SchLibV5Document pcbSchLibV5)
            {
                return new SymbolLibraryV5Loader(pcbSchLibV5);
            }
            else if (document is KiCadLib.SCH.SchLibV6Document pcbSchLibV6)
            {
                return new SymbolLibraryV6Loader(pcbSchLibV6);
            }
            else if (document is KiCadLib.PCB.PCBLibraryDocument pcbLib)
            {
                return new PCBLibraryLoader(pcbLib);
            }
            else
            {
                throw new KiCadException($"Unknown document type: {document.GetType()}.");
            }
        }
        /// <summary>
        /// Runs one loader and forwards its progress events into buildStatus through a StatusHolder
        /// scaled to 100 percent. The finally block ends the percent bar even when LoadFromFile
        /// throws, and the exception still propagates. Returns the loader's own success flag.
        /// </summary>
        private bool LoadDocument(DocumentLoader loader, IHandler_Status buildStatus)
        {
            Handler_StatusHelper.Set_StatusText1Safe(buildStatus, $"Analysis {loader.Document.SrcFileName} ...");

            StatusHolder sh = new StatusHolder(buildStatus);
            loader.OnProgress += new ProgressDelegate(sh.ProgressHandler);
            try
            {
                bool result = loader.LoadFromFile();
                Handler_StatusHelper.Set_StatusText1Safe(buildStatus, $"Analyzed {loader.Document.SrcFileName}");
                return result;
            }
            finally
            {
                Handler_StatusHelper.PercentEndSafe(buildStatus);
            }
        }
        /// <summary>
        /// Appends a counter until no document of the same runtime type in the project has the
        /// name. The counter is always added to the base name: with amp and amp(1) taken, the
        /// result is amp(2). Documents of different types may share a name, and the later
        /// project-to-schematic linking by DstFileName depends on that.
        /// </summary>
        private string GetDocumentUniqueName(Project project,KiCadLib.Document document)
        {
            if (project == null || document == null)
                return string.Empty;

            string result = document.DstFileName;
            int tmpNum = 0;
            while (project.FindDocument(result, document.GetType()) != null)
            {
                tmpNum++;
                result = $"{document.DstFileName}({tmpNum})";
            }

            return result;
        }

        public override void LoadDocuments(List<string> fileNames, IHandler_Status fullLoadStatus, IHandler_Status loadStatus, IHandler_Status buildStatus)
        {
            Handler_StatusHelper.PercentClearSafe(fullLoadStatus);
            Handler_StatusHelper.PercentClearSafe(loadStatus);
            Handler_StatusHelper.PercentClearSafe(buildStatus);
            Handler_StatusHelper.Set_StatusText1Safe(fullLoadStatus, "Full loading progress :");
            // Sized as two steps per requested file. The discovery loop adds one per file, and the
            // loading phases add one per queued loader.
            Handler_StatusHelper.PercentBeginSafe(fullLoadStatus, fileNames.Count * 2);

            var loaders = new List<DocumentLoader>();

            foreach (var fileName in fileNames)
            {
                // Every file goes into the same project. Its name comes from the first file's base
                // name and is kept for the later files.
                var project = projectManager.Project;
                if (project.Name == null)
                    project.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
                // Skips files that are already registered, such as a schematic pulled in by an
                // earlier project file in the list, so they are not queued twice. For footprints,
                // this call also registers the file in its existing library.
                if (FindDocument(project, fileName) != null)
                    continue;

                // Yields null and queues nothing when the file does not exist. An unknown
                // extension throws out of LoadDocuments.
                var document = LoadDocumentAndAddToProject(fileName, project, loaders);

                //Load v5 project
                if (document is KiCadLib.SCH.ProV5Document proV5Document)
                {
                    LoadProV5Document(proV5Document, fileName, loaders);
                }
                else if (document is KiCadLib.SCH.ProV6Document)
                {
                    LoadProV6Document(project, fileName, loaders);
                }
                else if (document is KiCadLib.SCH.SchV5Document schV5Document)
                {
                    LoadV5LibDependencies(schV5Document, loaders);
                }
                else if (document is KiCadLib.PCB.PCBDocument pcbDocument)
                {
                    LoadPCBDocumentDependencies(pcbDocument, loaders);
                }

                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }


            // Loaders run in fixed groups rather than in list order. Projects load first, so each
            // schematic can then be matched to a loaded project. V5 libraries follow, so they can
            // be attached to loaded schematics; V6 symbol libraries, boards and footprint
            // libraries come last. A load returning false only skips that loader's linking step.
            var v5Loaders = loaders.OfType<ProjectLoader>();
            foreach (var v5Loader in v5Loaders)
            {
                LoadDocument(v5Loader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            var schV5Loaders = loaders.OfType<SchematicsV5Loader>();
            foreach (var schV5Loader in schV5Loaders)
            {
                bool loaded = LoadDocument(schV5Loader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
                if (loaded)
                {
                    // Makes the schematic its project's root when a V5 project with the same
                    // DstFileName exists. That holds when both files came from one base name, such
                    // as amp.pro and amp.sch.
                    var schV5Loaded = (schV5Loader.Document as KiCadLib.SCH.SchV5Document);
                    var proV5Loaded = projectManager.Project.FindDocument(schV5Loaded.DstFileName, typeof(KiCadLib.SCH.ProV5Document)) as KiCadLib.SCH.ProV5Document;
                    if (proV5Loaded != null)
                    {
                        proV5Loaded.RootSchematicDocument = schV5Loaded;
                    }
                }
            }

            var schV6Loaders = loaders.OfType<SchematicsV6Loader>();
            foreach (var schV6Loader in schV6Loaders)
            {
                bool loaded = LoadDocument(schV6Loader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
                if (loaded)
                {
                    var schV5Loaded = (schV6Loader.Document as KiCadLib.SCH.SchV6Document);
                    // The same pairing is applied to V6 schematics and V6 projects.
                    var proV6Loaded = projectManager.Project.FindDocument(schV5Loaded.DstFileName, typeof(KiCadLib.SCH.ProV6Document)) as KiCadLib.SCH.ProV6Document;
                    if (proV6Loaded != null)
                    {
                        proV6Loaded.RootSchematicDocument = schV5Loaded;
                    }
                }
            }


            var schLibV5Loaders = loaders.OfType<SymbolLibraryV5Loader>();
            foreach (var schLibV5Loader in schLibV5Loaders)
            {
                bool loaded = LoadDocument(schLibV5Loader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
                if (loaded)
                {
                    var schLibLoaded = (schLibV5Loader.Document as KiCadLib.SCH.SchLibDocument);
                    // A library whose destination name is amp-cache is attached to the V5
                    // schematic named amp. posCache must be above 0, so a name that starts with
                    // the suffix is not matched to an empty schematic name. Rescue libraries lack
                    // the -cache suffix and are attached only during discovery.
                    int posCache = schLibLoaded.DstFileName.IndexOf(SourceFileSuffixSchLibrary);
                    if (posCache > 0)
                    {
                        var schV5Loaded = projectManager.Project.FindDocument(schLibLoaded.DstFileName.Substring(0, posCache), typeof(KiCadLib.SCH.SchV5Document)) as KiCadLib.SCH.SchV5Document;
                        if (schV5Loaded != null)
                        {
                            schV5Loaded.AddLibDocument(schLibLoaded);
                        }
                    }
                }
            }

            var schLibV6Loaders = loaders.OfType<SymbolLibraryV6Loader>();
            foreach (var schLibV6Loader in schLibV6Loaders)
            {
                LoadDocument(schLibV6Loader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            var boardLoaders = loaders.OfType<BoardLoader>();
            foreach (var boardLoader in boardLoaders)
            {
                LoadDocument(boardLoader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            var pcbLoaders = loaders.OfType<PCBLibraryLoader>();
            foreach (var pcbLoader in pcbLoaders)
            {
                LoadDocument(pcbLoader, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            Handler_StatusHelper.PercentEndSafe(fullLoadStatus);
        }
        /// <summary>
        /// Writes all loaded projects to outputDir. The full-import bar is cleared here and then
        /// driven by the project manager.
        /// </summary>
        public override void ImportLoaded(string outputDir, IHandler_Status fullImportStatus, IHandler_Status importStatus)
        {
            Handler_StatusHelper.PercentClearSafe(fullImportStatus);
            projectManager.ImportProjects(outputDir, fullImportStatus, importStatus);
        }
        public override void ClearLoaded()
        {
            projectManager.Clear();
        }

        //KiCad v5 specific
        private void LoadProV5Document(KiCadLib.SCH.ProV5Document proV5Document,string fileName, List<DocumentLoader> loaders)
        {
            var project = proV5Document.Project;

            //Sch should have same name like pro document
            var schV5Path = Path.ChangeExtension(fileName, SourceFileExtSchematicsV5);
            // A missing schematic yields null and is skipped. When it exists, its cache and rescue
            // libraries are resolved right away, so they are queued in the same pass.
            if (LoadDocumentAndAddToProject(schV5Path, project, loaders) is KiCadLib.SCH.SchV5Document schV5Document)
            {
                LoadV5LibDependencies(schV5Document, loaders);
            }

            // The board is derived the same way (amp.kicad_pcb) and is only queued. A board found
            // from a V5 project gets no V6 project lookup.
            var pcbPath = Path.ChangeExtension(fileName, SourceFileExtBoard);
            LoadDocumentAndAddToProject(pcbPath, project, loaders);
        }
        /// <summary>
        /// Tries the cache library under two extensions: amp.sch gives amp-cache.lib, then
        /// amp-cache.kicadv5_lib. Because || stops at the first file that exists, this step
        /// attaches at most one cache library. The rescue library amp-rescue.lib is tried either
        /// way.
        /// </summary>
        private void LoadV5LibDependencies(KiCadLib.SCH.SchV5Document schV5Document, List<DocumentLoader> loaders)
        {
            var schPath = schV5Document.SrcFileName;

            var firstLibPath = GetCacheLibFileName(schPath);
            var secondLibPath = Path.ChangeExtension(firstLibPath, SourceFileExtSchLibraryV5Ex);
            var thirdLibPath = GetRescueLibFileName(schPath);

            bool cacheLoaded = LoadLibFileAndAttachToDocument(firstLibPath, schV5Document, loaders) ||
                LoadLibFileAndAttachToDocument(secondLibPath, schV5Document, loaders);

            LoadLibFileAndAttachToDocument(thirdLibPath, schV5Document, loaders);

            // With no cache library under the expected name, every cache or rescue library in the
            // folder is attached instead. Files already registered are attached, not loaded again.
            if (!cacheLoaded)
            {
                foreach (var libPath in FindAllCacheAndRescueLibFiles(schPath))
                {
                    if (FindDocument(schV5Document.Project, libPath) is KiCadLib.SCH.SchLibDocument loadedLib)
                        schV5Document.AddLibDocument(loadedLib);
                    else
                        LoadLibFileAndAttachToDocument(libPath, schV5Document, loaders);
                }
            }
        }
        /// <summary>
        /// Links a board to the first V6 project already in the project, or else to one found in
        /// the board's folder. ProDocument stays null when neither exists. LoadProV6Document adds a
        /// V6 project before its board, so that board finds it unless another V6 project was added
        /// earlier.
        /// </summary>
        private void LoadPCBDocumentDependencies(KiCadLib.PCB.PCBDocument pcbDocument, List<DocumentLoader> loaders)
        {
            var project = pcbDocument.Project;

            pcbDocument.ProDocument = project.Documents.OfType<KiCadLib.SCH.ProV6Document>().FirstOrDefault();
            if (pcbDocument.ProDocument == null)
            {
                pcbDocument.ProDocument = FindAndLoadProV6Document(pcbDocument, loaders);
            }
        }
        /// <summary>
        /// Creates a document for the folder's V6 project file and queues its loader. Returns null
        /// when FindProV6DocumentFileName picks no file or the file does not exist.
        /// </summary>
        private KiCadLib.SCH.ProV6Document FindAndLoadProV6Document(KiCadLib.PCB.PCBDocument pcbDocument, List<DocumentLoader> loaders)
        {
            var proV6Path = FindProV6DocumentFileName(pcbDocument.SrcFileName);
            if (proV6Path == null)
                return null;

            var document = CreateDocument(pcbDocument.Project, proV6Path) as KiCadLib.SCH.ProV6Document;
            if (document != null)
            {
                var loader = CreateDocumentLoader(document);
                loaders.Add(loader);
            }

            return document;
        }
        /// <summary>
        /// When the board's folder holds exactly one .kicad_pro, that file is used whatever its
        /// name. With several, only one whose base name matches the board's, ignoring case, is
        /// chosen, and otherwise null is returned. For board.kicad_pcb next to a.kicad_pro and
        /// board.kicad_pro, the result is board.kicad_pro. Subfolders are not searched.
        /// </summary>
        private string FindProV6DocumentFileName(string fileName)
        {
            string[] files = Directory.GetFiles(Path.GetDirectoryName(fileName), "*.kicad_pro", SearchOption.TopDirectoryOnly);
            if (files.Length == 0)
                return null;

            if (files.Length == 1)
                return files[0];

            //search file withe the same name
            string baseFileName = Path.GetFileNameWithoutExtension(fileName);
            return files.FirstOrDefault(path => Path.GetFileNameWithoutExtension(path).Equals(baseFileName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns true only when the file existed and became a symbol library document.
        /// LoadV5LibDependencies uses this result to decide whether the folder-wide fallback is
        /// needed.
        /// </summary>
        private bool LoadLibFileAndAttachToDocument(string libFileName,KiCadLib.SCH.SchV5Document schV5Document, List<DocumentLoader> loaders)
        {
            var project = schV5Document.Project;

            if (LoadDocumentAndAddToProject(libFileName, project, loaders) is KiCadLib.SCH.SchLibDocument libDocument)
            {
                schV5Document.AddLibDocument(libDocument);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The one place where discovered files enter the project: it creates the document, makes
        /// its name unique, adds it and queues its loader. The unique name is chosen before
        /// AddDocument because once added, the document would find itself and always get (1).
        /// Returns null when the file does not exist.
        /// </summary>
        private KiCadLib.Document LoadDocumentAndAddToProject(string fileName, Project project, List<DocumentLoader> loaders)
        {
            var document = CreateDocument(project, fileName);
            if (document != null)
            {
                document.DstFileName = GetDocumentUniqueName(project, document);

                project.AddDocument(document);
                var loader = CreateDocumentLoader(document);
                loaders.Add(loader);
            }
            return document;
        }
        /// <summary>
        /// Lists top-level files in the schematic's folder that end in -rescue.lib or -cache.lib,
        /// ignoring case, whichever schematic they belong to. .kicadv5_lib variants are not
        /// included.
        /// </summary>
        private IEnumerable<string> FindAllCacheAndRescueLibFiles(string fileName)
        {
            var path = Path.GetDirectoryName(fileName);
            string rescueFileSuffix = $"{SourceFileSuffixSchRescueLibrary}.lib";
            string cacheFileSuffix = $"{SourceFileSuffixSchLibrary}.lib";
            
            return Directory.GetFiles(path).Where(path => path.EndsWith(rescueFileSuffix, StringComparison.OrdinalIgnoreCase) || path.EndsWith(cacheFileSuffix, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Joins the directory, base name, suffix and extension with a backslash: dir\amp.sch gives
        /// dir\amp-cache.lib.
        /// </summary>
        private string GetCacheLibFileName(string fileName)
        {
            return Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + SourceFileSuffixSchLibrary + "." + SourceFileExtSchLibraryV5;
        }
        /// <summary>
        /// Built the same way with the rescue suffix: dir\amp.sch gives dir\amp-rescue.lib.
        /// </summary>
        private string GetRescueLibFileName(string fileName)
        {
            return Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName) + SourceFileSuffixSchRescueLibrary + "." + SourceFileExtSchLibraryV5;
        }

        //KiCad v6 specific
        private void LoadProV6Document(Project project, string fileName, List<DocumentLoader> loaders)
        {
            //Sch should have same name like pro document
            var schV6Path = Path.ChangeExtension(fileName, SourceFileExtSchematicsV6);
            // A missing .kicad_sch is skipped, and V6 schematics get no library lookup.
            LoadDocumentAndAddToProject(schV6Path, project, loaders);

            var pcbPath = Path.ChangeExtension(fileName, SourceFileExtBoard);
            // The same-named board is queued and, when present, linked to a V6 project. The
            // project document was added before this call, so it is the one found unless another
            // V6 project came earlier.
            if (LoadDocumentAndAddToProject(pcbPath, project, loaders) is KiCadLib.PCB.PCBDocument pcbDocument)
            {
                LoadPCBDocumentDependencies(pcbDocument, loaders);
            }
        }

        protected override string Get_Name_Impl()
        {
            return "KiCad";
        }
        protected override string Get_Description_Impl()
        {
            return "KiCad Design Files";
        }

        /// <summary>
        /// Returns the same KICAD_File kind for every importable file whatever its extension, and
        /// an empty string otherwise.
        /// </summary>
        protected override string GetDocKindForDocument_Impl(string argFilePath)
        {
            if (this.CanImportFile(argFilePath))
            {
                return "KICAD_File";
            }
            return string.Empty;
        }

        /// <summary>
        /// Requires an existing file whose extension, without the dot, is one of the ten known
        /// KiCad extensions. Neither the .pretty folder suffix nor the -cache and -rescue suffixes
        /// are checked here.
        /// </summary>
        protected override bool CanImportFile_Impl(string argFilePath)
        {
            string fileExt = RemoveDot(Path.GetExtension(argFilePath));

            return File.Exists(argFilePath) && 
                   (StrUtils.SameText(fileExt, SourceFileExtBoard) ||
                    StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5) ||
                    StrUtils.SameText(fileExt, SourceFileExtSchLibraryV5Ex) ||
                    StrUtils.SameText(fileExt, SourceFileExtSchLibraryV6) ||
                    StrUtils.SameText(fileExt, SourceFileExtProjectFileV5) ||
                    StrUtils.SameText(fileExt, SourceFileExtProjectFileV6) ||
                    StrUtils.SameText(fileExt, SourceFileExtSchematicsV5) || 
                    StrUtils.SameText(fileExt, SourceFileExtSchematicsV5Ex) ||
                    StrUtils.SameText(fileExt, SourceFileExtSchematicsV6) ||
                    StrUtils.SameText(fileExt, SourceFileExtPcbLibrary));
        }
        /// <summary>
        /// Stored on the options object the project manager was built with.
        /// </summary>
        protected override void SetBaseFolder_Impl(string argFolderPath)
        {
            projectManager.Options.BaseFolder = argFolderPath;
        }
    }

}

/*
 * Imports Zuken CR-5000 design and library files into a project held by a ProjectManager. Each
 * file extension selects three things: a document type, a loader that parses the file into a data
 * tree, and a builder that fills the document from that tree. LoadDocuments runs each file through
 * creating the document, loading it, giving it a unique name, adding it to the project and
 * creating its builder; it then runs the builders grouped by kind in a fixed order. ImportLoaded
 * and ClearLoaded pass the filled project to the ProjectManager for writing or resetting.
 * StatusHolder turns progress events from loaders and builders into percent steps on a status
 * handler.
 */
#region using...

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;

using SDKImporter.Common;
using SDKImporter.UI;
using SDKImporter.Zuken.CR5000.PCB;
using SDKImporter.Zuken.CR5000.SCH;

using CRLib.PCB;
using CRLib.SCH;
using DXP;
#endregion

namespace SDKImporter.Zuken.CR5000
{
    /// <summary>
    /// Importer controller for the CR-5000 formats; it owns one ProjectManager, and every document
    /// created during a load batch is added to that manager's single Project.
    /// </summary>
    public class ImporterController_Zuken_CR5000 : ImporterController
    {
        //==================================================================================================
        private readonly ProjectManager projectManager;
        /// <summary>
        /// The extension constants are upper case because LoadFile and GetDocKindForDocument_Impl
        /// upper-case a file's extension before switching on these values; the DocKind constants
        /// are the kind identifiers handed back to the importer framework.
        /// </summary>
        public const string SourceFileExtBoard = "PCF";
        public const string DocKindBoardPcf = "Zuken_CR5000_PCF";

        public const string SourceFileExtFootprintsLibrary = "FTF";
        public const string DocKindFootprintsLibraryFtf = "Zuken_CR5000_FTF";

        public const string SourceFileExtSchematicLibrarySmb = "SMB";
        public const string DocKindSchematicLibrarySmb = "Zuken_CR5000_SMB";

        public const string SourceFileExtSchematicLibraryLaf = "LAF";
        public const string DocKindSchematicLibraryLaf = "Zuken_CR5000_LAF";

        public const string SourceFileExtSchematicLibraryCdf = "CDF";
        public const string DocKindSchematicLibraryCdf = "Zuken_CR5000_CDF";

        public const string SourceFileExtSchematicLibraryPrf = "PRF";
        public const string DocKindSchematicLibraryPrf = "Zuken_CR5000_PRF";

        public const string SourceFileExtSchematicLibraryDbf = "DBF";
        public const string SourceFileExtSchematicLibraryCmp = "CMP";

        /// <summary>
        /// RUF is handled by LoadFile, CreateDocument and GetDocKindForDocument_Impl, but the
        /// constructor registers no DocKindData for it, so it adds no entry to the file filter
        /// built from DocKinds.
        /// </summary>
        public const string SourceFileExtDesignRules = "RUF";
        public const string DocKindDesignRulesRuf = "Zuken_CR5000_RUF";

        public const string SourceFileExtSchematicsEdf = "EDF";
        public const string DocKindSchematicsEdf = "Zuken_CR5000_EDF";

        public const string SourceFileExtSchematicsEds = "EDS";
        public const string DocKindSchematicsEds = "Zuken_CR5000_EDS";

        /// <summary>
        /// Layer map constants are not referenced anywhere in this class.
        /// </summary>
        public const string LayerMapFileExt = "MAP";
        public const string BoardLayerMapKind = "Zuken board layer map";
        public const string FootprintLayerMapKind = "Zuken footprint layer map";
        //==================================================================================================

        public object ProjectManager
        {
            // Exposes the manager as object, so callers must cast it back to ProjectManager to use
            // it.
            get
            {
                return this.projectManager;
            }
        }

        //==================================================================================================
        public ImporterController_Zuken_CR5000(ImporterOptions importerOptions)
        {
            // Each registration pairs a kind with a filter label and an extension; for PCF the
            // label formats to "Zuken CR-5000 PCF Files (*.PCF)". The order of these calls is the
            // order the kinds are listed.
            DocKinds.Add(new DocKindData(DocKindBoardPcf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtBoard), SourceFileExtBoard));
            DocKinds.Add(new DocKindData(DocKindFootprintsLibraryFtf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtFootprintsLibrary), SourceFileExtFootprintsLibrary));
            DocKinds.Add(new DocKindData(DocKindSchematicsEds, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicsEds), SourceFileExtSchematicsEds));
            DocKinds.Add(new DocKindData(DocKindSchematicsEdf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicsEdf), SourceFileExtSchematicsEdf));
            DocKinds.Add(new DocKindData(DocKindSchematicLibraryLaf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicLibraryLaf), SourceFileExtSchematicLibraryLaf));
            DocKinds.Add(new DocKindData(DocKindSchematicLibrarySmb, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicLibrarySmb), SourceFileExtSchematicLibrarySmb));
            DocKinds.Add(new DocKindData(DocKindSchematicLibraryPrf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicLibraryPrf), SourceFileExtSchematicLibraryPrf));
            DocKinds.Add(new DocKindData(DocKindSchematicLibraryPrf, string.Format("Zuken CR-5000 {0} Files (*.{0})", SourceFileExtSchematicLibraryCdf), SourceFileExtSchematicLibraryCdf));
            // The manager is created last, from the options passed in; CreateDocument and
            // LoadDocuments later read its Options (ReportOption, UseCommonLibrary, LibraryName).
            this.projectManager = new ProjectManager(importerOptions);
        }
        //==================================================================================================

        protected override DevExpress.XtraEditors.XtraForm CreateDialog(bool showIntro)
        {
            // The wizard form gets this controller so it can call back into it, and its file
            // filter is built from the DocKinds registered in the constructor.
            ImporterWizardForm ImporterForm = new ImporterWizardForm_Zuken_CR5000(this);
            ImporterForm.InitWizardController(showIntro);
            ImporterForm.FileFilter = Get_FileFilter();

            // The 8-point font is set only when the system menu font family is Segoe UI; with any
            // other family the form keeps its default font.
            if (System.Drawing.SystemFonts.MenuFont.FontFamily.Name == "Segoe UI")
            {
                ImporterForm.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MenuFont.FontFamily, 8F);
            }
            DevExpress.Skins.SkinManager.EnableFormSkins();
            // Styling falls back to the named default style in two cases: when there is no host
            // client, and when the client reports no current theme.
            if (global::DXP.GlobalVars.Client != null)
            {
                RT_UIThemes.IUITheme Theme = global::DXP.IUIThemeManagerHelper.CurrentUITheme(global::DXP.GlobalVars.Client as RT_UIThemes.IUIThemeManager);
                if (Theme != null)
                {
                    Melnotro.Controls.Style.Init(Theme.GetHRID(), Theme.GetAttributeDictionary());
                }
                else
                {
                    Melnotro.Controls.Style.Init("Melnotro Dark Gray");
                }
            }
            else
            {
                Melnotro.Controls.Style.Init("Melnotro Dark Gray");
            }

            // ApplySkin runs after Style.Init on every branch, so the form is skinned with
            // whichever style was just initialised.
            Melnotro.Controls.Style.ApplySkin(ImporterForm);
            return ImporterForm;
        }

        //==================================================================================================
        //Load input data
        bool LoadFile(string fileName, RT_Importer.IHandler_Status loadStatus, CRLib.Document document, ZukenFileDataShare share, out ZukenFileData designTree)
        {
            // Parses one source file into a tree chosen by extension. It returns true when a tree
            // was produced. An extension that matches no case leaves designTree null and returns
            // false.
            Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loading {0} ...", fileName));
            // Creating the StatusHolder resets loadStatus to a 0–100 range; the loader's progress
            // events then advance it.
            StatusHolder statusHolder = new StatusHolder(loadStatus);

            designTree = null;
            bool result = false;
            try
            {
                // The extension is stripped of its dot and upper-cased, so "board.pcf" and
                // "BOARD.PCF" both match SourceFileExtBoard.
                switch (Path.GetExtension(fileName).Replace(".", "").ToUpper())
                {
                    // These five formats share the EDIF loader and produce an EDIFNode tree. Their
                    // builders in CreateDocumentBuilder cast the tree back to EDIFNode.
                    case SourceFileExtBoard:
                    case SourceFileExtFootprintsLibrary:
                    case SourceFileExtDesignRules:
                    case SourceFileExtSchematicsEdf:
                    case SourceFileExtSchematicsEds:
                        {
                            EDIF.EDIFLoader loader = new EDIF.EDIFLoader(false);
                            loader.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
                            designTree = new EDIF.EDIFNode(0);
                            loader.LoadFromFile(fileName, designTree as EDIF.EDIFNode);
                            Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loaded {0}", fileName));
                            result = true;
                            break;
                        }
                    case SourceFileExtSchematicLibrarySmb:
                        {
                            var loader = new SDKImporter.SMB.SMBLoader();
                            loader.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
                            designTree = new SDKImporter.SMB.SMBData(Path.GetFileNameWithoutExtension(fileName));
                            loader.LoadFromFile(fileName, designTree as SDKImporter.SMB.SMBData);
                            // An SMB file can load without error yet yield no Root; that case
                            // returns false, so LoadDocuments skips the file. Note that designTree
                            // stays set in that case.
                            if ((designTree as SDKImporter.SMB.SMBData).Root == null)
                            {
                                Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Could not load {0} - wrong format!", fileName));
                                result = false;
                            }
                            else
                            {
                                Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loaded {0}", fileName));
                                result = true;
                            }
                            break;
                        }
                    case SourceFileExtSchematicLibraryLaf:
                        {
                            var loader = new SDKImporter.LAF.LAFLoader();
                            loader.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
                            // Unlike SMB, LAF data is not checked after loading; reaching this
                            // point counts as success.
                            designTree = new SDKImporter.LAF.LAFData();
                            loader.LoadFromFile(fileName, designTree as SDKImporter.LAF.LAFData);

                            Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loaded {0}", fileName));
                            result = true;
                            break;
                        }
                    case SourceFileExtSchematicLibraryPrf:
                        {
                            // PRF and CDF use the same loader, which also receives the target
                            // document and the batch-wide ZukenFileDataShare. The two cases differ
                            // only in the flag passed to the LcdbData constructor: true for PRF,
                            // false for CDF.
                            var loader = new SDKImporter.LCDB.LcdbLoader(document, fileName);
                            loader.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
                            designTree = new SDKImporter.LCDB.LcdbData(true);
                            loader.LoadFromFile(fileName, share, designTree as SDKImporter.LCDB.LcdbData);

                            Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loaded {0}", fileName));
                            result = true;
                            break;
                        }
                    case SourceFileExtSchematicLibraryCdf:
                        {
                            var loader = new SDKImporter.LCDB.LcdbLoader(document, fileName);
                            loader.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
                            designTree = new SDKImporter.LCDB.LcdbData(false);
                            loader.LoadFromFile(fileName, share, designTree as SDKImporter.LCDB.LcdbData);

                            Handler_StatusHelper.Set_StatusText1Safe(loadStatus, string.Format("Loaded {0}", fileName));
                            result = true;
                            break;
                        }
                }
            }
            catch (ImporterException ex)
            {
                global::DXP.Utils.ShowMessage("Document loading error.\nFile : " + fileName + "\n" + ex.Message);
                designTree = null;
            }
            finally
            {
                Handler_StatusHelper.PercentEndSafe(loadStatus);
            }

            return result;
        }

        //==================================================================================================
        CRLib.Document CreateDocument(Project project, string fileName)
        {
            // Maps the extension, compared case-insensitively with its dot, to a new document of
            // the matching CRLib type. It throws ZukenException for any other extension, so
            // LoadDocuments fails on an unsupported file before trying to load it.
            var typeExt = Path.GetExtension(fileName);

            CRLib.Document document;
            if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtBoard)))
            {
                document = new CRLib.PCB.PCBBoard(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtFootprintsLibrary)))
            {
                document = new CRLib.PCB.PCBFootprintLibrary(project, fileName, projectManager.Options.ReportOption);
                // With UseCommonLibrary set, every library document (footprint or schematic) gets
                // the same destination name. LoadDocuments relies on this to skip renaming, so
                // these documents share one output library.
                if (projectManager.Options.UseCommonLibrary)
                {
                    document.DstFileName = projectManager.Options.LibraryName;
                }
            }
            else if(StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtDesignRules)))
            {
                // The design rules document keeps the destination name it was constructed with.
                // LoadDocuments later matches that name against boards to attach the rules.
                document = new CRLib.PCB.PCBDesignRulesDocument(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicsEdf)))
            {
                document = new CRLib.SCH.SCHDocument(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicsEds)))
            {
                document = new CRLib.SCH.SCHDocument(project, fileName, projectManager.Options.ReportOption);
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicLibraryLaf)))
            {
                document = new CRLib.SCH.SCHLibraryDocument(project, fileName, projectManager.Options.ReportOption);
                if (projectManager.Options.UseCommonLibrary)
                {
                    document.DstFileName = projectManager.Options.LibraryName;
                }
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicLibrarySmb)))
            {
                document = new CRLib.SCH.SCHLibraryDocument(project, fileName, projectManager.Options.ReportOption);
                if (projectManager.Options.UseCommonLibrary)
                {
                    document.DstFileName = projectManager.Options.LibraryName;
                }
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicLibraryPrf)))
            {
                document = new CRLib.SCH.SCHLibraryDocument(project, fileName, projectManager.Options.ReportOption);
                if (projectManager.Options.UseCommonLibrary)
                {
                    document.DstFileName = projectManager.Options.LibraryName;
                }
            }
            else if (StrUtils.SameText(typeExt, string.Format(".{0}", SourceFileExtSchematicLibraryCdf)))
            {
                document = new CRLib.SCH.SCHLibraryDocument(project, fileName, projectManager.Options.ReportOption);
                if (projectManager.Options.UseCommonLibrary)
                {
                    document.DstFileName = projectManager.Options.LibraryName;
                }
            }
            else
            {
                throw new ZukenException(string.Format("Unknown document extension: '{0}'.", typeExt));
            }
            return document;
        }

        //==================================================================================================
        DocumentBuilder CreateDocumentBuilder(CRLib.Document document, ZukenFileData designTree)
        {
            // Chooses the builder from the document's runtime type, testing the types in this
            // order: board, footprint library, design rules, schematic, schematic library. The
            // first matching cast wins.
            var pcbBoard = document as CRLib.PCB.PCBBoard;
            if (pcbBoard != null)
            {
                return new BoardBuilder(pcbBoard, designTree as EDIF.EDIFNode);
            }

            var pcbFootprintLibrary = document as CRLib.PCB.PCBFootprintLibrary;
            if (pcbFootprintLibrary != null)
            {
                return new FootprintsLibraryBuilder(pcbFootprintLibrary, designTree as EDIF.EDIFNode);
            }

            var pcbDesignRules = document as CRLib.PCB.PCBDesignRulesDocument;
            if (pcbDesignRules != null)
            {
                return new DesignRulesBuilder(pcbDesignRules, designTree as EDIF.EDIFNode);
            }

            var scDocument = document as CRLib.SCH.SCHDocument;
            if (scDocument != null)
            {
                return new SchematicsBuilder(scDocument, designTree as EDIF.EDIFNode);
            }

            var scLibraryDoc = document as CRLib.SCH.SCHLibraryDocument;
            if (scLibraryDoc != null)
            {
                // Schematic library documents all share one type, so the builder is chosen again
                // from the source file's extension. PRF and CDF both get the Lcdb builder, and LAF
                // and SMB each get their own.
                if (Path.GetExtension(scLibraryDoc.SrcFileName).Replace(".", "").Equals(SourceFileExtSchematicLibraryLaf, StringComparison.OrdinalIgnoreCase))
                {
                    return new SchematicLibraryBuilderLAF(scLibraryDoc, designTree);
                }
                if (Path.GetExtension(scLibraryDoc.SrcFileName).Replace(".", "").Equals(SourceFileExtSchematicLibrarySmb, StringComparison.OrdinalIgnoreCase))
                {
                    return new SchematicLibraryBuilderSMB(scLibraryDoc, designTree);
                }
                if (Path.GetExtension(scLibraryDoc.SrcFileName).Replace(".", "").Equals(SourceFileExtSchematicLibraryPrf, StringComparison.OrdinalIgnoreCase))
                {
                    return new SchematicLibraryBuilderLcdb(scLibraryDoc, designTree);
                }
                if (Path.GetExtension(scLibraryDoc.SrcFileName).Replace(".", "").Equals(SourceFileExtSchematicLibraryCdf, StringComparison.OrdinalIgnoreCase))
                {
                    return new SchematicLibraryBuilderLcdb(scLibraryDoc, designTree);
                }
                throw new ZukenException(string.Format("Unknown library file : {0}.", scLibraryDoc.SrcFileName));
            }

            // This point is reached only for a document type that CreateDocument never produces.
            throw new ZukenException(string.Format("Unknown document type: {0}.", document.GetType()));
        }

        //==================================================================================================
        bool BuildDocument(DocumentBuilder builder, RT_Importer.IHandler_Status buildStatus)
        {
            // Builds one document while reporting progress on buildStatus, and returns the
            // builder's own success flag. If Build throws, the exception propagates, but the
            // finally block still ends the percent range.
            Handler_StatusHelper.Set_StatusText1Safe(buildStatus, string.Format("Analysis {0} ...", builder.Document.SrcFileName));
            StatusHolder statusHolder = new StatusHolder(buildStatus);
            builder.OnProgress += new ProgressDelegate(statusHolder.ProgressHandler);
            try
            {
                bool result = builder.Build();
                Handler_StatusHelper.Set_StatusText1Safe(buildStatus, string.Format("Analyzed {0}", builder.Document.SrcFileName));
                return result;
            }
            finally
            {
                Handler_StatusHelper.PercentEndSafe(buildStatus);
            }
        }

        //==================================================================================================
        public override void LoadDocuments(List<string> fileNames, RT_Importer.IHandler_Status fullLoadStatus, RT_Importer.IHandler_Status loadStatus, RT_Importer.IHandler_Status buildStatus)
        {
            // Clears all three status handlers so that progress left over from an earlier batch
            // does not carry into this one.
            Handler_StatusHelper.PercentClearSafe(fullLoadStatus);
            Handler_StatusHelper.PercentClearSafe(loadStatus);
            Handler_StatusHelper.PercentClearSafe(buildStatus);
            Handler_StatusHelper.Set_StatusText1Safe(fullLoadStatus, "Full loading progress :");
            // Reserves two steps per input file. Each file that loads successfully adds one step
            // in the first loop, and each builder that is built adds one in the later loops.
            Handler_StatusHelper.PercentBeginSafe(fullLoadStatus, fileNames.Count * 2);
            var builders = new List<DocumentBuilder>();

            // Process headers
            var zukenFileDataShare = new ZukenFileDataShare();
            foreach (var fileName in fileNames)
            {
                #region Create document, load file and create builder

                //1. Create document
                var project = projectManager.Project;
                // The project takes its name from the first file processed, and only when no name
                // was set before.
                if (project.Name == null)
                {
                    project.Name = Path.GetFileNameWithoutExtension(fileName);
                }
                var document = CreateDocument(project, fileName);

                //2. Load file
                ZukenFileData designTree;
                // A failed load skips the rest of the loop body. That file's document is never
                // added to the project and gets no builder.
                if (LoadFile(fileName, loadStatus, document, zukenFileDataShare, out designTree) == false)
                {
                    continue;
                }

                //4. Change the name of the output document if another document with same type and name exists
                var dstFileName = document.DstFileName;
                // Renaming applies to every document except a library whose destination is the
                // common library name; those are meant to merge into one library and keep the
                // shared name. Example: three boards all named "top" end up as "top", "top(1)" and
                // "top(2)", because each candidate is formed from the original name plus a
                // counter, not from the previous candidate.
                if (dstFileName != projectManager.Options.LibraryName || (document as CRLib.SCH.SCHLibraryDocument == null && document as CRLib.PCB.PCBFootprintLibrary == null))
                {
                    int j = 0;
                    while (project.FindDocument(dstFileName, document.GetType()) != null)
                    {
                        ++j;
                        dstFileName = string.Format("{0}({1})", document.DstFileName, j);
                    }
                }
                document.DstFileName = dstFileName;
                // The document is added only after its name is final, so later FindDocument calls
                // in this loop see the unique name.
                project.AddDocument(document);

                //5. Create document builder
                var builder = CreateDocumentBuilder(document, designTree);
                builders.Add(builder);

                // Get footprint library from board path
                if (document as CRLib.PCB.PCBBoard != null && global::DXP.GlobalVars.Client != null && global::DXP.GlobalVars.Client.InTestMode())
                {
                    var footprintLibraryName = Path.ChangeExtension(fileName, SourceFileExtFootprintsLibrary);
                    if (File.Exists(footprintLibraryName))
                    {
                        CRLib.Document footprintLibraryDocument = CreateDocument(project, footprintLibraryName);
                        ZukenFileData footprintLibraryFileData;
                        if (footprintLibraryDocument != null && LoadFile(footprintLibraryName, loadStatus, footprintLibraryDocument, zukenFileDataShare, out footprintLibraryFileData))
                        {
                            project.AddDocument(footprintLibraryDocument);
                            var footprintLibraryBuilder = CreateDocumentBuilder(footprintLibraryDocument, footprintLibraryFileData);
                            builders.Add(footprintLibraryBuilder);
                        }
                    }
                }

                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);

                #endregion
            }

            // Build libraries
            foreach (FootprintsLibraryBuilder builder in builders.OfType<FootprintsLibraryBuilder>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            // Build design rules files
            foreach (DesignRulesBuilder builder in builders.OfType<DesignRulesBuilder>())
            {
                bool builderResult = this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);

                // After build if resul is true -> set design rules files to board.
                if (builderResult)
                {
                    var designRulesDocument = builder.Document as CRLib.PCB.PCBDesignRulesDocument;
                    var board = projectManager.Project.FindDocument(designRulesDocument.DstFileName, typeof(CRLib.PCB.PCBBoard)) as CRLib.PCB.PCBBoard;
                    if (board != null)
                    {
                        board.DesignRules = designRulesDocument;
                    }
                }
            }

            // Build boards
            foreach (BoardBuilder builder in builders.OfType<BoardBuilder>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            // Build schematics
            foreach (SchematicsBuilder builder in builders.OfType<SchematicsBuilder>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            // Build schematic libraries
            foreach (SchematicLibraryBuilderLAF builder in builders.OfType<SchematicLibraryBuilderLAF>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }
            foreach (SchematicLibraryBuilderSMB builder in builders.OfType<SchematicLibraryBuilderSMB>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }
            foreach (SchematicLibraryBuilderLcdb builder in builders.OfType<SchematicLibraryBuilderLcdb>())
            {
                this.BuildDocument(builder, buildStatus);
                Handler_StatusHelper.PercentIncSafe(fullLoadStatus, 1);
            }

            // The full-load range is closed here, whether or not every reserved step was used.
            Handler_StatusHelper.PercentEndSafe(fullLoadStatus);
        }

        //==================================================================================================
        public override void ImportLoaded(string outputDir, RT_Importer.IHandler_Status fullImportStatus, RT_Importer.IHandler_Status importStatus)
        {
            // Only the overall status is cleared here; the manager handles both handlers while it
            // writes the project into outputDir.
            Handler_StatusHelper.PercentClearSafe(fullImportStatus);
            projectManager.ImportProjects(outputDir, fullImportStatus, importStatus);
        }

        //==================================================================================================
        public override void ClearLoaded()
        {
            // Discards everything that LoadDocuments added to the project.
            projectManager.Clear();
        }

        //==================================================================================================
        #region Base overrides

        protected override string Get_Name_Impl()
        {
            return "Zuken CR-5000";
        }

        protected override string Get_Description_Impl()
        {
            return "Zuken CR-5000 Design Files";
        }

        /// <summary>
        /// Returns the text after the last dot, so ".pcf" gives "pcf". Null, empty, a string with
        /// no dot, or one ending in a dot all give an empty string.
        /// </summary>
        private string RemoveDot(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }
            int lastDotIndex = extension.LastIndexOf('.');
            // If there are no dots, or the dot is the last character.
            if (lastDotIndex == -1 || lastDotIndex == extension.Length - 1)
            {
                return string.Empty;
            }

            return extension.Substring(lastDotIndex + 1);
        }

        /// <summary>
        /// Returns the kind for a file, or an empty string when the file cannot be imported. The
        /// file must exist and have a non-empty extension. Some kinds also require the extra checks
        /// below.
        /// </summary>
        protected override string GetDocKindForDocument_Impl(string argFilePath)
        {
            if (!File.Exists(argFilePath))
            {
                return string.Empty;
            }

            string upperCaseExtension = RemoveDot(Path.GetExtension(argFilePath)).ToUpper();
            if (string.IsNullOrEmpty(upperCaseExtension))
            {
                return string.Empty;
            }

            switch (upperCaseExtension)
            {
                case SourceFileExtBoard:
                    return DocKindBoardPcf;
                case SourceFileExtFootprintsLibrary:
                    return DocKindFootprintsLibraryFtf;
                case SourceFileExtDesignRules:
                    return DocKindDesignRulesRuf;
                case SourceFileExtSchematicsEds:
                    return DocKindSchematicsEds;
                case SourceFileExtSchematicsEdf:
                    return DocKindSchematicsEdf;
                case SourceFileExtSchematicLibraryPrf:
                    return DocKindSchematicLibraryPrf;
                case SourceFileExtSchematicLibraryCdf:
                    return DocKindSchematicLibraryCdf;
                // A LAF file counts as importable only when a CDF file with the same path and name
                // sits beside it. Otherwise the user is shown a message and an empty kind is
                // returned.
                case SourceFileExtSchematicLibraryLaf:
                    {
                        var fileName = Path.ChangeExtension(argFilePath, SourceFileExtSchematicLibraryCdf);
                        if (File.Exists(fileName))
                        {
                            return DocKindSchematicLibraryLaf;
                        }
                        global::DXP.Utils.ShowMessage(string.Format("Required file {0} not found!", fileName));
                        return string.Empty;
                    }
                case SourceFileExtSchematicLibrarySmb:
                    {
                        // For SMB the first line must start with "$Version", ignoring case; an
                        // empty file gives a null line and fails. The reader is told to detect the
                        // encoding from a byte-order mark.
                        using (StreamReader sr = new StreamReader(argFilePath, true))
                        {
                            string firstLine = sr.ReadLine();
                            if (firstLine != null && firstLine.StartsWith("$Version", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                return DocKindSchematicLibrarySmb;
                            }
                            else
                            {
                                global::DXP.Utils.ShowMessage(string.Format("File {0} has wrong structure and could not be imported!", argFilePath));
                                return string.Empty;
                            }
                        }
                    }
                default:
                    return string.Empty;
            }
        }

        protected override bool CanImportFile_Impl(string argFilePath)
        {
            // This runs the same checks as GetDocKindForDocument_Impl, so asking whether a LAF or
            // SMB file can be imported may also show its error message.
            return !string.IsNullOrEmpty(GetDocKindForDocument_Impl(argFilePath));
        }

        #endregion //Base overrides
    }

    //==================================================================================================
    class StatusHolder
    {
        RT_Importer.IHandler_Status statusHandler;
        /// <summary>
        /// Holds the last percent that was reported, starting at 0. Only the difference from this
        /// value is ever added to the handler.
        /// </summary>
        int lastPercent;
        public StatusHolder(RT_Importer.IHandler_Status statusHandler)
        {
            this.statusHandler = statusHandler;
            // Starting a 100-step range on the handler is a side effect of construction, so each
            // new holder restarts progress on that handler.
            Handler_StatusHelper.PercentBeginSafe(this.statusHandler, 100);
        }

        public void ProgressHandler(object sender, ProgressEventArgs e)
        {
            // Example: 30 of 120 gives 25, so the handler is advanced by 25. A later event with 36
            // of 120 gives 30, which adds only 5. If the percent stays the same or drops, nothing
            // is sent and lastPercent is left unchanged.
            int percent = (int)((float)e.TotalProgressed / e.TotalCount * 100.0f);
            int var = percent - lastPercent;
            if (var > 0)
            {
                Handler_StatusHelper.PercentIncSafe(statusHandler, var);
                lastPercent = percent;
            }
        }
    }
}

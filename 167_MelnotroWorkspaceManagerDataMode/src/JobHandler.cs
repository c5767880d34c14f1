/*
 * Drives one output job from an output configuration. A factory picks a specialised handler from
 * the document kinds and set name the configuration supports. Each handler then builds a TOC tree,
 * produces page objects, streams pages to a publisher or writes HTML files. ProduceTOC creates the
 * root and job node that subclass overrides extend, so overrides call it first. ProducePages fills
 * Pages, and CalculateYExtents then gives every page with the same key the same vertical extent.
 */
using System;
using System.IO;
using System.Text;
using PCB;
using Path = System.IO.Path;
using Melnotro.WorkspaceManager.Core;

using DialogManager.Interfaces;
using DXP;
using RT_Outputs;
using RT_PCB;
using RT_Workspace;
using WS_BasicDeclarations;



namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class JobHandler
    {
        public const string CNodeRoot = "Root";
        public const string CGeneratingTOCStatus = "Generating TOC for: ";
        public const string CGeneratingStatus = "Generating: ";
        public const string CGerberSetName = "Gerber";
        public const string CODBSetName = "ODB";
        /// <summary>
        /// Captions for group nodes; BOMJobHandler uses Components for its component group.
        /// </summary>
        public const string CNodePins = "Pins";
        public const string CNodeNetLabels = "NetLabels";
        public const string CNodePorts = "Ports";
        public const string CNodeComponents = "Components";
        public const string CNodeNets = "Nets";
        /// <summary>
        /// Attribute text set on the job node to show whether the job covers all documents or only
        /// the selected one.
        /// </summary>
        public const string CAttributeAllDocs = "All Documents";
        public const string CAttributePhysical = "Physical";
        public const string CAttributeLogical = "Logical";
        public const string CAttributeSelected = "Selected Document";
        public const string CSCHKeyHeaderComponent = "CO";
        public const string CSCHKeyHeaderNetLabel = "NL";
        public const string CSCHKeyHeaderPin = "PI";
        public const string CSCHKeyHeaderPort = "PO";
        /// <summary>
        /// Project passed to the constructor; the variant and path lookups search it.
        /// </summary>
        protected IProject project;

        /// <summary>
        /// Read by ProduceHTML to choose the HTML page name. "[Project]" anywhere in it selects the
        /// project file. An empty value selects the project file or the default document string.
        /// </summary>
        private string fSaveDocumentPath;
        private string fSaveOutputPath;
        private TPrintWhat fSavePrintWhat;
        private bool fSaveSkipColorCheck;
        private IProjectVariant fSaveProjectVariant;
        private TDesignatorDisplayMode fSavePCBDesignatorDisplayMode;

        /// <summary>
        /// Document the job works on; HasValidFile counts a non-null value as valid.
        /// </summary>
        protected RT_Workspace.IDocument fDocument;
        protected PublishSettings fPublishSettings;
        private TDataSourceKind fDataSourceKind;
        /// <summary>
        /// Job node under the TOC root, created by ProduceTOC. Subclasses attach groups and
        /// attributes to it, so it is null until ProduceTOC has run.
        /// </summary>
        protected ITOCNode fJobNode;
        private bool fLocallyLoaded;

        /// <summary>
        /// The order of tests matters: a configuration supporting several document kinds gets the
        /// handler for the first kind matched. SCH is checked first, and a plain JobHandler is the
        /// fallback. Within SCH and PCB, specific set names or 3D print and video outputs choose a
        /// subclass before the kind's general handler. For example, a PCB configuration named
        /// "Design Rules Check" gets a DRCJobHandler, while any other name that is not a 3D output
        /// gets a PCBJobHandler.
        /// </summary>
        public static JobHandler CreateHandlerForJob(IProject aProject, string aOutJobFilePath,
            OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
        {
            if (aOutputConfiguration.IsSupportedDocumentFileKind("SCH"))
            {
                if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName,
                    "BOM_PartType"))
                {
                    return new BOMJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                        loadSchDocs);
                }
                if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName,
                    "Electrical Rules Check"))
                {
                    return new ERCJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                        loadSchDocs);
                }
                return new SCHJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("OPENBUS"))
            {
                return new OpenBusJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                    loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("PCB"))
            {
                if (aOutputConfiguration.PredefinedOutput.IsPCB3DPrintOutput() ||
                    aOutputConfiguration.PredefinedOutput.IsPCB3DVideoOutput())
                {
                    return new PCB3DJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                        loadSchDocs);
                }
                if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName,
                    "Design Rules Check"))
                {
                    return new DRCJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                        loadSchDocs);
                }
                if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName,
                    "Differences Report"))
                {
                    return new DiffJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings,
                        loadSchDocs);
                }
                if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName,
                    "Board Stack Report"))
                {
                    return new BoardStackReportJobHandler(aProject, aOutJobFilePath, aOutputConfiguration,
                        aPublishSettings, loadSchDocs);
                }
                return new PCBJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("SIMDATA"))
            {
                return new SDFJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("HarnessWiringDiagram"))
            {
                return new WirJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("HarnessLayoutDrawing"))
            {
                return new LdrJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            if (aOutputConfiguration.IsSupportedDocumentFileKind("ESD"))
            {
                return new EsdJobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
            }
            return new JobHandler(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs);
        }

        /// <summary>
        /// Starts as the inverse of loadSchDocs. The PreProcess overrides therefore load schematic
        /// documents only when the caller asked for it, and only once.
        /// </summary>
        public bool SchDocsHaveBeenLoaded { get; protected set; }
        public OutputConfiguration OutputConfiguration { get; protected set; }
        public string OutJobFilePath { get; private set; }
        public ITOCNode TOC { get; private set; }
        /// <summary>
        /// Pages collected by ProducePages; CanProduceTOC treats a non-empty list as enough to
        /// build a TOC.
        /// </summary>
        public ConnectiveList Pages { get; protected set; }

        /// <summary>
        /// Starts with an empty page list and no TOC; the document and job node are left for later
        /// steps.
        /// </summary>
        public JobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration,
            PublishSettings aPublishSettings, bool loadSchDocs)
        {
            project = aProject;
            OutJobFilePath = aOutJobFilePath;
            OutputConfiguration = aOutputConfiguration;
            fPublishSettings = aPublishSettings;
            Pages = new ConnectiveList();
            TOC = null;
            fLocallyLoaded = false;
            this.SchDocsHaveBeenLoaded = !loadSchDocs;
        }

        /// <summary>
        /// Returns the first variant whose description matches s, or null when none matches or the
        /// project has no variants.
        /// </summary>
        private IProjectVariant GetProjectVariantFromString(string s)
        {
            for (int i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                IProjectVariant lProjectVariant = project.DM_ProjectVariants(i);
                if (StringUtils.SameText(s, lProjectVariant.DM_Description()))
                {
                    return lProjectVariant;
                }
            }

            return null;
        }

        /// <summary>
        /// Tries each source in order and returns the first document found. An explicit path other
        /// than the two placeholders is looked up by name or full path. "[ActiveBOM Document]" uses
        /// the first live BOM document. Documentation and report outputs then stop and return null.
        /// Otherwise the configuration's single valid document is tried, then its first valid
        /// document.
        /// </summary>
        private IDocument GetDocumentFromOutputConfiguration()
        {
            IDocument lSelectedDocument = null;
            if (!string.IsNullOrEmpty(OutputConfiguration.DocumentPath) &&
                !StringUtils.SameText(OutputConfiguration.DocumentPath, "[ActiveBOM Document]") &&
                !StringUtils.SameText(OutputConfiguration.DocumentPath, "[PCB Document]"))
            {
                // An explicit path that matches nothing yields null without trying the later
                // sources.
                return GetDocumentFromPath(OutputConfiguration.DocumentPath);
            }

            if (StringUtils.SameText(OutputConfiguration.DocumentPath, "[ActiveBOM Document]"))
            {
                BasicUtils.ObjectSupports<IDocument>(OutputConfiguration.GetFirstLiveBOMDocument(), out lSelectedDocument);
                if (lSelectedDocument != null)
                    return lSelectedDocument;
            }

            TOutputCategory lOutputCategory = OutputConfiguration.PredefinedOutput.SetCategory;
            if (lOutputCategory == TOutputCategory.eOutput_Documentation ||
                lOutputCategory == TOutputCategory.eOutput_Report)
            {
                return lSelectedDocument;
            }

            BasicUtils.ObjectSupports<IDocument>(OutputConfiguration.GetSingleValidDocument(), out lSelectedDocument);
            if (lSelectedDocument != null)
            {
                return lSelectedDocument;
            }

            if (OutputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles))
            {
                BasicUtils.ObjectSupports<IDocument>(OutputConfiguration.GetFirstValidDocument(), out lSelectedDocument);
                if (lSelectedDocument != null)
                {
                    return lSelectedDocument;
                }
            }

            BasicUtils.ObjectSupports<IDocument>(OutputConfiguration.GetFirstValidDocument(), out lSelectedDocument);
            return lSelectedDocument;
        }

        protected void SetOutputPath(string aPath)
        {
            Project lProject = project.ToClass<Project>();
            // EndIgnoreUpdate sits in finally so the project does not stay in ignore-update mode
            // if the assignment throws.
            lProject.BeginIgnoreUpdate();
            try
            {
                lProject.OutputPath = fSaveOutputPath;
            }
            finally
            {
                lProject.EndIgnoreUpdate();
            }
        }

        /// <summary>
        /// Logical documents are searched before generated ones. The first whose file name or full
        /// path matches documentPath is returned; null if none does.
        /// </summary>
        private IDocument GetDocumentFromPath(string documentPath)
        {
            for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                IDocument lDocument = project.DM_LogicalDocuments(i);
                if (StringUtils.SameText(documentPath, lDocument.DM_FileName()) ||
                    StringUtils.SameText(documentPath, lDocument.DM_FullPath()))
                {
                    return lDocument;
                }
            }

            for (int i = 0; i < project.DM_GeneratedDocumentCount(); i++)
            {
                IDocument lDocument = project.DM_GeneratedDocuments(i);
                if (StringUtils.SameText(documentPath, lDocument.DM_FileName()) ||
                    StringUtils.SameText(documentPath, lDocument.DM_FullPath()))
                {
                    return lDocument;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces any earlier TOC with a new root, so calling this again discards the previous
        /// tree. BOM handlers get a BOM-specific job node. The configuration then adds its own
        /// nodes when it supports TOC generation.
        /// </summary>
        public virtual void ProduceTOC()
        {
            TOC = new TOCObject(CNodeRoot);
            BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(TCommonAVI.aviFindFolder,
                GetStatusString(CGeneratingTOCStatus, OutputConfiguration.ViewName));
            if (this is BOMJobHandler)
            {
                fJobNode = BomTOCObject.Create(TOC, OutputConfiguration.ViewName);
            }
            else
            {
                fJobNode = TOCCreatorBase.Create(TOC, OutputConfiguration.ViewName);
            }

            if (this.OutputConfiguration.SupportsGenerateTOC())
            {
                OutputConfiguration.GenerateTOC(fJobNode);
            }
        }

        /// <summary>
        /// Appends viewName only when it is given and differs from generatorName. ("Generating: ",
        /// "BOM", "Assembly") gives "Generating: BOM Assembly", while ("Generating: ", "BOM",
        /// "BOM") gives "Generating: BOM".
        /// </summary>
        private string GetStatusString(string prefix, string generatorName, string viewName = "")
        {
            var lStatus = prefix + generatorName;
            if (!string.IsNullOrEmpty(viewName) && !StringUtils.SameText(generatorName, viewName))
            {
                lStatus = lStatus + " " + viewName;
            }

            return lStatus;
        }

        /// <summary>
        /// Writes the output files into aTargetFilePath and returns the path of the HTML page
        /// expected there. With no configuration it returns an empty string without generating
        /// anything.
        /// </summary>
        public string ProduceHTML(IProject aProject, string aTargetFilePath)
        {

            if ((OutputConfiguration == null))
            {
                return string.Empty;
            }

            try
            {
                string lComputedDocumentPath = string.Empty;
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(TCommonAVI.aviFindFolder,
                    GetStatusString(CGeneratingStatus, OutputConfiguration.GeneratorName(),
                        OutputConfiguration.ViewName));
                // && binds tighter than ||. A saved path containing "[Project]" always uses the
                // project file. An empty saved path uses the project file only when the
                // configuration supports the project as data source; otherwise the default
                // document string is used.
                if (this.fSaveDocumentPath.Contains("[Project]", StringComparison.OrdinalIgnoreCase)
                    || string.IsNullOrEmpty(this.fSaveDocumentPath) && OutputConfiguration.SupportsProjectAsDataSource())
                {

                    lComputedDocumentPath = aProject.DM_ProjectFullPath();
                }
                else if (string.IsNullOrEmpty(this.fSaveDocumentPath))
                {
                    lComputedDocumentPath = OutputConfiguration.GetDefaultDocumentString();
                }
                else
                {
                    lComputedDocumentPath = this.fSaveDocumentPath;
                }

                // Only the file name with an .html extension is kept, so "C:\Proj\Main.SchDoc"
                // becomes "Main.html".
                lComputedDocumentPath = Path.ChangeExtension(lComputedDocumentPath, ".html");
                lComputedDocumentPath = Path.GetFileName(lComputedDocumentPath);
                OutputConfiguration.Generate_OutputFiles(aTargetFilePath, new TOutputFlags(), "");
                // Joined with a backslash, so a target "C:\Out" gives "C:\Out\Main.html".
                return aTargetFilePath + "\\" + lComputedDocumentPath;
            }
            finally
            {
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(String.Empty);
            }
        }

        /// <summary>
        /// Returns false without generating when there is no configuration, when DoSkipGenerator
        /// returns true, or when the output cannot generate files. Otherwise it returns the result
        /// of Generate_MetaPages for the given publisher.
        /// </summary>
        public bool StreamPages(Publisher publisher)
        {
            bool lResult = false;
            if (this.OutputConfiguration == null)
            {
                return lResult;
            }

            try
            {
                if (DoSkipGenerator())
                {
                    return lResult;
                }

                BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(TCommonAVI.aviFindFolder,
                    GetStatusString(CGeneratingStatus, OutputConfiguration.GeneratorName(),
                        OutputConfiguration.ViewName));
                if (OutputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles))
                {
                    BasicUtils.ObjectSupports<IPublisher>(publisher, out IPublisher lPublisher);
                    lResult = this.OutputConfiguration.Generate_MetaPages(
                        lPublisher,
                        new TOutputFlags(),
                        false
                    );
                }
            }
            finally
            {
                // Also runs on the early return after DoSkipGenerator, so the status dialog's
                // current file is cleared on that path too.
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(String.Empty);
            }

            return lResult;
        }

        /// <summary>
        /// True when pages have already been produced or when the configuration can build its own
        /// TOC nodes.
        /// </summary>
        public virtual bool CanProduceTOC()
        {
            return Pages.Count > 0 || OutputConfiguration.SupportsGenerateTOC();
        }

        private bool DoSkipGenerator()
        {
            PredefinedOutput lPredefinedOutput = null;
            if (OutputConfiguration != null && lPredefinedOutput != null &&
                lPredefinedOutput.IsSupportedDocumentKind("PCB") &&
                lPredefinedOutput.SetCategory == TOutputCategory.eOutput_Fabrication &&
                (string.Equals(lPredefinedOutput.SetName, CGerberSetName) ||
                 string.Equals(lPredefinedOutput.SetName, CODBSetName)) && lPredefinedOutput.OutputModule != null &&
                (string.Equals(lPredefinedOutput.OutputModule.Name, CGerberSetName) ||
                 string.Equals(lPredefinedOutput.OutputModule.Name, CODBSetName))
                )
            {
                RT_PCB.IPCB_Board lPCBBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(OutputConfiguration.DocumentPath);
                if (lPCBBoard != null && lPCBBoard.GetState_ObjectID() == TObjectId.eBoardObject)
                {
                    return lPCBBoard.ReportStackupCompatibilityForEmbeddedBoards(false);
                }
            }

            return false;
        }

        /// <summary>
        /// A job counts as valid when its data source is the whole project or when a document has
        /// been resolved.
        /// </summary>
        public bool HasValidFile()
        {
            return fDataSourceKind == TDataSourceKind.eDataSourceKind_Project || fDocument != null;
        }

        /// <summary>
        /// Documentation outputs are dropped when the Schematic_Editor technology set is
        /// unavailable. The configuration's pages are appended to Pages without clearing it first,
        /// and CalculateYExtents then runs over the whole list.
        /// </summary>
        public void ProducePages(bool isExportToPDF = false)
        {
            if ((OutputConfiguration == null))
            {
                return;
            }

            if ((OutputConfiguration.PredefinedOutput != null) &&
                (OutputConfiguration.PredefinedOutput.SetCategory == TOutputCategory.eOutput_Documentation) &&
                (!RtUtils.IsTechnologySetSupported("Schematic_Editor")))
            {
                return;
            }

            try
            {
                if (DoSkipGenerator())
                {
                    return;
                }

                BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(TCommonAVI.aviFindFolder,
                    GetStatusString(CGeneratingStatus, OutputConfiguration.GeneratorName(),
                        OutputConfiguration.ViewName));

                if (OutputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles))
                {
                    // No publisher is passed, so the pages are built inside the configuration and
                    // then read out by index.
                    this.OutputConfiguration.Generate_MetaPages(null, new TOutputFlags(), isExportToPDF);

                    for (int i = 0; i < OutputConfiguration.PageCount(); i++)
                    {
                        Pages.Add(OutputConfiguration.GetPage(i));
                    }

                    CalculateYExtents();
                }
            }
            finally
            {
                BasicUtils.TheWorkspace.DialogManager.StatusDialog().SetCurrentFile(String.Empty);
            }
        }

        /// <summary>
        /// Groups pages by UniqueKey and gives each page in a group the group's full height: the
        /// highest viewport Top minus the lowest viewport Bottom. For example, two pages sharing a
        /// key with viewports Top 100/Bottom 20 and Top 80/Bottom -10 both get 100 - (-10) = 110.
        /// </summary>
        protected virtual void CalculateYExtents()
        {
            var lDocumentPages = new TStringList();
            // A sorted list that accepts duplicates places pages with equal keys next to each
            // other, which the grouping loop below relies on.
            lDocumentPages.Sorted = true;
            lDocumentPages.Duplicates = DXP.Types.TDuplicates.dupAccept;
            for (int i = 0; i < Pages.Count; ++i)
            {
                GeneratedPage lPage = (GeneratedPage)Pages[i];
                lDocumentPages.AddObject(lPage.UniqueKey, lPage);
            }

            string lDocumentPath = string.Empty;
            int lYExtent = 0;
            for (int i = 0; i < lDocumentPages.Count; ++i)
            {
                GeneratedPage lPage = (GeneratedPage)lDocumentPages.Objects[i];
                string lCandidatePath = lDocumentPages.Strings[i];
                // Pages after the first in a group reuse the extent already computed. Because
                // lDocumentPath starts empty, a page whose key is empty also takes this branch and
                // gets 0.
                if (string.Equals(lDocumentPath, lCandidatePath))
                {
                    lPage.MaxYExtent = lYExtent;
                }
                else
                {
                    // Seeded with extreme values so the first page's Top and Bottom replace them.
                    int lTopExtent = int.MinValue;
                    int lBottomExtent = int.MaxValue;
                    for (int j = i; j < lDocumentPages.Count; ++j)
                    {
                        // Scans forward from the group's first page and stops where the key
                        // changes.
                        if (!string.Equals(lDocumentPages.Strings[j], lCandidatePath))
                        {
                            break;
                        }

                        GeneratedPage lWeirdPage = (GeneratedPage)lDocumentPages.Objects[j];
                        lTopExtent = Math.Max(lTopExtent, lWeirdPage.ViewPort.Top);
                        lBottomExtent = Math.Min(lBottomExtent, lWeirdPage.ViewPort.Bottom);
                    }

                    lDocumentPath = lCandidatePath;
                    lYExtent = lTopExtent - lBottomExtent;
                    lPage.MaxYExtent = lYExtent;
                }
            }
        }

        /// <summary>
        /// Replaces each of * + , - . / [ ] _ with '0' and keeps every other character, so the
        /// length is unchanged. "BCR1_A.2" becomes "BCR10A02".
        /// </summary>
        protected string FormatKey(string aKey)
        {
            var lBuilder = new StringBuilder(aKey);
            int lLength = lBuilder.Length;
            for (int i = 0; i < lLength; i++)
            {
                char charBuilder = lBuilder[i];
                if (charBuilder == '*' ||
                    charBuilder == '+' ||
                    charBuilder == ',' ||
                    charBuilder == '-' ||
                    charBuilder == '.' ||
                    charBuilder == '/' ||
                    charBuilder == '[' ||
                    charBuilder == ']' ||
                    charBuilder == '_')
                {
                    lBuilder[i] = '0';
                }
            }

            return lBuilder.ToString();
        }

        /// <summary>
        /// Returns "?" for a net item with no owning logical net, otherwise that net's full name.
        /// </summary>
        protected string GetNetItemFullNetName(INetItem aNetItem)
        {
            INet lNet = aNetItem.DM_OwnerNetLogical();
            if (lNet == null)
            {
                return "?";
            }

            return lNet.DM_FullNetName();
        }
    }
}

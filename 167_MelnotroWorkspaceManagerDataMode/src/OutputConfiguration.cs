/*
 * Holds one output entry of an output job and drives a native output generator through a bracketed
 * generation session. PreProcess saves the project's output path, print selection, current variant
 * and document path, resolves the data source, and then opens the session through
 * BeginOutputGeneration. PostProcess closes the session and restores what was saved, so the two
 * calls must be paired. BeginOutputGeneration and FinishOutputGeneration share a nesting counter,
 * so only the outermost pair loads the document, obtains and configures the generator and later
 * finalizes and releases it. Between them, file generation, file-name prediction, property
 * dialogs, metafile page capture and printing all go through the current generator. Each enabled
 * output medium carries a print order that is kept unique across the group's views.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.WorkspaceManager.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class OutputConfiguration : Connective
    {
        /// <summary>
        /// Process name passed to Logger.LogStartProcess and LogStopProcess, so every
        /// BeginOutputGeneration call and its matching FinishOutputGeneration call log under the
        /// same name with the current DocumentPath.
        /// </summary>
        private const string ProcessNameOutputGeneration = "OutputGeneration";

        /// <summary>
        /// Set only by the constructor and may be null. Most members test PredefinedOutput for null
        /// first and fall back to false, null or an empty string.
        /// </summary>
        private PredefinedOutput fPredefinedOutput;
        /// <summary>
        /// Created by the Delphi object factory in the constructor. Generator defaults are written
        /// into it at most once, guarded by PageOptionDefaultHasBeenSet, and it can be loaded from
        /// or saved to a schematic "PageSetup" parameter.
        /// </summary>
        public WS_Interfaces.IWSM_PageOptions PageOptions { get; private set; }
        public PredefinedOutput PredefinedOutput { get { return fPredefinedOutput; } }
        public string ViewName { get; set; }
        public string DocumentPath { get; set; }
        /// <summary>
        /// The getter does not return the stored value: it computes the effective variant from the
        /// output group's variant scope in GetState_VariantName. The setter writes FVariantName, so
        /// a value just written can read back differently or as empty.
        /// </summary>
        public string VariantName
        {
            get { return GetState_VariantName(); }
            set { this.FVariantName = value; }
        }
        /// <summary>
        /// Raw variant name as configured for this entry. CopyTo copies it and IsEqualTo compares
        /// it, whereas VariantName returns the effective variant after scope and fabrication rules
        /// are applied.
        /// </summary>
        public string FVariantName;
        /// <summary>
        /// Supplies PixelsPerInchX and PixelsPerInchY when a captured metafile page's pixel size is
        /// converted to hundredths of a millimetre for a virtual printer.
        /// </summary>
        public RT_Outputs.TInputValues InputValues;
        public OutputGroup OutputGroup { get; set; }
        public bool Default { get; set; }
        /// <summary>
        /// Once true, BeginOutputGeneration and SetPageDefaultsIfNecessary no longer ask the
        /// generator for default page options. It is also set when page options are imported from a
        /// schematic "PageSetup" parameter, so those values are not overwritten by defaults.
        /// </summary>
        public bool PageOptionDefaultHasBeenSet { get; set; }
        /// <summary>
        /// Written by PreProcess from the resolved data source. GetActiveTargetString reads it to
        /// choose between the document description and the project description.
        /// </summary>
        public WS_BasicDeclarations.TDataSourceKind ActiveDataSourceKind { get; set; }
        /// <summary>
        /// DocumentPath as it stood before PreProcess replaced placeholders such as "[Project]"
        /// with a real path.
        /// </summary>
        public string OriginalDocumentPath { get; set; }
        /// <summary>
        /// Non-null only between the outermost BeginOutputGeneration and a FinishOutputGeneration
        /// that releases it. Most generation, prediction and dialog members do nothing, or return a
        /// default, while it is null.
        /// </summary>
        public RT_Outputs.IOutputGenerator FCurrentOutputGenerator { get; private set; }
        /// <summary>
        /// When set, parameters are read from and written to this shared configuration instead of
        /// this entry's own Parameters list, both when importing from and exporting to the
        /// generator.
        /// </summary>
        public OutputConfiguration SharedConfiguration { get; set; }
        /// <summary>
        /// If not null or empty, the generator will use the specified target file name
        /// instead of computing one. Used to override the automatically generated
        /// output filenames (e.g. "schematic.pdf") with a custom one, e.g. to put
        /// something human readable like "Schematic and BOM".
        /// </summary>
        public string GenExplicitTargetFileName { get; set; }
        /// <summary>
        /// Sorted list of the output medium names this entry is enabled for, with the print order
        /// stored as an int in each name's Objects slot. Duplicates are ignored, so adding a name
        /// that is already present leaves the list unchanged.
        /// </summary>
        public DXP.TStringList FEnabledOutputMediumNames { get; private set; }
        /// <summary>
        /// Main output category (i.e. named output in the Output job fie)
        /// </summary>
        public RT_Workspace.TOutputCategory FOutputCategory { get; private set; }
        /// <summary>
        /// Starts as the predefined output's category, or eOutput_Other when no predefined output
        /// is given.
        /// </summary>
        public RT_Workspace.TOutputCategory OutputCategory { get { return FOutputCategory; } set { FOutputCategory = value; } }
        /// <summary>
        /// Stays null until InitOutputValues creates it. InitOutputValues then does nothing on any
        /// later call.
        /// </summary>
        public RT_Outputs.IOutputValues OutputValues { get; protected set; }
        /// <summary>
        /// Variant used when the output group's scope is eVariantScope_DefinedForEachOutput,
        /// provided the output supports variants.
        /// </summary>
        public string ConfigurationLevelVariant { get; set; }

        /// <summary>
        /// Fixed at construction and has no setter outside this class.
        /// </summary>
        public bool ProjectConfiguration { get; private set; }

        /// <summary>
        /// Passes null to the Connective base and sets every field to a known empty state. The
        /// generator, nesting count and saved-state fields start cleared, so the first
        /// BeginOutputGeneration call is treated as the outermost one.
        /// </summary>
        public OutputConfiguration(OutputGroup aOutputGroup, string aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration) : base(null)
        {

            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdCamOutputDoc;

            ViewName = aViewName;
            this.OutputGroup = aOutputGroup;
            OutputValues = null;
            // The medium list is sorted so IndexOf finds names by lookup. dupIgnore makes a
            // repeated AddObject of the same name a no-op instead of a second entry.
            FEnabledOutputMediumNames = new DXP.TStringList();
            FEnabledOutputMediumNames.Sorted = true;
            FEnabledOutputMediumNames.Duplicates = DXP.Types.TDuplicates.dupIgnore;
            Default = false;
            DocumentPath = string.Empty;
            FVariantName = string.Empty;
            ConfigurationLevelVariant = string.Empty;
            PageOptionDefaultHasBeenSet = false;

            fPredefinedOutput = aPredefinedOutput;
            // Category defaults to eOutput_Other and is replaced by the predefined output's
            // SetCategory only when one is supplied.
            FOutputCategory = RT_Workspace.TOutputCategory.eOutput_Other;
            if (aPredefinedOutput != null)
            {
                FOutputCategory = aPredefinedOutput.SetCategory;
            }

            fGeneratedPages = new ConnectiveList();
            fCreatingMetafiles = false;
            FCurrentOutputGenerator = null;
            generatorNestingCount = 0;
            // Each configuration gets its own page options object from the factory. CopyTo
            // transfers settings between these objects as a parameter string, not by sharing the
            // object.
            PageOptions = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreatePageOptions();
            ActiveDataSourceKind = WS_BasicDeclarations.TDataSourceKind.eDataSourceKind_Project;
            OriginalDocumentPath = string.Empty;

            ProjectConfiguration = aProjectConfiguration;
            SharedConfiguration = null;
            // Empty until SetOwnerOutputjobFileFullPath is called. BeginOutputGeneration passes it
            // to the generator only when a file exists at that path.
            fOwnerOutputjobFileFullPath = string.Empty;
            GenExplicitTargetFileName = string.Empty;

            fNeedsToRestoreDate = false;
            fInvolvesHarnessPrintJob = false;
        }

        /// <summary>
        /// Supplies the workspace adapter for this object, wrapping it in an
        /// OutputConfigurationAdapter.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new OutputConfigurationAdapter(this);
        }

        /// <summary>
        /// Project is read through OutputGroup, so it reflects whichever project owns the group at
        /// the time of the call.
        /// </summary>
        public Project Project
        {
            get
            {
                return (Project)OutputGroup.Project;
            }
        }
        public WS_Interfaces.IWSM_EnhancedPrinterInfo TargetPrinter
        {
            get
            {
                return OutputGroup.TargetPrinter;
            }
        }
        /// <summary>
        /// Computes the effective variant from the output group's JobVariantScope. The stored
        /// FVariantName is the starting value, and for any scope not listed in the switch it is
        /// returned unchanged.
        /// </summary>
        private string GetState_VariantName()
        {
            // Returns false only when the paste-mask-for-variants feature is enabled, the output
            // is in the fabrication category, and the named variant exists but disallows
            // fabrication outputs. For a PCB print output, the variant must also allow paste mask
            // variation. For example, a fabrication Gerber output and a found variant with
            // DM_AllowFabricationOutputs false gives false, so the caller falls back to an empty
            // variant. A variant that is not found gives true.
            bool CanProcessVariant(string aVariantName)
            {
                bool result = true;

                if (!EDP.GlobalVars.ProductFeatures.GetPCBFeatures().Pad_PasteMask_OutputForVariants())
                {
                    return result;
                }
                if (fPredefinedOutput == null || fPredefinedOutput.SetCategory != RT_Workspace.TOutputCategory.eOutput_Fabrication)
                {
                    return result;
                }

                RT_Workspace.IProjectVariant projectVariant = ( (Project)this.OutputGroup.Project ).VariantManager.DM_FindVariantByDescription(aVariantName);
                if (projectVariant != null)
                {
                    result = projectVariant.DM_AllowFabricationOutputs();
                    if (result && fPredefinedOutput.IsPCBPrintOutput())
                    {
                        result = projectVariant.DM_AllowVariationPastMask();
                    }
                }

                return result;
            }

            string sLocalVariaFNt = FVariantName;

            // DefinedFromConfiguration filters the stored name. The other two scopes replace it
            // with the job-level or per-output variant, but only when the output supports variants
            // for its current DocumentPath; otherwise the stored name is kept.
            switch (OutputGroup.JobVariantScope)
            {
                case RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedFromConfiguration:
                    if (!CanProcessVariant(FVariantName))
                    {
                        sLocalVariaFNt = string.Empty;
                    }
                    break;
                case RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForWholeOutputJob:
                    // With whole-job scope and variant support, the job variant name is used, or
                    // an empty name if fabrication rules reject it. Without variant support,
                    // FVariantName passes through unchanged.
                    if (SupportsVariants())
                    {
                        if (CanProcessVariant(OutputGroup.JobVariantName))
                        {
                            sLocalVariaFNt = OutputGroup.JobVariantName;
                        }
                        else
                        {
                            sLocalVariaFNt = string.Empty;
                        }
                    }
                    break;
                case RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForEachOutput:
                    if (SupportsVariants())
                    {
                        if (CanProcessVariant(ConfigurationLevelVariant))
                        {
                            sLocalVariaFNt = ConfigurationLevelVariant;
                        }
                        else
                        {
                            sLocalVariaFNt = string.Empty;
                        }
                    }
                    break;
            }
            return sLocalVariaFNt;
        }
        /// <summary>
        /// False without a predefined output; otherwise the answer depends on the predefined output
        /// and the current DocumentPath. Because of that, the result can change after PreProcess
        /// rewrites the path.
        /// </summary>
        public virtual bool SupportsVariants()
        {
            if (PredefinedOutput is null)
            {
                return false;
            }

            return PredefinedOutput.SupportsVariants(DocumentPath);
        }

        /// <summary>
        /// Needs both a predefined output and a loaded output module; if either is missing, every
        /// capability reports as unsupported.
        /// </summary>
        public bool Supports(WS_BasicDeclarations.TOutputCapability outputCapability)
        {
            if (this.PredefinedOutput is null)
            {
                return false;
            }

            if (this.PredefinedOutput.OutputModule is null)
            {
                return false;
            }

            return this.PredefinedOutput.Supports(outputCapability);
        }

        /// <summary>
        /// Stored path used only by BeginOutputGeneration, and only when a file exists there.
        /// </summary>
        public void SetOwnerOutputjobFileFullPath(string aFullPath)
        {
            fOwnerOutputjobFileFullPath = aFullPath;
        }

        /// <summary>
        /// The output module's name is the key passed to OutputManager.GetOutputGenerator. An empty
        /// name is returned when there is no predefined output.
        /// </summary>
        public string GeneratorName()
        {
            if (this.PredefinedOutput is null)
            {
                return string.Empty;
            }

            return this.PredefinedOutput.OutputModule.Name;
        }

        /// <summary>
        /// Opens a generation session for one entry of a job. It saves project and printer state,
        /// switches to the effective variant, resolves DocumentPath into a real document or the
        /// project, begins the batch when asked, and calls BeginOutputGeneration. It returns false
        /// when embedded boards are missing, and at that point the session has already been begun.
        /// document and dataSourceKind are outputs. document stays null when the project is the
        /// data source.
        /// </summary>
        public bool PreProcess(string outJobFileName, ref SourceDocument document, ref WS_BasicDeclarations.TDataSourceKind dataSourceKind, bool processingBatch, bool aReportStatus, bool skipDocumentLoad = false)
        {
            // The output group is renamed after the job file name only, without its folder.
            this.OutputGroup.Name = Path.GetFileName(outJobFileName);
            // These saved values are what PostProcess restores, so no other code should call
            // PreProcess again before PostProcess.
            this.saveDocumentPath = this.DocumentPath;
            Project lProject = (Project)this.Project;
            RT_Workspace.IVariantManager localVariantManager = lProject.VariantManager;
            saveOutputPath = lProject.OutputPath;
            this.savePrintWhat = this.OutputGroup.PrinterOptions.GetOptions().PrintWhat;
            this.saveProjectVariant = localVariantManager.DM_CurrentProjectVariant();

            // The variant is looked up by the effective VariantName, which may be empty.
            // Variant-aware outputs switch silently, and the rest switch without notification.
            // PostProcess makes the same choice when restoring.
            RT_Workspace.IProjectVariant projectVariant = localVariantManager.DM_FindVariantByDescription(this.VariantName);
            if (this.SupportsVariants())
            {
                localVariantManager.DM_SetCurrentProjectVariantSilently(projectVariant);
            }
            else
            {
                localVariantManager.DM_SetCurrentProjectVariantNoNotification(projectVariant);
            }

            // Recorded before DocumentPath is rewritten, because the SCH print subclass needs to
            // know later whether physical documents were requested.
            bool documentPathIsPhysical = StringUtils.SameText(DocumentPath, "[Project Physical Documents]") && (Project.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectScript);
            // "[Project]" resolves to the project file itself and the data source is the project.
            // Script projects are excluded and take the document path below.
            if (StringUtils.SameText(DocumentPath, "[Project]") && Project.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectScript)
            {
                document = null;
                this.DocumentPath = lProject.ProjectFullPath();
                dataSourceKind = WS_BasicDeclarations.TDataSourceKind.eDataSourceKind_Project;
            }
            else
            {
                // An empty path is first replaced by the default selection string, such as "[PCB
                // Document]" or a single matching file name, and is then resolved by GetDocument.
                if (string.IsNullOrEmpty(DocumentPath))
                {
                    this.DocumentPath = this.GetDefaultDocumentString();
                }
                document = this.GetDocument();
                if (document is null)
                {
                    // With no document found, SCH or project-capable outputs other than "Schematic
                    // Print" fall back to the project as data source. dataSourceKind is then left
                    // as the caller passed it for the other cases.
                    if (this.SupportsProjectAsDataSource() && Project.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectScript && !IsSchematicPrint())
                    {
                        dataSourceKind = WS_BasicDeclarations.TDataSourceKind.eDataSourceKind_Project;
                    }
                    else if (Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages) && PredefinedOutput.IsSupportedDocumentKind("SCH"))
                    {
                        // A metapage SCH output with no single document prints all documents, and
                        // the previous PrintWhat is restored by PostProcess.
                        var localPrinterOptions = this.OutputGroup.PrinterOptions.GetOptions();
                        localPrinterOptions.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                        this.OutputGroup.PrinterOptions.SetOptions(localPrinterOptions);
                    }
                }
                else
                {
                    // When a document is found and the output builds metapages, PrintWhat is set
                    // to print all documents on either branch.
                    if (Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
                    {
                        var localPrinterOptions = this.OutputGroup.PrinterOptions.GetOptions();
                        if ((string.IsNullOrEmpty(DocumentPath) || documentPathIsPhysical) && PredefinedOutput.IsSupportedDocumentKind("SCH"))
                        {
                            localPrinterOptions.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                        }
                        else
                        {
                            localPrinterOptions.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                        }
                        this.OutputGroup.PrinterOptions.SetOptions(localPrinterOptions);
                    }
                    // From here on DocumentPath holds the document's full path.
                    // OriginalDocumentPath keeps the value from before PreProcess.
                    DocumentPath = document.FullPath;
                    dataSourceKind = WS_BasicDeclarations.TDataSourceKind.eDataSourceKind_Document;
                }
            }

            // BatchBegin is called before the session opens, and the matching BatchEnd is called
            // by PostProcess only when it also receives processingBatch true.
            if (processingBatch)
            {
                this.OutputGroup.BatchBegin(outJobFileName,aReportStatus);
            }

            this.ActiveDataSourceKind = dataSourceKind;
            this.OriginalDocumentPath = saveDocumentPath;
            // The loaded flag is stored in a field so PostProcess can pass it to
            // FinishOutputGeneration and unload only what this session opened.
            this.BeginOutputGeneration(out locallyLoaded, skipDocumentLoad);
            // Set after BeginOutputGeneration, so the SCH print subclass gets the flag only after
            // the generator is initialized.
            if (this is OutputConfig_SCHPrint printOutputPrint)
            {
                printOutputPrint.UsePhysicalDocuments = documentPathIsPhysical;
            }

            // The missing board check is skipped when document loading was skipped. When boards
            // are missing, a message listing them is shown and false is returned.
            List<MissingEmbeddedBoardInfo> missingBoardsList = new List<MissingEmbeddedBoardInfo>();
            if (!skipDocumentLoad && !FindMissingEmbeddedBoards(missingBoardsList))
            {
                ShowMissingBoardsList(missingBoardsList);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverses PreProcess: closes the generation session, then restores the output path,
        /// DocumentPath, current variant and PrintWhat, clears the saved values, and ends the batch
        /// if requested.
        /// </summary>
        public void PostProcess(bool processingBatch,bool aReportStatus)
        {
            // FinishOutputGeneration clears DocumentPath at the outermost level, so the restore
            // below is what puts the configured path back.
            this.FinishOutputGeneration(this.locallyLoaded);

            Project lProject = (Project)this.Project;
            // The output path is written back only when it differs from the saved one.
            if (!string.Equals(lProject.OutputPath, this.saveOutputPath))
            {
                lProject.OutputPath = this.saveOutputPath;
            }

            DocumentPath = saveDocumentPath;

            // Mirrors the variant switch in PreProcess, using the same silent or no-notification
            // choice based on SupportsVariants.
            var localVariantManager = lProject.VariantManager;
            if (this.SupportsVariants())
            {
                localVariantManager.DM_SetCurrentProjectVariantSilently(this.saveProjectVariant);
            }
            else
            {
                localVariantManager.DM_SetCurrentProjectVariantNoNotification(this.saveProjectVariant);
            }

            var localPrinterOptions = this.OutputGroup.PrinterOptions.GetOptions();
            localPrinterOptions.PrintWhat = this.savePrintWhat;
            this.OutputGroup.PrinterOptions.SetOptions(localPrinterOptions);

            // Saved values are cleared so a later PostProcess without PreProcess cannot restore
            // stale state; PrintWhat is reset to print all documents.
            this.saveDocumentPath = string.Empty;
            this.saveOutputPath = string.Empty;
            this.savePrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
            if (processingBatch)
            {
                this.OutputGroup.BatchEnd(aReportStatus);
            }
        }

        /// <summary>
        /// Job file path set through SetOwnerOutputjobFileFullPath and handed to the generator
        /// during the outermost BeginOutputGeneration.
        /// </summary>
        private string fOwnerOutputjobFileFullPath;
        /// <summary>
        /// saveDocumentPath, saveOutputPath, savePrintWhat and saveProjectVariant hold the state
        /// captured by PreProcess for PostProcess to restore.
        /// </summary>
        private string saveDocumentPath;
        private string saveOutputPath;
        private RT_Outputs.TPrintWhat savePrintWhat;
        private RT_Workspace.IProjectVariant saveProjectVariant;
        /// <summary>
        /// Set by PreProcess through BeginOutputGeneration and read by PostProcess.
        /// Generate_OutputFilesTo also writes it.
        /// </summary>
        private bool locallyLoaded;
        /// <summary>
        /// Depth of BeginOutputGeneration calls not yet matched by FinishOutputGeneration. Only the
        /// transition between 0 and 1 does real setup or teardown.
        /// </summary>
        private int generatorNestingCount;
        /// <summary>
        /// Set on entry to capability mode when the PCB document was unmodified. On leaving
        /// capability mode it triggers UpdateModifiedDate on that document.
        /// </summary>
        private bool fNeedsToRestoreDate;
        /// <summary>
        /// Becomes true once any printed page belongs to a harness print output. After that, each
        /// print call reports the harness print feature to analytics.
        /// </summary>
        private bool fInvolvesHarnessPrintJob;

        /// <summary>
        /// Picks the default data source string in a fixed priority order. The "BOM_ReportCompare"
        /// set comes first, then project-capable outputs other than "Schematic Print", then a PCB,
        /// Draftsman, BOM or MBA placeholder by supported kind, then a single matching document's
        /// file name, an "All ... Documents" string for metapage outputs, the first matching file
        /// name, and finally a "No ... Documents" string.
        /// </summary>
        public string GetDefaultDocumentString()
        {
            SourceDocument validSchDoc = null;
            SourceDocument validAnyDoc = null;

            if (this.PredefinedOutput is null)
            {
                return string.Empty;
            }
            if (DXP.StringUtils.SameText(this.PredefinedOutput.SetName,"BOM_ReportCompare"))
            {
                return "[ActiveBOM Document]";
            }
            if (this.SupportsProjectAsDataSource() && !this.IsSchematicPrint())
            {
                return "[Project]";
            }
            // Without a GUI, no project documents are scanned, so the result comes only from the
            // placeholder and "All"/"No" branches.
            if (!DXP.ProductFeatures.IsNoGUIMode)
            {
                validSchDoc = this.GetSingleValidDocument();
                validAnyDoc = this.GetFirstValidDocument();
            }

            // Kind checks come before the document-based choices, so a PCB-capable output returns
            // "[PCB Document]" even when a single matching document exists.
            if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("PCB")))
            {
                return "[PCB Document]";
            }
            else if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("PcbDrawing")))
            {
                return "All Draftsman Documents";
            }
            else if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("HarnessDrawing")))
            {
                return "All Draftsman Documents";
            }
            else if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("MultiBoardDrawing")))
            {
                return "All Draftsman Documents";
            }
            else if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("BOM")))
            {
                return "[ActiveBOM Document]";
            }
            else if ((this.PredefinedOutput is not null) && (this.PredefinedOutput.IsSupportedDocumentKind("MultiBoardAssembly")))
            {
                return "[MBA Document]";
            }
            else if (validSchDoc is not null)
            {
                return validSchDoc.FileName;
            }
            else if (this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
            {
                return "All " + this.PredefinedOutput.AllDocumentKinds() + " Documents";
            }
            else if (validAnyDoc is not null)
            {
                return validAnyDoc.FileName;
            }
            else
            {
                return "No " + this.PredefinedOutput.AllDocumentKinds() + " Documents";
            }
        }

        /// <summary>
        /// Resolves DocumentPath to a project document. A direct file name or full path match comes
        /// first. After that, the placeholders "[ActiveBOM Document]", "[PCB Document]" and "[MBA
        /// Document]" map to the first suitable document. An empty path returns null for
        /// project-capable outputs, or else the single matching document.
        /// </summary>
        public SourceDocument GetDocument()
        {
            if (this.PredefinedOutput is null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(DocumentPath))
            {
                // The match includes free documents and is a case-insensitive text match on either
                // the file name or the full path.
                SourceDocument sourceDocument = this.GetDocumentFromPath(DocumentPath);
                if (sourceDocument is null)
                {
                    // "[ActiveBOM Document]" resolves only for outputs that support PCB or SCH; it
                    // yields the first BOM-kind document. For other outputs the placeholder stays
                    // unresolved and null is returned.
                    if (this.PredefinedOutput.IsSupportedDocumentKind("PCB") || this.PredefinedOutput.IsSupportedDocumentKind("SCH"))
                    {
                        if (StringUtils.SameText("[ActiveBOM Document]", DocumentPath))
                        {
                            return this.GetFirstLiveBOMDocument();
                        }
                    }
                }

                // "[PCB Document]" resolves to the first present document of a kind the output
                // supports, not specifically the first PCB document.
                if ((sourceDocument is null) && (this.PredefinedOutput.IsSupportedDocumentKind("PCB")) && (StringUtils.SameText("[PCB Document]", DocumentPath)))
                {
                    return this.GetFirstValidDocument();
                }

                if ((sourceDocument is null) && (this.PredefinedOutput.IsSupportedDocumentKind("MultiBoardAssembly")) && (StringUtils.SameText("[MBA Document]", DocumentPath)))
                {
                    return this.GetFirstValidDocument();
                }

                return sourceDocument;
            }
            else if (this.SupportsProjectAsDataSource())
            {
                return null;
            }
            else
            {
                return this.GetSingleValidDocument();
            }
        }

        /// <summary>
        /// True for outputs supporting either the "SCH" or "Project" document kind. PreProcess and
        /// GetDefaultDocumentString use it to decide whether the project can stand in for a
        /// document.
        /// </summary>
        public bool SupportsProjectAsDataSource()
        {
            return this.PredefinedOutput is not null && (this.PredefinedOutput.IsSupportedDocumentKind("SCH") || this.PredefinedOutput.IsSupportedDocumentKind("Project"));
        }

        /// <summary>
        /// Matches the predefined output's set name against "Schematic Print", case-insensitively.
        /// </summary>
        public bool IsSchematicPrint()
        {
            return StringUtils.SameText(this.PredefinedOutput.SetName, "Schematic Print");
        }

        /// <summary>
        /// Uses a plain type test when the object already implements T; otherwise it asks the SDK
        /// for the interface through dispatch, which can reach interfaces a managed cast cannot
        /// see.
        /// </summary>
        private T GetHardInterface<T>(object instance) where T : class
        {
            if (instance is T specialized)
            {
                return specialized;
            }

            return DxpSdkLibrary.GetHardInterfaceByDispatch<T>(instance);
        }

        /// <summary>
        /// Opens a generation session. On the outermost call it loads the document unless told to
        /// skip, obtains the generator by module name, and configures it in a fixed order: extra
        /// info, 3D media path, PCB capability mode, .NET initialization, print outputer, cancel
        /// callbacks, page defaults, parameters and job file path. Every call, nested or not,
        /// raises the nesting count and logs a process start.
        /// </summary>
        public void BeginOutputGeneration(out bool locallyLoaded, bool skipDocumentLoad = false)
        {
            locallyLoaded = false;
            // Nested calls skip all setup and reuse the generator that is already current,
            // reporting locallyLoaded as false so that only the outermost Finish unloads.
            if (generatorNestingCount == 0)
            {
                if (skipDocumentLoad)
                {
                    locallyLoaded = false;
                }
                else
                {
                    // True only when this call opened the document itself, which makes the
                    // matching FinishOutputGeneration call DocumentUnLoad.
                    locallyLoaded = this.DocumentLoad();
                }
                this.FCurrentOutputGenerator = null;
                // The generator can be null for an unknown module name. In that case the session
                // still counts as open, but nothing is configured.
                this.FCurrentOutputGenerator = OutputUtils.OutputManager.GetOutputGenerator(this.GeneratorName(), this);
                if (this.FCurrentOutputGenerator != null)
                {
                    // Analytics are reported before configuration. ReportStatistics swallows its
                    // own errors, so it cannot stop the session from opening.
                    this.ReportStatistics();

                    // The project's workspace interface is fetched here because InitializeDotNet
                    // needs it further down.
                    BasicUtils.ObjectSupports((Project)this.OutputGroup.Project, out RT_Workspace.IProject outputConfigurationProject);
                    // Generators with extra info receive a different object depending on the type
                    // code they report: an exporter wrapper, a special strings resolver, or an
                    // outputer object. FinishOutputGeneration clears it with SetExtraInfo(null).
                    RT_Outputs.IOutputGeneratorWithExtraInfo generatorWithExtraInfo = this.FCurrentOutputGenerator as RT_Outputs.IOutputGeneratorWithExtraInfo;
                    if (generatorWithExtraInfo is not null)
                    {
                        if (generatorWithExtraInfo.GetExtraInfoType() == 1)
                        {
                            generatorWithExtraInfo.SetExtraInfo(OutputUtils.GetOutputerExtraInfo_ExporterWrapper(this.PredefinedOutput));
                        }
                        if (generatorWithExtraInfo.GetExtraInfoType() == 2)
                        {
                            generatorWithExtraInfo.SetExtraInfo(OutputUtils.GetConfiguredSpecialStringsResolverInterface(this));
                        }

                        if (generatorWithExtraInfo.GetExtraInfoType() == 3)//For new XML generators
                        {
                            generatorWithExtraInfo.SetExtraInfo(OutputUtils.GetOutputerExtraInfo_Outputer(this));
                        }
                    }

                    // The advanced 3D generator gets the target medium's output path made
                    // absolute; when that path is empty, the medium settings' OutputFileName is
                    // used instead. The generator receives an empty path when the medium or its
                    // settings are missing.
                    if (this.FCurrentOutputGenerator is RT_PcbPrint.IPcbPrint_AdvPcb3dOutputGenerator advancedPcb3dGenerator)
                    {
                        string targetOutputMediumPath = string.Empty;
                        if (this.OutputGroup.TargetOutputMedium is not null && this.OutputGroup.TargetOutputMedium.Settings is not null)
                        {
                            targetOutputMediumPath = this.OutputGroup.TargetOutputMedium.OutputPath(this);
                            targetOutputMediumPath = string.IsNullOrEmpty(targetOutputMediumPath) ? targetOutputMediumPath : Path.GetFullPath(targetOutputMediumPath);
                            if (string.IsNullOrEmpty(targetOutputMediumPath))
                            {
                                targetOutputMediumPath = this.OutputGroup.TargetOutputMedium.Settings.OutputFileName;
                            }
                        }

                        advancedPcb3dGenerator.SetState_OutputMediaPath(targetOutputMediumPath);
                    }

                    // Capability mode is switched on before initialization, and
                    // FinishOutputGeneration switches it off, so the board stays in output mode
                    // for the whole session.
                    this.PreparePCBDocument(true);

                    // If neither a cast nor a dispatch lookup gives IOutputGenerator2, the
                    // exception leaves the method before the nesting count is raised, with the
                    // generator already stored in FCurrentOutputGenerator.
                    var outputGenerator2 = GetHardInterface<RT_Outputs.IOutputGenerator2>(this.FCurrentOutputGenerator);
                    if (outputGenerator2 is null)
                    {
                        throw new NotImplementedException("Current OutputGenerator does not support IOutputGenerator2 interface");
                    }
                    var notificationCallBackDotNet = new NotificationCallBackDotNet(this.OutputGroup);
                    // When loading is skipped, the generator is initialized with an empty path and
                    // then given DocumentPath as is. Otherwise GetDocumentPath may substitute the
                    // primary or focused project document for an empty path.
                    if (skipDocumentLoad)
                    {
                        outputGenerator2.InitializeDotNet(notificationCallBackDotNet, outputConfigurationProject, this.PredefinedOutput.SetName, string.Empty);
                        this.FCurrentOutputGenerator.SetDocumentPath(DocumentPath);
                    }
                    else
                    {
                        outputGenerator2.InitializeDotNet(notificationCallBackDotNet, outputConfigurationProject, this.PredefinedOutput.SetName, this.GetDocumentPath());
                    }

                    // PCB print generators are linked back to this object as their outputer, and
                    // the link is cleared in FinishOutputGeneration.
                    if (this.FCurrentOutputGenerator is RT_PcbPrint.IPcbPrint_OutputGenerator pcbprintGenerator)
                    {
                        if (BasicUtils.ObjectSupports(this, out RT_PcbPrint.IPcbPrint_Outputer pcbPrintOutputer))
                        {
                            pcbprintGenerator.SetState_Outputer(pcbPrintOutputer);
                        }
                    }

                    // The cancel callbacks are static wrappers that route to the workspace status
                    // dialog, so the generator can offer and poll cancellation during a run.
                    this.FCurrentOutputGenerator.SetGenerateCallbacks(AllowCancelProcedureWrapper, CheckCancelFunctionWrapper);

                    // Generator defaults overwrite the page options only once per configuration.
                    // After that, PageOptionDefaultHasBeenSet keeps user edits across sessions.
                    if (this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages) && (!this.PageOptionDefaultHasBeenSet))
                    {
                        RT_Outputs.TPageOptionsRecord tempPageSetupOptions = this.PageOptions.GetOptions();
                        this.FCurrentOutputGenerator.SetPageOptionsToDefault(ref tempPageSetupOptions);
                        this.PageOptions.SetOptions(tempPageSetupOptions);

                        this.PageOptionDefaultHasBeenSet = true;
                    }
                    // The parameter count is taken from SharedConfiguration when one is set. Zero
                    // stored parameters means the generator's own values are imported; otherwise
                    // the stored values are pushed to the generator.
                    int parameterCount;
                    if (this.SharedConfiguration is null)
                    {
                        parameterCount = this.Parameters.Count;
                    }
                    else
                    {
                        parameterCount = this.SharedConfiguration.Parameters.Count;
                    }
                    if (parameterCount == 0)
                    {
                        this.Import_FromExternalView(this.FCurrentOutputGenerator);
                    }
                    else
                    {
                        this.Export_ToExternalView(this.FCurrentOutputGenerator);
                    }
                    // The job file path is passed to the generator only when a file exists at that
                    // path. Finish resets it to an empty string.
                    if (File.Exists(fOwnerOutputjobFileFullPath))
                    {
                        this.FCurrentOutputGenerator.SetCurrentOutputjobFileFullPath(fOwnerOutputjobFileFullPath);
                    }
                }
            }
            // The count is raised even when no generator was found, so every BeginOutputGeneration
            // call needs one matching FinishOutputGeneration call.
            generatorNestingCount++;
            Logger.LogStartProcess(ProcessNameOutputGeneration, DocumentPath);
        }

        /// <summary>
        /// Closes one level of the session. At the outermost level it leaves PCB capability mode,
        /// detaches job path, outputer and extra info from the generator, finalizes it, clears the
        /// client's current generator, optionally releases the generator and its pages, unloads a
        /// locally loaded document, and empties DocumentPath.
        /// </summary>
        public void FinishOutputGeneration(bool locallyLoaded, bool aReleaseGenerator = true)
        {
            Logger.LogStopProcess(ProcessNameOutputGeneration, DocumentPath);
            // The count is lowered before it is checked, so only the call that brings it to zero
            // tears down. An unmatched extra call would leave it negative and skip teardown from
            // then on.
            generatorNestingCount--;
            if (generatorNestingCount == 0)
            {
                this.PreparePCBDocument(false);
                if (this.FCurrentOutputGenerator is not null)
                {
                    // Attachments are removed in roughly the reverse order of setup before
                    // DoFinalize runs.
                    this.FCurrentOutputGenerator.SetCurrentOutputjobFileFullPath(string.Empty);
                    if (this.FCurrentOutputGenerator is RT_PcbPrint.IPcbPrint_OutputGenerator pcbprintGenerator)
                    {
                        pcbprintGenerator.SetState_Outputer(null);
                    }

                    if (this.FCurrentOutputGenerator is RT_Outputs.IOutputGeneratorWithExtraInfo generatorWithExtraInfo)
                    {
                        generatorWithExtraInfo.SetExtraInfo(null);
                    }

                    if (this.FCurrentOutputGenerator is RT_Outputs.IOutputGeneratorWithFinalize generatorWithFinalized)
                    {
                        generatorWithFinalized.DoFinalize();
                    }
                }

                GlobalVars.ClientAPI.SetCurrentOutputGenerator(null);

                // Passing false keeps the generator and captured pages available after the session
                // closes.
                if (aReleaseGenerator)
                {
                    this.ReleaseGenerator();
                    this.ClearGeneratedPage();
                }

                // DocumentUnLoad is called only when the matching BeginOutputGeneration reported
                // that it opened the document itself.
                if (locallyLoaded)
                {
                    this.DocumentUnLoad();
                }
                
                // After the outermost close DocumentPath is empty. PostProcess restores it from
                // the value PreProcess saved; other callers that bracket a session do not restore
                // it.
                DocumentPath = string.Empty;
            }
        }

        /// <summary>
        /// One missing embedded board or design view reference. It records the referenced path,
        /// where the object sits on the board, and the unit used to format that position.
        /// </summary>
        struct MissingEmbeddedBoardInfo
        {
            public string Descriptor;
            public bool IsViewPort;
            public string DocumentPath;
            public RT_PCB.TCoordPoint Location;
            public RT_PCB.TUnit DisplayUnit;
        }
        /// <summary>
        /// Returns true when the data source is not a PCB, no PCB server exists, or every embedded
        /// board and design view reference resolves. It otherwise fills aMissingBoardsList and
        /// returns false.
        /// </summary>
        private bool FindMissingEmbeddedBoards(List<MissingEmbeddedBoardInfo> aMissingBoardsList)
        {
            // Test if references to embedded boards and view port are missing
            // if the document is a PCB and "Process All" option is selected

            aMissingBoardsList.Clear();

            // GetDocument resolves placeholders, so "[PCB Document]" is checked against the first
            // suitable document.
            SourceDocument lDocument = GetDocument();
            if (lDocument is null)
            {
                return true;
            }

            if (!StringUtils.SameText(lDocument.DocumentKind(), "PCB"))
            {
                return true;
            }

            if (PCB.GlobalVars.PCBServer is null)
            {
                return true;
            }

            RT_PCB.IPCB_Board localBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(lDocument.FullPath);
            // processedBoards lets a board that is referenced more than once, including through a
            // cycle, be walked once, so the recursion ends.
            var processedBoards = new List<RT_PCB.IPCB_Board>();
            // Recursive function to check missing boards
            // in localBoard
            void EvalBoard(RT_PCB.IPCB_Board localBoard)
            {
                // A board reached through several references is scanned only once. It is marked as
                // scanned before its members are walked.
                if (processedBoards.Contains(localBoard))
                {
                    return;//we already checked the embedded boards from this board
                }
                processedBoards.Add(localBoard);

                // Only direct members of the board's root group are examined. Boards found through
                // them are walked recursively.
                RT_PCB.IPCB_Group localBoardRootGroup = localBoard.BoardGroup();
                // Evaluate embedded boards
                for (int i = 0; i < localBoardRootGroup.GetState_MemberCount(); i++)
                {
                    RT_PCB.IPCB_Primitive localPrimitive = localBoardRootGroup.GetState_Member(i);
                    // A component body that carries an embedded board is missing when that
                    // reference gives no board. Otherwise the referenced board's own members are
                    // checked in turn.
                    if (localPrimitive is RT_PCB.IPCB_ComponentBody localPrimitiveComponentBody)
                    {
                        RT_PCB.IPCB_EmbeddedBoard localEmbeddedBoard = localPrimitiveComponentBody.EmbeddedBoard();
                        if (localEmbeddedBoard is not null)
                        {
                            RT_PCB.IPCB_Board localDocumentBoard = localEmbeddedBoard.EmbeddedPCBBoard();
                            if (localDocumentBoard is null)
                            {
                                MissingEmbeddedBoardInfo localEmbeddedBoardInfo = new MissingEmbeddedBoardInfo();
                                localEmbeddedBoardInfo.IsViewPort = false;
                                localEmbeddedBoardInfo.DocumentPath = localEmbeddedBoard.DocumentPath;
                                // Without a stored document path, the generic text "Embedded
                                // Board" serves as descriptor.
                                if (string.IsNullOrEmpty(localEmbeddedBoardInfo.DocumentPath))
                                {
                                    localEmbeddedBoardInfo.Descriptor = "Embedded Board";
                                }
                                else
                                {
                                    localEmbeddedBoardInfo.Descriptor = localEmbeddedBoardInfo.DocumentPath;
                                }
                                // Location and display unit are kept so the message can show where
                                // the missing object sits, in the unit the user sees.
                                localEmbeddedBoardInfo.Location = localPrimitiveComponentBody.Location();
                                localEmbeddedBoardInfo.DisplayUnit = (RT_PCB.TUnit)localPrimitiveComponentBody.DisplayUnit();
                                aMissingBoardsList.Add(localEmbeddedBoardInfo);
                            }
                            else
                            {
                                EvalBoard(localDocumentBoard);
                            }
                        }
                    }
                    else if (localPrimitive is RT_PCB.IPCB_Viewport)
                    {
                        RT_PCB.IPCB_DocumentBoard localDocumentBoard = localPrimitive.DocumentBoard();
                        if (localDocumentBoard is null)
                        {
                            MissingEmbeddedBoardInfo localEmbeddedBoardInfo = new MissingEmbeddedBoardInfo();
                            localEmbeddedBoardInfo.IsViewPort = true;
                            localEmbeddedBoardInfo.DocumentPath = localPrimitive.DocumentReference();
                            if (string.IsNullOrEmpty(localEmbeddedBoardInfo.DocumentPath))
                            {
                                localEmbeddedBoardInfo.Descriptor = "Design View";
                            }
                            else
                            {
                                localEmbeddedBoardInfo.Descriptor = localEmbeddedBoardInfo.DocumentPath;
                            }
                            localEmbeddedBoardInfo.Location = ( localPrimitive as RT_PCB.IPCB_SheetObject ).Location();
                            localEmbeddedBoardInfo.DisplayUnit = (RT_PCB.TUnit)(localPrimitive as RT_PCB.IPCB_SheetObject).DisplayUnit();
                            aMissingBoardsList.Add(localEmbeddedBoardInfo);
                        }
                        else
                        {
                            EvalBoard(localDocumentBoard);
                        }
                    }
                }
            }

            // The walk starts at the source PCB. The list is empty on return only when every
            // reference resolved.
            EvalBoard(localBoard);

            return aMissingBoardsList.Count == 0;
        }

        /// <summary>
        /// Builds one message that starts with a count line, continues with one line per missing
        /// object showing its kind, file name and coordinates, and closes with two lines of
        /// guidance, then shows it as an error. For two entries, the first line reads "2 embedded
        /// boards missing for " followed by the document's file name.
        /// </summary>
        private void ShowMissingBoardsList(List<MissingEmbeddedBoardInfo> aMissingBoardsList)
        {
            // Show a message box with the list of missing boards
            
            string boardPluralForm;
            if (aMissingBoardsList.Count == 1)
            {
                boardPluralForm = "board";
            }
            else
            {
                boardPluralForm = "boards";
            }

            string localMessage = string.Concat(
                $"{aMissingBoardsList.Count} embedded {boardPluralForm} missing for {Path.GetFileName(DocumentPath)}:",
                Environment.NewLine
            );

            foreach (MissingEmbeddedBoardInfo localMissingEmbeddedBoardInfo in aMissingBoardsList)
            {
                string localDescriptor;
                // The kind text is taken from IsViewPort, and the file name from DocumentPath
                // stripped to its last part.
                if (localMissingEmbeddedBoardInfo.IsViewPort)
                {
                    localDescriptor = "Design View";
                }
                else
                {
                    localDescriptor = "Embedded Board";
                }

                // Each coordinate is formatted with EDP.Utils.CoordUnitToString in the unit stored
                // for that object.
                localMessage = string.Concat(
                    localMessage,
                    $" - {localDescriptor}, file name \"{Path.GetFileName(localMissingEmbeddedBoardInfo.DocumentPath)}\" at " +
                    $"({EDP.Utils.CoordUnitToString(localMissingEmbeddedBoardInfo.Location.x,localMissingEmbeddedBoardInfo.DisplayUnit)}," +
                    $" {EDP.Utils.CoordUnitToString(localMissingEmbeddedBoardInfo.Location.y,localMissingEmbeddedBoardInfo.DisplayUnit)})",
                    Environment.NewLine
                );
            }
            localMessage += "You can find missing boards in PCB document using PCB List panel." + Environment.NewLine;
            localMessage += "Please ensure that all embedded boards are attached to the project.";
            Utils.ShowError(localMessage,string.Empty);
        }

        /// <summary>
        /// Callback for ForEachDocuments. Setting aBreak to true stops the walk after the current
        /// document, including the generated documents still to come.
        /// </summary>
        delegate void TForEachCallBack(SourceDocument aDocument, ref bool aBreak);
        /// <summary>
        /// Counts present documents of a supported kind and returns one only when exactly one
        /// exists. With documents A and B both matching, the walk stops at B with count 2 and null
        /// is returned. With no match, null is returned too.
        /// </summary>
        public SourceDocument GetSingleValidDocument()
        {
            if (this.PredefinedOutput is null)
            {
                return null;
            }
            int validDocumentCount = 0;
            SourceDocument document = null;
            this.ForEachDocuments(false,delegate (SourceDocument aDocument, ref bool aBreak)
            {
                if (OutputUtils.OneOfDocumentKind(aDocument.DocumentKind(), this.PredefinedOutput.DocumentKinds()) && (!aDocument.IsMissingInStorage))
                {
                    document = aDocument;
                    validDocumentCount++;
                    aBreak = validDocumentCount > 1;
                }
            });

            if (validDocumentCount == 1)
            {
                return document;
            }
            return null;
        }

        /// <summary>
        /// Same filter as GetSingleValidDocument, but stops at the first match. Logical documents
        /// are searched before generated ones.
        /// </summary>
        public SourceDocument GetFirstValidDocument()
        {
            if (this.PredefinedOutput is null)
            {
                return null;
            }
            SourceDocument document = null;
            this.ForEachDocuments(false, delegate (SourceDocument aDocument, ref bool aBreak)
            {
                if (OutputUtils.OneOfDocumentKind(aDocument.DocumentKind(), this.PredefinedOutput.DocumentKinds()) && (!aDocument.IsMissingInStorage))
                {
                    document = aDocument;
                    aBreak = true;
                }
            });

            return document;
        }
        /// <summary>
        /// Includes free documents, which also allows lookup inside script projects, and compares
        /// the path to both file name and full path, case-insensitively.
        /// </summary>
        SourceDocument GetDocumentFromPath(string documentPath)
        {
            SourceDocument document = null;
            this.ForEachDocuments(true,delegate(SourceDocument aDocument,ref bool aBreak)
            {
                if (StringUtils.SameText(documentPath, aDocument.FileName) || StringUtils.SameText(documentPath, aDocument.FullPath))
                {
                    document = aDocument;
                    aBreak = true;
                }
            });
            return document;
        }

        /// <summary>
        /// Returns the first document of BOM kind, without checking whether its file is present in
        /// storage. Script projects give null.
        /// </summary>
        public SourceDocument GetFirstLiveBOMDocument()
        {
            SourceDocument document = null;

            this.ForEachDocuments(false, delegate (SourceDocument aDocument, ref bool aBreak)
            {
                if (OutputUtils.SameDocumentKind(aDocument.DocumentKind(), "BOM"))
                {
                    document = aDocument;
                    aBreak = true;
                }
            });

            return document;  
        }

        /// <summary>
        /// Opens the document named by GetDocumentPath when it belongs to the project and is not
        /// already open in the client. It reports true only when it opened the document itself; a
        /// scrap compile of that document is then requested if the project has one.
        /// </summary>
        public bool DocumentLoad()
        {
            bool sourceDocumentWasLocallyLoaded = false;
            string localDocumentPath = this.GetDocumentPath();

            if (((Project)this.Project).GetDocumentFromPath(localDocumentPath) is not null)
            {
                var localClient = GlobalVars.Client;

                if (localClient.GetDocumentByPath(localDocumentPath) is null)
                {
                    var sourceDocument = DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(localDocumentPath, false, false, true, string.Empty);
                    sourceDocumentWasLocallyLoaded = sourceDocument is not null;
                    ((Project)this.Project).ProjectAdapter().DM_GetScrapDocument(localDocumentPath)?.DM_ScrapCompile(true);
                }
            }

            return sourceDocumentWasLocallyLoaded;
        }

        public void DocumentUnLoad()
        {

        }

        /// <summary>
        /// Reports BOM generation to analytics for the "BOM_PartType" and "SimpleBOM" sets only,
        /// when the analytics monitor is enabled. The feature name is taken from the resolved
        /// document's extension or from a bracketed placeholder. Any exception is swallowed.
        /// </summary>
        public void ReportStatistics()
        {
            string[] AnalyticsSupportedOutputs = new[] { "BOM_PartType", "SimpleBOM" };

            try
            {
                RT_AnalyticsMonitorInterface.IAnalyticsMonitor analyticsMonitor = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
                if (!analyticsMonitor.GetEnabled())
                {
                    return;
                }
                if (this.PredefinedOutput is null)
                {
                    return;
                }
                if (!AnalyticsSupportedOutputs.Contains(this.PredefinedOutput.SetName, new TextComparer()))
                {
                    return;
                }

                // For a resolved document "Board.BomDoc" the name is "Generate.BomDoc". For the
                // unresolved placeholder "[ActiveBOM Document]" the brackets are stripped, giving
                // "Generate.ActiveBOM Document". An empty path gives "Generate.Empty".
                string resolvedDocumentExtension = string.Empty;
                SourceDocument lDocument = this.GetDocument();
                if (lDocument is not null)
                {
                    resolvedDocumentExtension = Path.GetExtension(lDocument.FullPath);
                    resolvedDocumentExtension = resolvedDocumentExtension.Replace(".", string.Empty);
                }
                else
                {
                    if (this.DocumentPath.StartsWith("["))
                    {
                        resolvedDocumentExtension = this.DocumentPath.Replace("[", string.Empty);
                        resolvedDocumentExtension = resolvedDocumentExtension.Replace("]", string.Empty);
                    }
                    else if (!string.IsNullOrEmpty(this.DocumentPath))
                    {
                        resolvedDocumentExtension = Path.GetExtension(this.DocumentPath);
                        resolvedDocumentExtension = resolvedDocumentExtension.Replace(".", string.Empty);
                    }
                }

                if (string.IsNullOrEmpty(resolvedDocumentExtension))
                {
                    analyticsMonitor.TrackFeature("BOM", "Generate.Empty");
                }
                else
                {
                    analyticsMonitor.TrackFeature("BOM", "Generate." + resolvedDocumentExtension);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches a PCB source document into or out of output capability mode when the output
        /// requires compatibility. On entry it records whether the document was unmodified; on exit
        /// it then calls UpdateModifiedDate.
        /// </summary>
        private void PreparePCBDocument(bool aCapabityMode)
        {
            //Nothing to do if there is no PCB server
            const string ipc2581XmlHintSubstring = "IPC-2581";
            // IPC-2581 views are recognized by a case-insensitive substring of the view name and
            // skip capability mode entirely.
            if (PCB.GlobalVars.PCBServer is null ||
                ViewName.Contains(ipc2581XmlHintSubstring, StringComparison.OrdinalIgnoreCase)
                )
            {
                return;
            }

            SourceDocument lDocument = this.GetDocument();
            // Nothing to do if no source document
            if (lDocument is null)
            {
                return;
            }

            // Nothing to do if the source document is not PCB
            if (StringUtils.SameText(lDocument.DocumentKind(), "PCB") && RequiresOutputCompatibility())
            {
                RT_ClientServerInterface.IServerDocument localServerDocument = lDocument.ServerDocument();
                // The flag is set only on entry. On exit it is read, and it remains set until the
                // next entry overwrites it.
                if (aCapabityMode && localServerDocument is not null)
                {
                    fNeedsToRestoreDate = !localServerDocument.GetModified();
                }

                RT_PCB.IPCB_Board localBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(lDocument.FullPath);
                if (localBoard is not null)
                {
                    // A missing board is skipped, but the modified-date handling below still runs.
                    localBoard.SetState_SwitchOutputCapabilityMode(aCapabityMode);
                }

                if (!aCapabityMode && fNeedsToRestoreDate && localServerDocument is not null)
                {
                    localServerDocument.UpdateModifiedDate();
                }
            }
        }

        /// <summary>
        /// When DocumentPath is empty it falls back to the project's primary implementation
        /// document if its kind is supported, then to the focused document if supported. Otherwise
        /// it returns DocumentPath as is, which may be empty.
        /// </summary>
        public virtual string GetDocumentPath()
        {
            if (string.IsNullOrEmpty(this.DocumentPath))
            {
                Project localProject = (Project)this.OutputGroup.Project;
                if (localProject is not null)
                {
                    SourceDocument localPrimaryDocument = localProject.GetPrimaryImplementationDocument();

                    {
                        if ((localPrimaryDocument is not null) && (OutputUtils.OneOfDocumentKind(localPrimaryDocument.DocumentKind(), this.PredefinedOutput.DocumentKinds())))
                        {
                            return localPrimaryDocument.FullPath;
                        }
                        else if ((localProject.FocusedDocument() is not null) && (this.PredefinedOutput.IsSupportedDocumentKind(localProject.FocusedDocument().DocumentKind())))
                        {
                            return localProject.FocusedDocument().FullPath;
                        }
                    }
                }
            }
            return this.DocumentPath;
        }

        /// <summary>
        /// Static wrappers handed to the generator as its cancel callbacks. Each call reaches the
        /// status dialog current at that moment.
        /// </summary>
        private static void AllowCancelProcedureWrapper()
        {
            ((RT_Outputs.IGenerateCallbacksProvider)BasicUtils.TheWorkspace.DialogManager.StatusDialog()).AllowCancel();
        }
        private static bool CheckCancelFunctionWrapper()
        {
            return ((RT_Outputs.IGenerateCallbacksProvider)BasicUtils.TheWorkspace.DialogManager.StatusDialog()).CheckCancel();
        }

        /// <summary>
        /// Replaces the stored parameters with the generator's current non-blank values, stored as
        /// string parameters. Without a SharedConfiguration it then writes the stored values back
        /// to the generator, so the generator sees any appended document path. Every step happens
        /// between ParameterTransferBegin and ParameterTransferEnd.
        /// </summary>
        public void Import_FromExternalView(RT_Outputs.IOutputGenerator outputGenerator)
        {
            outputGenerator.ParameterTransferBegin();
            // The existing parameters, own or shared, are freed before import, so parameters the
            // generator no longer reports are dropped.
            if (this.SharedConfiguration is null)
            {
                this.Parameters.FreeAll();
            }
            else
            {
                this.SharedConfiguration.Parameters.FreeAll();
            }

            RT_Outputs.IOutputGeneratorWithNamedParameters outputGeneratorWithNamedParameters = outputGenerator as RT_Outputs.IOutputGeneratorWithNamedParameters;
            int parameterCount = outputGenerator.GetParameterCount();
            for (int parameterIndex = 0; parameterIndex < parameterCount; parameterIndex++)
            {
                // Null values become empty strings, and whitespace-only values are skipped without
                // leaving a gap in the synthesized names, because the names use the generator's
                // index.
                string parameterValue = StringUtils.Unnull(outputGenerator.GetParameterValue(parameterIndex));
                if (!string.IsNullOrEmpty(parameterValue.Trim()))
                {
                    string parameterName;
                    if (outputGeneratorWithNamedParameters is not null)
                    {
                        parameterName = outputGeneratorWithNamedParameters.GetParameterName(parameterIndex);
                    }
                    else
                    {
                        // Generators without named parameters get positional names, so index 0
                        // becomes "OutputConfigurationParameter1".
                        parameterName = "OutputConfigurationParameter" + (parameterIndex + 1).ToString();
                    }

                    // A value containing "RECORD" but not "DOCUMENTPATH", compared
                    // case-insensitively, gains "|DocumentPath=" plus the current path. For
                    // example "Record=PcbPrint" with path "C:\P\B.PcbDoc" becomes
                    // "Record=PcbPrint|DocumentPath=C:\P\B.PcbDoc".
                    if ((parameterValue.Contains("RECORD",StringComparison.OrdinalIgnoreCase)) && (!parameterValue.Contains("DOCUMENTPATH", StringComparison.OrdinalIgnoreCase)))
                    {
                        parameterValue = parameterValue + "|DocumentPath=" + this.DocumentPath;
                    }

                    if (this.SharedConfiguration is null)
                    {
                        AddParameter(parameterName, parameterValue,RT_Workspace.TParameterKind.eParameterKind_String);
                    }
                    else
                    {
                        this.SharedConfiguration.AddParameter(parameterName, parameterValue,RT_Workspace.TParameterKind.eParameterKind_String);
                    }
                }
            }

            // The write-back is skipped when SharedConfiguration is set, so in that case the
            // generator keeps its own parameters.
            if (this.SharedConfiguration is null && this.Parameters.Count > 0)
            {
                outputGenerator.ClearParameters();
                for (int parameterIndex = 0; parameterIndex < this.Parameters.Count; parameterIndex++)
                {
                    outputGenerator.AddParameter(((Parameter)this.Parameters[parameterIndex]).Value);
                }
            }
            outputGenerator.ParameterTransferEnd();
        }

        /// <summary>
        /// Clears the generator's parameters and sends each stored parameter, from
        /// SharedConfiguration when set, by name when the generator supports named parameters and
        /// by value otherwise.
        /// </summary>
        public void Export_ToExternalView(RT_Outputs.IOutputGenerator outputGenerator)
        {
            outputGenerator.ParameterTransferBegin();
            outputGenerator.ClearParameters();
            int parameterCount;
            if (this.SharedConfiguration is null)
            {
                parameterCount = this.Parameters.Count;
            }
            else
            {
                parameterCount = this.SharedConfiguration.Parameters.Count;
            }
            RT_Outputs.IOutputGeneratorWithNamedParameters outputGeneratorWithNamedParameters = outputGenerator as RT_Outputs.IOutputGeneratorWithNamedParameters;
            for (int parameterIndex = 0; parameterIndex < parameterCount; parameterIndex++)
            {
                Parameter parameter;
                if (this.SharedConfiguration is null)
                {
                    parameter = (Parameter)this.Parameters[parameterIndex];
                }
                else
                {
                    parameter = (Parameter)this.SharedConfiguration.Parameters[parameterIndex];
                }

                // The stored parameter is changed in place. A second export does not append again
                // because the value then contains "DOCUMENTPATH".
                if ((parameter.Value.Contains("RECORD",StringComparison.OrdinalIgnoreCase)) && (!parameter.Value.Contains("DOCUMENTPATH", StringComparison.OrdinalIgnoreCase)))
                {
                    parameter.Value = parameter.Value + "|DocumentPath=" + this.DocumentPath;
                }

                if (outputGeneratorWithNamedParameters is not null)
                {
                    outputGeneratorWithNamedParameters.AddNamedParameter(parameter.Name, parameter.Value);
                }
                else
                {
                    outputGenerator.AddParameter(parameter.Value);
                }
            }

            outputGenerator.ParameterTransferEnd();
        }

        /// <summary>
        /// Nulls every captured page slot and then empties the list.
        /// </summary>
        public virtual void ClearGeneratedPage()
        {
            int pageCount = this.PageCount();
            for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
            {
                fGeneratedPages[pageIndex] = null;
            }
            fGeneratedPages.Clear();
        }

        /// <summary>
        /// Only drops the reference; the generator's finalize step happens in
        /// FinishOutputGeneration.
        /// </summary>
        public virtual void ReleaseGenerator()
        {
            this.FCurrentOutputGenerator = null;
        }

        /// <summary>
        /// Walks the project's logical documents and then its generated documents, stopping as soon
        /// as the handler sets the break flag. Script projects are walked only when
        /// aProcessFreeDocs is true, and a null project gives no calls.
        /// </summary>
        private void ForEachDocuments(bool aProcessFreeDocs, TForEachCallBack aHandler)
        {
            if (this.Project is null)
            {
                return;
            }

            if ((!aProcessFreeDocs) && this.Project.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdProjectScript)
            {
                return;
            }
            bool lBreak = false;
            for (int i = 0; i < ((Project)this.Project).LogicalDocuments.Count; i++)
            {
                SourceDocument lDocument = (SourceDocument)((Project)this.Project).LogicalDocuments[i];
                aHandler(lDocument,ref lBreak);
                if (lBreak)
                {
                    return;
                }
            }
            for (int i = 0; i < ((Project)this.Project).GeneratedDocuments.Count; i++)
            {
                SourceDocument lDocument = (SourceDocument)((Project)this.Project).GeneratedDocuments[i];
                aHandler(lDocument, ref lBreak);
                if (lBreak)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Capability mode applies when the predefined output asks for compatibility, and also when
        /// there is no predefined output.
        /// </summary>
        private bool RequiresOutputCompatibility()
        {
            return ((this.PredefinedOutput is null) || this.PredefinedOutput.RequiresCompatibility);
        }

        public virtual int PageCount()
        {
            return fGeneratedPages.Count;
        }

        /// <summary>
        /// Out-of-range indexes return null instead of throwing.
        /// </summary>
        public virtual GeneratedPage GetPage(int index)
        {
            if (index >= 0 && index < fGeneratedPages.Count)
            {
                return (GeneratedPage)fGeneratedPages[index];
            }
            return null;
        }

        /// <summary>
        /// Fills files with the names the current generator expects to write for the given medium.
        /// It does nothing without a predefined output, a medium, or a current generator.
        /// </summary>
        public void PredictOutputFileNames(OutputMedium outputMedium, DXP.TStrings files,WS_BasicDeclarations.TOutputFlags flags = default)
        {
            if (this.PredefinedOutput is null)
            {
                return;
            }

            if (outputMedium is null)
            {
                return;
            }
            if (this.FCurrentOutputGenerator is not null)
            {
                string outputPath = this.OutputGroup.ActualOutputFolder;
                // For generated files, UseOutputName derives the target name from ViewName.
                // Directory and extension are kept, and characters unusable in a path are replaced
                // by '_' in the base name only. Otherwise a non-empty GenExplicitTargetFileName is
                // used.
                if (outputMedium is OutputMedium_GeneratedFiles)
                {
                    if (((OutputMedium_GeneratedFiles)outputMedium).GeneratedFilesSettings.UseOutputName)
                    {
                        string directoryName = RtUtils.GetDirectoryName(this.ViewName);
                        string fileExtension = Path.GetExtension(this.ViewName);
                        string fileName = RtUtils.RemoveBadCharactersFromPath(Path.ChangeExtension(Path.GetFileName(this.ViewName), null), '_');
                        this.FCurrentOutputGenerator.SetExplicitTargetFileName(Path.Combine(directoryName, fileName + fileExtension));
                    }
                    else if (!string.IsNullOrEmpty(this.GenExplicitTargetFileName))
                    {
                        this.FCurrentOutputGenerator.SetExplicitTargetFileName(this.GenExplicitTargetFileName);
                    }
                }
                // Medium type, output folder with a trailing backslash, and group target prefix
                // are set before the prediction so the names match a real run.
                this.FCurrentOutputGenerator.SetOutputMediumType(outputMedium.TypeString());
                this.FCurrentOutputGenerator.SetOutputPath(RtUtils.AddSlash(outputPath, '\\'));
                this.FCurrentOutputGenerator.SetTargetPrefix(this.OutputGroup.TargetPrefix);
                this.FCurrentOutputGenerator.PredictOutputFileNames(files);
            }
        }

        /// <summary>
        /// Reports whether the configured data source cannot be found. Project-capable outputs
        /// other than BOMs count as present, as do BOMs whose path is empty or "[Project]". The
        /// "[ActiveBOM Document]" placeholder needs a BOM document, empty and project placeholders
        /// need a matching document, and a named document must exist on disk.
        /// </summary>
        public bool IsMissingFiles()
        {
            if (this is null)
            {
                return false;
            }
            if (this.PredefinedOutput is not null && this.Project is not null && this.Project.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectScript && this.PredefinedOutput.IsSupportedDocumentKind("Project"))
            {
                if (!this.PredefinedOutput.IsBOMOutput() || string.IsNullOrEmpty(this.DocumentPath) || StringUtils.SameText(DocumentPath, "[Project]"))
                {
                    return false;
                }
            }
            // This comparison is case-sensitive, unlike the SameText checks around it, so
            // "[activebom document]" falls through to the file-name check.
            if (string.Equals(this.DocumentPath, "[ActiveBOM Document]"))
            {
                return this.GetFirstLiveBOMDocument() is null;
            }
            if (string.IsNullOrEmpty(this.DocumentPath) || StringUtils.SameText(this.DocumentPath, "[Project]") || StringUtils.SameText(this.DocumentPath, "[Project Physical Documents]"))
            {
                return this.GetFirstValidDocument() is null;
            }
            return !this.IsValidDocumentName(DocumentPath);
        }

        /// <summary>
        /// The first project document whose file name matches decides. It is valid only if its full
        /// path exists on disk, and no match gives false.
        /// </summary>
        protected virtual bool IsValidDocumentName(string aDocumentName)
        {
            if (this.Project is null)
            {
                return false;
            }

            bool exists = false;
            this.ForEachDocuments(true, delegate (SourceDocument aDocument, ref bool aBreak)
            {
                if (Utils.SameFileName(aDocument.FileName, aDocumentName))
                {
                    exists = File.Exists(aDocument.FullPath);
                    aBreak = true;
                }
            });

            return exists;
        }

        /// <summary>
        /// Describes the current target as the document or the project, depending on the data
        /// source kind chosen in PreProcess. Without a project it returns the raw path.
        /// </summary>
        public string GetActiveTargetString()
        {
            if (this.Project is not null)
            {
                return this.GetTargetStringFromDataSourceKind(this.ActiveDataSourceKind);
            }
            return this.DocumentPath;
        }

        /// <summary>
        /// With project file "Main.PrjPcb", variant "V1" and the project data source, the result is
        /// "Variant [V1] of Project [Main.PrjPcb]". With the document data source, a document
        /// description followed by the file name in brackets replaces the project part, or the
        /// project description is used when DocumentPath is empty.
        /// </summary>
        public string GetTargetStringFromDataSourceKind(WS_BasicDeclarations.TDataSourceKind dataSourceKind)
        {
            string projectDescription = "Project [" + ((Project)this.Project).ProjectFileName() + "]";
            string docDescription;
            if (!string.IsNullOrEmpty(DocumentPath))
            {
                docDescription = BasicUtils.GetDocumentDescriptionFromFullPath(DocumentPath) + " [" + Path.GetFileName(DocumentPath) + "]";
            }
            else
            {
                docDescription = projectDescription;
            }
            string targetString;
            if (dataSourceKind == WS_BasicDeclarations.TDataSourceKind.eDataSourceKind_Document)
            {
                targetString = docDescription;
            }
            else
            {
                targetString = projectDescription;
            }
            if (!string.IsNullOrEmpty(VariantName))
            {
                targetString = "Variant [" + VariantName + "] of " + targetString;
            }
            return targetString;
        }

        /// <summary>
        /// Runs the current generator into folderAddress and returns its result. It returns false
        /// without a predefined output or generator, or when the folder cannot be created. The file
        /// name comes from the generated-files settings, a multi-file name, ViewName, or an
        /// explicit targetFileName, in rising priority.
        /// </summary>
        public bool Generate_OutputFiles(string folderAddress,WS_BasicDeclarations.TOutputFlags flags = default, string targetFileName="")
        {
            if (this.PredefinedOutput is null || FCurrentOutputGenerator is null)
            {
                return false;
            }

            // Defaults are set first: outputs are not opened and are added to the project.
            // Generated-files settings may override both.
            FCurrentOutputGenerator.SetOpenOutputs(false);
            FCurrentOutputGenerator.SetAddToProject(true);
            string outputFileName = string.Empty;
            var outputMedium = this.OutputGroup.OutputMediumByName(this.OutputGroup.TargetOutputMediumName);
            if (outputMedium is not null)
            {
                FCurrentOutputGenerator.SetOutputMediumType(outputMedium.TypeString());
            }
            if (outputMedium is not null)
            {
                if (outputMedium is OutputMedium_GeneratedFiles)
                {
                    GeneratedFilesSettings localGeneratedFilesSettings = ((OutputMedium_GeneratedFiles)outputMedium).GeneratedFilesSettings;
                    FCurrentOutputGenerator.SetOpenOutputs(localGeneratedFilesSettings.OpenOutput);
                    FCurrentOutputGenerator.SetAddToProject(localGeneratedFilesSettings.AddToProject);

                    // A multi-file name starting with '=' is resolved as a special string
                    // expression against this outputer, the job and the settings' project. Other
                    // names are used literally.
                    if (localGeneratedFilesSettings.UseOutputNameForMulti == false && !string.IsNullOrEmpty(localGeneratedFilesSettings.OutputFileNameMulti))
                    {
                        if (!string.IsNullOrEmpty(localGeneratedFilesSettings.OutputFileNameMulti) && localGeneratedFilesSettings.OutputFileNameMulti[0] == '=')
                        {
                            BasicUtils.ObjectSupports(this, out RT_Workspace.IOutputer lOutputer);
                            BasicUtils.ObjectSupports(this.OutputGroup, out RT_Workspace.IOutputJob lOutputJob);
                            outputFileName = StringUtils.Unnull(DelphiServiceConcentrator.Instance.SpecialStringsResolver().ResolveSpecialString(localGeneratedFilesSettings.OutputFileNameMulti, lOutputer, lOutputJob, ((Project)localGeneratedFilesSettings.Project)?.ProjectAdapter()));
                        }
                        else
                        {
                            outputFileName = StringUtils.Unnull(localGeneratedFilesSettings.OutputFileNameMulti);
                        }
                    }
                    else if (localGeneratedFilesSettings.UseOutputName)
                    {
                        outputFileName = this.ViewName;
                    }
                    FCurrentOutputGenerator.SetTargetPrefix(this.OutputGroup.TargetPrefix);
                }
            }
            // An explicit targetFileName argument replaces any name chosen from the settings.
            if (!string.IsNullOrEmpty(targetFileName))
            {
                outputFileName = targetFileName;
            }
            // The name may carry folders. With folder "C:\Out" and name "Fab\Top.gbr" the combined
            // path is "C:\Out\Fab\Top.gbr", giving file "Top.gbr" in folder "C:\Out\Fab" after bad
            // characters are replaced by '_'.
            string folderPath = RtUtils.RemoveBadCharactersFromPath(Path.Combine(RtUtils.AddSlash(folderAddress, '\\'), outputFileName), '_');
            outputFileName = Path.GetFileName(folderPath); // Remove possible evaluated special strings in path
            folderPath = RtUtils.GetDirectoryName(folderPath);

            // The medium points to this generator only for the duration of the run. The finally
            // block clears it even when generation throws.
            if (outputMedium is not null && outputMedium is OutputMedium_GeneratedFiles)
            {
                outputMedium.CurrentOutputGenerator = FCurrentOutputGenerator;
            }

            bool generationResult = false;
            try
            {
                if (FindOrCreateFolder(folderPath))
                {
                    FCurrentOutputGenerator.SetExplicitTargetFileName(outputFileName);
                    FCurrentOutputGenerator.SetOutputPath(RtUtils.AddSlash(folderPath, '\\'));
                    generationResult = FCurrentOutputGenerator.RunGenerator();
                }
                else
                {
                    // The failure is shown together with the last system error message, and
                    // generationResult stays false.
                    Utils.ShowError("Could not create directory: " + folderPath + Environment.NewLine + Utils.GetLastErrorMessage(), string.Empty);
                }
            }
            finally
            {
                if (outputMedium is not null && outputMedium is OutputMedium_GeneratedFiles)
                {
                    outputMedium.CurrentOutputGenerator = null;
                }
            }

            // CreateDirectory does nothing for an existing folder, so existence is what decides.
            // Any exception yields false.
            bool FindOrCreateFolder(string folderPath)
            {
                try
                {
                    Directory.CreateDirectory(folderPath);
                    return Directory.Exists(folderPath);
                }
                catch
                {
                    return false;
                }
            }

            return generationResult;
        }

        /// <summary>
        /// Brackets one generation through the output group inside its own session and returns the
        /// generated file names as comma text. The names stay empty when nothing was generated.
        /// </summary>
        public bool Generate_OutputFilesIntf(ref string aGeneratedFilenames)
        {
            aGeneratedFilenames = string.Empty;
            this.BeginOutputGeneration(out bool locallyLoaded);
            bool OK = this.OutputGroup.Generate_OutputFiles(this, "", true);
            if (this.OutputGroup.GeneratedDocuments.Count > 0)
            {
                aGeneratedFilenames = this.OutputGroup.GeneratedDocuments.CommaText;
            }
            this.FinishOutputGeneration(locallyLoaded);
            return OK;
        }

        /// <summary>
        /// Compiles the project when needed, opens a session, applies override parameters, ensures
        /// the folder exists, and generates inside an opened status report. It returns false only
        /// when there is no project or a board-level smart compile fails, and true otherwise,
        /// whatever the generation result.
        /// </summary>
        public bool Generate_OutputFilesTo(string outputDirectory, ref string parameterOverrides)
        {
            Project lProject = (Project)this.OutputGroup.Project;
            if (lProject is null)
            {
                return false;
            }
            // Board-level projects get a smart compile only when needed, and a failed compile
            // stops before any session is opened. Other projects other than scripts compile if
            // needed without a result check.
            if (lProject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel || (lProject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel))
            {
                if (lProject.NeedsCompile(RT_Workspace.TCompileMode.eCompile_Smart))
                {
                    bool localWasCompiled = false;
                    bool compileSucceeded = lProject.DoMainCompile(RT_Workspace.TCompileMode.eCompile_Smart, null, ref localWasCompiled, false);
                    if (!compileSucceeded)
                    {
                        return false;
                    }
                }
            }
            else if (lProject.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectScript)
            {
                lProject.CompileIfNeeded(null);
            }

            this.BeginOutputGeneration(out locallyLoaded);

            // If there are parameters (overridden by Run Output Job process),
            // set the output generator parameters with them
            if (this.FCurrentOutputGenerator is not null && !(parameterOverrides is null))
            {
                this.Export_ToExternalViewParameters(this.FCurrentOutputGenerator,ref parameterOverrides);
            }

            if (!VFSAPI.VFS_DirectoryExists(outputDirectory))
            {
                VFSAPI.VFS_CreateDir(outputDirectory);
            }
            // The group's actual output folder is set before the status report opens, so the
            // report and generation use this folder.
            this.OutputGroup.ActualOutputFolder = outputDirectory;
            if (this.OutputGroup.StatusReport_Open())
            {
                try
                {
                    this.Generate_OutputFiles(outputDirectory, new WS_BasicDeclarations.TOutputFlags(WS_BasicDeclarations.TOutputFlag.opts_Batch));
                }
                finally
                {
                    this.OutputGroup.StatusReport_Close();
                }
            }

            this.FinishOutputGeneration(locallyLoaded);
            return true;
        }

        public RT_Outputs.IOutputGenerator GetCurrentOutputGenerator()
        {
            return this.FCurrentOutputGenerator;
        }

        /// <summary>
        /// Creates the output values once, resets the first 1000 document slots to unit scales,
        /// unit print scale and one tile each way, and then declares one page set and one document.
        /// </summary>
        protected void InitOutputValues()
        {
            if (this.OutputValues is not null)
            {
                return;
            }

            this.OutputValues = new OutputValuesWrapper();

            const int LocalMaxDocumentCount = 1000;
            for (int DocumentIndex = 0; DocumentIndex < LocalMaxDocumentCount; DocumentIndex++)
            {
                RT_Outputs.TDocumentOutputValues localDocData = this.OutputValues.GetDocumentData(DocumentIndex);
                localDocData.OverallScaleX = 1.0;
                localDocData.OverallScaleY = 1.0;
                localDocData.TileX = 1;
                localDocData.TileY = 1;
                localDocData.PrintScale = 1.0;
                this.OutputValues.SetDocumentData(DocumentIndex, localDocData);
            }

            this.OutputValues.SetPageSetCount(1);
            this.OutputValues.SetDocumentCount(1);
        }

        /// <summary>
        /// Pages captured from generator metafiles, in capture order. PageCount, GetPage and the
        /// print methods index into this list.
        /// </summary>
        ConnectiveList fGeneratedPages;
        /// <summary>
        /// While false, CreateGeneratedPageFromMetafile returns null, and while true the print and
        /// clipboard methods do nothing.
        /// </summary>
        bool fCreatingMetafiles;
        /// <summary>
        /// Wraps a page from the generator in a local page object and appends it to
        /// fGeneratedPages. GDI+ metafiles are checked first, then the second metafile interface,
        /// then the basic one. Handles are copied so the local page owns its own metafile.
        /// </summary>
        public GeneratedPage CreateGeneratedPageFromMetafile(RT_Outputs.IGeneratedPage aGeneratedPage)
        {
            GeneratedPage result = null;
            if (!fCreatingMetafiles)
            {
                return result;
            }

            if (aGeneratedPage is RT_Outputs.IGeneratedPageGdiPlusMetafileSafecall gdiPlusGenPage)
            {
                var generatedPageOnGdiPlusMetaFile = new GeneratedPageOnGdiPlusMetafile(this);
                if (gdiPlusGenPage.GPMetafile() is DelphiObjects_Interfaces.IGdiPlusMetafile localMetafile)
                {
                    generatedPageOnGdiPlusMetaFile.GdiPlusMetafile = localMetafile;
                }
                fGeneratedPages.Add(generatedPageOnGdiPlusMetaFile);
                result = generatedPageOnGdiPlusMetaFile;
            }
            else if (aGeneratedPage is RT_Outputs.IGeneratedPageMetafile2 generatedPageMetafile2)
            {
                var generatedPageOnMetafile = new GeneratedPageOnMetafile(this);
                fGeneratedPages.Add(generatedPageOnMetafile);
                SetMetafile2(generatedPageOnMetafile, generatedPageMetafile2);
                // On a virtual printer, the page size is computed from the metafile's pixel size
                // instead of the printer. At 200 pixels per inch, 1700 pixels is 8.5 inches, 215.9
                // mm, stored as 21590 hundredths of a millimetre.
                if (TargetPrinter.IsVirtual())
                {
                    if (generatedPageMetafile2 is RT_Outputs.IGeneratedPageMetafile3 generatedPageMetafile3)
                    {
                        generatedPageOnMetafile.MMWidth = (int)Math.Round(RtUtils.ConvertMeasureUnits(generatedPageMetafile3.GetWidth() / (double)InputValues.PixelsPerInchX, Rt_Util.TMeasureUnit.cUnitIN, Rt_Util.TMeasureUnit.cUnitMM) * 100);
                        generatedPageOnMetafile.MMHeight = (int)Math.Round(RtUtils.ConvertMeasureUnits(generatedPageMetafile3.GetHeight() / (double)InputValues.PixelsPerInchY, Rt_Util.TMeasureUnit.cUnitIN, Rt_Util.TMeasureUnit.cUnitMM) * 100);
                    }
                }

                result = generatedPageOnMetafile;
            }
            else if (aGeneratedPage is RT_Outputs.IGeneratedPageMetafile generatedPageMetafile)
            {
                var generatedPageOnMetafile = new GeneratedPageOnMetafile(this);
                fGeneratedPages.Add(generatedPageOnMetafile);
                SetMetafile(generatedPageOnMetafile, generatedPageMetafile);
                if (TargetPrinter.IsVirtual())
                {
                    if (generatedPageMetafile is RT_Outputs.IGeneratedPageMetafile3 generatedPageMetafile3)
                    {
                        generatedPageOnMetafile.MMWidth = (int)Math.Round(RtUtils.ConvertMeasureUnits(generatedPageMetafile3.GetWidth() / (double)InputValues.PixelsPerInchX, Rt_Util.TMeasureUnit.cUnitIN, Rt_Util.TMeasureUnit.cUnitMM) * 100);
                        generatedPageOnMetafile.MMHeight = (int)Math.Round(RtUtils.ConvertMeasureUnits(generatedPageMetafile3.GetHeight() / (double)InputValues.PixelsPerInchY, Rt_Util.TMeasureUnit.cUnitIN, Rt_Util.TMeasureUnit.cUnitMM) * 100);
                    }
                }
                result = generatedPageOnMetafile;
            }

            // Hyperlinks are attached only when the source page also implements the located
            // hyperlink list.
            result.Hyperlinks = QueryHyperlinks();
            return result;

            #region Local functions.
            // CopyEnhMetaFile with a null file name makes an in-memory copy. A zero handle raises
            // a Win32Exception carrying the last system error.
            IntPtr CopyEnhMetafile(IntPtr aHandle)
            {
                IntPtr localHandle = CopyEnhMetaFile(aHandle, null);
                if (localHandle == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                return localHandle;
            }

            // The basic interface path reads the handle through the second metafile interface and
            // copies it without checking for a zero handle first.
            void SetMetafile(GeneratedPageOnMetafile aDst, RT_Outputs.IGeneratedPageMetafile aSrc)
            {
                aDst.MetafileHandle = CopyEnhMetafile(( aSrc as RT_Outputs.IGeneratedPageMetafile2 ).GetMetafileHandle());
            }

            // A zero handle leaves the page without a metafile. The metafile name is taken only
            // from sources that implement the third interface.
            void SetMetafile2(GeneratedPageOnMetafile aDst, RT_Outputs.IGeneratedPageMetafile2 aSrc)
            {
                IntPtr localMetaFileHandle = aSrc.GetMetafileHandle();
                if (localMetaFileHandle != IntPtr.Zero)
                {
                    aDst.MetafileHandle = CopyEnhMetafile(localMetaFileHandle);
                }

                if (aSrc is RT_Outputs.IGeneratedPageMetafile3 lMetafile3)
                {
                    aDst.MetafileName = StringUtils.Unnull(lMetafile3.GetMetafileName());
                }
            }

            RT_Outputs.ILocatedHyperlinkList QueryHyperlinks()
            {
                return aGeneratedPage as RT_Outputs.ILocatedHyperlinkList;
            }
            #endregion Local functions.
        }

        /// <summary>
        /// Copies the page's layout data, tile rectangle, input values, window size, viewport and
        /// board offset from the generator's page interface onto the local page object.
        /// </summary>
        private void CopyGeneratedPageFromInterface(GeneratedPage aGeneratedPage, RT_Outputs.IGeneratedPage aPageInterface)
        {
            aGeneratedPage.DocumentData = aPageInterface.GetDocumentData();
            aGeneratedPage.UniqueKey = aPageInterface.GetUniqueKey();
            aGeneratedPage.TileRectangle = aPageInterface.GetTileRectangle();
            aGeneratedPage.InputValues = aPageInterface.GetInputValues();
            aGeneratedPage.WindowWidth = aPageInterface.GetWindowWidth();
            aGeneratedPage.WindowHeight = aPageInterface.GetWindowHeight();
            aGeneratedPage.ViewPort = aPageInterface.GetViewPort();
            aGeneratedPage.BoardOffSet = aPageInterface.GetBoardOffSet();
        }

        /// <summary>
        /// Prints every captured page as one printer document, generating pages first when none
        /// exist. It returns false without a printer, during metafile capture, when no pages
        /// result, or when the print job cannot start; the last case also shows an error.
        /// </summary>
        public bool SendToPrinter_MetaPages()
        {
            if (this.TargetPrinter is null)
            {
                return false;
            }

            if (this.fCreatingMetafiles)
            {
                return false;
            }
            if (PageCount() == 0)
            {
                this.Generate_MetaPages(null, default(WS_BasicDeclarations.TOutputFlags), false);
            }

            bool sendToPrinterResult = false;
            if (PageCount() > 0)
            {
                // A positive result from BeginDoc means the job started; any other value shows the
                // failure and prints nothing.
                if (this.TargetPrinter.BeginDoc(ViewName) > 0)
                {
                    // The status bar hint is saved before page progress is written and restored in
                    // the finally block even if drawing fails.
                    string saveHint = DXP.Utils.StatusBarGetState(3);
                    try
                    {
                        for (int pageIndex = 0; pageIndex < PageCount(); pageIndex++)
                        {
                            Utils.StatusBarSetState(3, $"Printing page {pageIndex + 1} of {PageCount()}");
                            // NewPage is issued before every page except the first, so N pages
                            // produce N sheets.
                            if (pageIndex != 0)
                            {
                                TargetPrinter.NewPage();
                            }
                            // Each page is drawn into the printer's full printable area in pixels,
                            // with its origin at the top left.
                            rt_basic.TRect boundingRectangle = new rt_basic.TRect
                            {
                                Left = 0,
                                Top = 0,
                                Right = TargetPrinter.Pixel_PrintingWidth(),
                                Bottom = TargetPrinter.Pixel_PrintingHeight()
                            };
                            this.GetPage(pageIndex).DrawOnAndReleaseMetafile(TargetPrinter.Canvas(), boundingRectangle);

                            // One harness page is enough to mark the whole job as a harness print
                            // for analytics.
                            if ((!fInvolvesHarnessPrintJob) && GetPage(pageIndex).OutputConfiguration.PredefinedOutput.IsHarnessPrintOutput())
                            {
                                fInvolvesHarnessPrintJob = true;
                            }
                        }
                    }
                    finally
                    {
                        // EndDoc sits in the finally block, so an exception while drawing still
                        // closes the print job.
                        this.TargetPrinter.EndDoc();
                        Utils.StatusBarSetState(3, saveHint);
                    }

                    this.ReportFeaturePrintForHarness();
                    sendToPrinterResult = true;
                }
                else
                {
                    Utils.ShowError("Failed to Start Printer Job On " + this.TargetPrinter.GetState_Name(), string.Empty);
                }
            }
            return sendToPrinterResult;
        }

        /// <summary>
        /// Sends the harness print analytics event when any printed page came from a harness print
        /// output. The flag is not reset afterwards, so later print calls on this object report
        /// again.
        /// </summary>
        private void ReportFeaturePrintForHarness()
        {
            // If the job has a harness print view, we'll consider this a Harness print job.
            if (fInvolvesHarnessPrintJob)
            {
                GlobalVars.ClientAPI.GetAnalyticsMonitor().TrackFeature("HAR", "Print");
            }
        }

        public virtual bool IsBatchOutput()
        {
            return false;
        }

        /// <summary>
        /// Generates pages and opens a preview. The composite PCB or SCH preview is used when the
        /// feature is on and the output type matches; otherwise, or when the server or its dialog
        /// manager is missing, the older preview dialog is used. It returns false only when there
        /// is no target printer after generation.
        /// </summary>
        public bool Preview_MetaPages()
        {
            void RunOldPreviewForm()
            {
                BasicUtils.ObjectSupports(this, out RT_Workspace.IOutputer outputer);
                BasicUtils.TheWorkspace.DialogManager.ShowPrintPreviewDialog(outputer);
            }
            void RunPcbPreviewDialog(string aPath)
            {
                var pcbServer = PCB.GlobalVars.PCBServer;
                if (pcbServer is not RT_PCB.IDialogManagerProvider dialogManagerProvider)
                {
                    RunOldPreviewForm();
                    return;
                }

                var localPcbDialogManager = dialogManagerProvider.GetDialogsManager();
                if (localPcbDialogManager is null)
                {
                    RunOldPreviewForm();
                    return;
                }

                var localPrintSettings = new PrintSettingsInfo(this);

                localPcbDialogManager.ShowPrintPreviewDialog(localPrintSettings);
            }
            void RunSchPreviewDialog(string aPath)
            {
                var schServer = SCH.GlobalVars.SchServer;
                if (schServer is null)
                {
                    RunOldPreviewForm();
                    return;
                }

                var localSchDialogManager = schServer.GetDialogManager();

                if (localSchDialogManager is null)
                {
                    RunOldPreviewForm();
                    return;
                }

                var localPrintOptions = new PrintSettingsInfo(this);
                localSchDialogManager.ShowPrintPreviewDialog(localPrintOptions);
            }

            var localPrinterOptions = (WS_Interfaces.IWSM_PrinterOptions)null;
            // SCH print outputs are switched to print all documents before generation when the
            // composite preview is enabled.
            if (this.PredefinedOutput is not null && EDP.GlobalVars.ProductFeatures.GetUIFeatures().PrintPreviewCompositeDialog())
            {
                localPrinterOptions = this.OutputGroup.PrinterOptions;

                if (this.PredefinedOutput.IsSCHPrintOutput() && (localPrinterOptions.GetOptions().PrintWhat != RT_Outputs.TPrintWhat.ePrintAllDocuments))
                {
                    var localPrintOptionsRecord = localPrinterOptions.GetOptions();
                    localPrintOptionsRecord.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                    localPrinterOptions.SetOptions(localPrintOptionsRecord);
                }
            }

            // Pages are regenerated on every preview call, unlike SendToPrinter_MetaPages, which
            // reuses existing pages.
            this.Generate_MetaPages(null, default(WS_BasicDeclarations.TOutputFlags), false);
            if (this.TargetPrinter is null)
            {
                return false;
            }

            if (EDP.GlobalVars.ProductFeatures.GetUIFeatures().PrintPreviewCompositeDialog() && this.PredefinedOutput is not null)
            {
                if (this.PredefinedOutput.IsPCBPrintOutput())
                {
                    RunPcbPreviewDialog(DocumentPath);
                }
                else if (this.PredefinedOutput.IsSCHPrintOutput())
                {
                    if (this.OutputGroup.PrinterOptions.GetOptions().PrintWhat != RT_Outputs.TPrintWhat.ePrintAllDocuments)
                    {
                        var localPrintOptionsRecord = localPrinterOptions.GetOptions();
                        localPrintOptionsRecord.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                        localPrinterOptions.SetOptions(localPrintOptionsRecord);
                    }

                    RunSchPreviewDialog(DocumentPath);
                }
                else if (this.PredefinedOutput.IsHarnessPrintOutput())
                {
                    RunSchPreviewDialog(DocumentPath);
                }
                else if (this.PredefinedOutput.IsESDDocumentPrintOutput())
                {
                    RunSchPreviewDialog(DocumentPath);
                }
                else
                {
                    RunOldPreviewForm();
                }
            }
            else
            {
                RunOldPreviewForm();
            }

            return true;
        }


        /// <summary>
        /// Prints a single captured page as its own printer document. Out-of-range page numbers are
        /// ignored without a message, and no pages are generated here.
        /// </summary>
        public void SendToPrinter_MetaPage(int pageNumber)
        {
            if (this.TargetPrinter is null)
            {
                return;
            }

            if (this.fCreatingMetafiles)
            {
                return;
            }

            if (pageNumber >= 0 && pageNumber < PageCount())
            {
                if (this.TargetPrinter.BeginDoc(this.ViewName) > 0)
                {
                    string saveHint = DXP.Utils.StatusBarGetState(3);
                    try
                    {
                        Utils.StatusBarSetState(3, $"Printing page {pageNumber + 1} of {PageCount()}");

                        rt_basic.TRect boundingRectangle = new rt_basic.TRect
                        {
                            Left = 0,
                            Top = 0,
                            Right = this.TargetPrinter.Pixel_PrintingWidth(),
                            Bottom = this.TargetPrinter.Pixel_PrintingHeight()
                        };
                        this.GetPage(pageNumber).DrawOnAndReleaseMetafile(this.TargetPrinter.Canvas(), boundingRectangle);
                        if ((!fInvolvesHarnessPrintJob) && this.GetPage(pageNumber).OutputConfiguration.PredefinedOutput.IsHarnessPrintOutput())
                        {
                            fInvolvesHarnessPrintJob = true;
                        }
                    }
                    finally
                    {
                        this.TargetPrinter.EndDoc();
                        Utils.StatusBarSetState(3, saveHint);
                    }
                    this.ReportFeaturePrintForHarness();
                }
                else
                {
                    Utils.ShowError("Failed to Start Printer Job On " + this.TargetPrinter.GetState_Name(), string.Empty);
                }
            }
        }

        /// <summary>
        /// Prints pages firstPage through lastPage inclusive as one document, skipping indexes
        /// outside the captured pages. With 5 pages and range 1 to 3, pages 1, 2 and 3 print, with
        /// NewPage after pages 1 and 2.
        /// </summary>
        public void SendToPrinter_MetaPagesRange(int firstPage, int lastPage)
        {
            if (this.TargetPrinter is null)
            {
                return;
            }

            if (this.fCreatingMetafiles)
            {
                return;
            }

            // BeginDoc is called before both try blocks, so EndDoc in the outer finally runs only
            // for a job that actually started.
            if (this.TargetPrinter.BeginDoc(ViewName) > 0)
            {
                try
                {
                    string saveHint = DXP.Utils.StatusBarGetState(3);
                    try
                    {
                        for (int pageIndex = firstPage; pageIndex <= lastPage; pageIndex++)
                        {
                            if (pageIndex >= 0 && pageIndex < PageCount())
                            {
                                Utils.StatusBarSetState(3, $"Printing page {pageIndex + 1} of {PageCount()}");
                                rt_basic.TRect boundingRectangle = new rt_basic.TRect
                                {
                                    Left = 0,
                                    Top = 0,
                                    Right = this.TargetPrinter.Pixel_PrintingWidth(),
                                    Bottom = this.TargetPrinter.Pixel_PrintingHeight()
                                };
                                this.GetPage(pageIndex).DrawOnAndReleaseMetafile(this.TargetPrinter.Canvas(), boundingRectangle);
                                if ((!fInvolvesHarnessPrintJob) && GetPage(pageIndex).OutputConfiguration.PredefinedOutput.IsHarnessPrintOutput())
                                {
                                    fInvolvesHarnessPrintJob = true;
                                }
                                if (pageIndex != lastPage)
                                {
                                    TargetPrinter.NewPage();
                                }
                            }
                        }
                    }
                    finally
                    {
                        Utils.StatusBarSetState(3, saveHint);
                    }
                }
                finally
                {
                    this.TargetPrinter.EndDoc();
                }

                this.ReportFeaturePrintForHarness();
            }
            else
            {
                Utils.ShowError("Failed to Start Printer Job On " + this.TargetPrinter.GetState_Name(), string.Empty);
            }
        }

        /// <summary>
        /// Generates pages when none exist, then copies the requested page's metafile to the
        /// clipboard. It does nothing during metafile capture.
        /// </summary>
        public void SendToClipboard_MetaPage(int pageNumber)
        {
            if (!this.fCreatingMetafiles)
            {
                if (!this.HasPages())
                {
                    this.Generate_MetaPages(null, default(WS_BasicDeclarations.TOutputFlags), false);
                }
                GetPage(pageNumber).Metafile.SendToClipboard();
            }
        }

        public bool HasPages()
        {
            return PageCount() > 0;
        }
        public bool IsSupportedDocumentFileKind(string aDocumentKind)
        {
            if (this.PredefinedOutput is null)
            {
                return false;
            }

            return this.PredefinedOutput.IsSupportedDocumentKind(aDocumentKind);
        }

        /// <summary>
        /// True when the current generator implements the table-of-contents interface. It is false
        /// while no generator is current.
        /// </summary>
        public bool SupportsGenerateTOC()
        {
            return ( this.FCurrentOutputGenerator as RT_Outputs.ITOCGenerator ) is not null;
        }

        /// <summary>
        /// Fills the given root node through the current generator, or does nothing when the
        /// generator cannot build a table of contents.
        /// </summary>
        public void GenerateTOC(RT_Outputs.ITOCNode root)
        {
            RT_Outputs.ITOCGenerator localTOCGenerator = this.FCurrentOutputGenerator as RT_Outputs.ITOCGenerator;
            if (localTOCGenerator is not null)
            {
                localTOCGenerator.GenerateTOC(root);
            }
        }
        public override string ContextMenuName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Virtual hooks with empty bodies here; this class writes nothing to, and reads nothing
        /// from, the options file.
        /// </summary>
        public virtual void Export_ToFile(RT_ClientServerInterface.IOptionsWriter iniFile, string sectionId, string suffix)
        {

        }

        public virtual void Import_FromFile(RT_ClientServerInterface.IOptionsReader iniFile, string sectionId, string suffix)
        {
        }

        /// <summary>
        /// For schematic-like documents, snapshots the page options with SaveState and then loads
        /// them from the document's "PageSetup" parameter if one exists.
        /// UpdateSchDocumentWithPageSetup later compares against this snapshot.
        /// </summary>
        public void UpdatePageSetupFromSchDocument()
        {
            if (GlobalVars.Client is null)
            {
                return;
            }
            var localDocumentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(DocumentPath);
            if ((StringUtils.SameText(localDocumentKind, "SCH")) || (StringUtils.SameText(localDocumentKind, "SCHLIB")) || (StringUtils.SameText(localDocumentKind, "HarnessWiringDiagram")) || (StringUtils.SameText(localDocumentKind, "HarnessLayoutDrawing")) || (StringUtils.SameText(localDocumentKind, "ESD")))
            {
                PageOptions.SaveState();
                var localSchParameter = GetSchPageSetupParameter();
                if (localSchParameter is not null)
                {
                    PageOptions.Import_FromParameters(localSchParameter.GetState_Text());
                    PageOptionDefaultHasBeenSet = true;
                }
            }
        }

        /// <summary>
        /// Returns the first parameter named "PageSetup", matched case-insensitively, on the
        /// schematic document for DocumentPath, or null when the document or parameter is missing.
        /// </summary>
        private Rt_Schematic.ISch_Parameter GetSchPageSetupParameter()
        {
            Rt_Schematic.ISch_Parameter localSchParameter = null;
            var localSchDoc = this.GetSchDocument();
            if (localSchDoc is null)
            {
                return localSchParameter;
            }
            var localAllParameters = EDP.RtSchUtils.GetState_AllParameters((Rt_Schematic.ISch_BasicContainer)localSchDoc);
            for (int parameterIndex = 0; parameterIndex < localAllParameters.GetCount(); parameterIndex++)
            {
                var localGenericParameter = localAllParameters.Get(parameterIndex) as Rt_Schematic.ISch_Parameter;
                if (localGenericParameter is not null && StringUtils.SameText(localGenericParameter.GetState_Name(), "PageSetup"))
                {
                    localSchParameter = localGenericParameter;
                    break;
                }
            }

            return localSchParameter;
        }

        /// <summary>
        /// Opens SCH or SCHLIB documents that are not yet open in the client, then asks the
        /// schematic server for the document at DocumentPath. It returns null when there is no
        /// client or the document cannot be opened.
        /// </summary>
        private Rt_Schematic.ISch_Document GetSchDocument()
        {
            Rt_Schematic.ISch_Document localSchDoc = null;
            if (GlobalVars.Client is null)
            {
                return localSchDoc;
            }
            var localClientDoc = GlobalVars.Client.GetDocumentByPath(DocumentPath);
            if (localClientDoc is null)
            {
                var localDocumentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(DocumentPath);
                if ((StringUtils.SameText(localDocumentKind, "SCH")) || (StringUtils.SameText(localDocumentKind, "SCHLIB")))
                {
                    localClientDoc = GlobalVars.Client.OpenDocument(localDocumentKind, DocumentPath);
                }
            }

            if (localClientDoc is null)
            {
                return localSchDoc;
            }

            return SCH.GlobalVars.SchServer.GetSchDocumentByPath(DocumentPath);
        }

        /// <summary>
        /// Shows the properties dialog suited to the output type and returns whether settings
        /// should be saved. A composite Gerber, PCB print, SCH print or board stack dialog is
        /// chosen by feature flags and type, with the generator's own properties form as fallback
        /// throughout. Without any of the three capabilities it returns true and shows nothing.
        /// </summary>
        public bool RunExternalPropertiesForm(bool aReadOnly)
        {
            bool RunOldPropertiesDialog(RT_Outputs.IOutputGenerator outputGenerator)
            {
                return outputGenerator.RunPropertiesForm();
            }
            bool RunPcbPreviewDialog(string aPath, RT_Outputs.IOutputGenerator aOutputGenerator)
            {
                var pcbServer = PCB.GlobalVars.PCBServer;
                if (pcbServer is not RT_PCB.IDialogManagerProvider dialogManagerProvider)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localPcbDialogManager = dialogManagerProvider.GetDialogsManager();
                if (localPcbDialogManager is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localPrintSettings = new PrintSettingsInfo(this);

                return localPcbDialogManager.ShowPrintOutPropertiesDialog(localPrintSettings);
            }
            bool RunGerberDialog(string aPath, RT_Outputs.IOutputGenerator aOutputGenerator)
            {
                var pcbServer = PCB.GlobalVars.PCBServer;
                if (pcbServer is not RT_PCB.IDialogManagerProvider dialogManagerProvider)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localPcbDialogManager = dialogManagerProvider.GetDialogsManager();
                if (localPcbDialogManager is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                RT_PCB.IGerberSettingsInfoBase lGerberSettingsInfo = new GerberSettingsInfo(this);

                return lGerberSettingsInfo is not null && localPcbDialogManager.ShowGerberPropertiesDialog(lGerberSettingsInfo);
            }

            bool RunBoardStackReportDialog(string aPath, RT_Outputs.IOutputGenerator aOutputGenerator)
            {
                var pcbServer = PCB.GlobalVars.PCBServer;
                if (pcbServer is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localBoard = (RT_PCB.IPCB_BoardEx)pcbServer.GetPCBBoardByPath(aPath);
                if (localBoard is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localdialogManager = localBoard.GetDialogsManager();
                if (localdialogManager is null || !EDP.GlobalVars.ProductFeatures.GetPCBFeatures().ModernBoardStackGenerator())
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localSettings = this.GetCurrentOutputGenerator().GetOutputSettingsInterface() as RT_PCB.IBoardStackReportSettings;

                return localSettings is not null && localdialogManager.ShowBoardStackReportPropertiesDialog(localSettings);
            }

            bool RunSchPreviewDialog(string aPath, RT_Outputs.IOutputGenerator aOutputGenerator)
            {
                var schServer = SCH.GlobalVars.SchServer;
                if (schServer is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localSchDialogManager = schServer.GetDialogManager();
                if (localSchDialogManager is null)
                {
                    return RunOldPropertiesDialog(aOutputGenerator);
                }

                var localPrintOptions = new PrintSettingsInfo(this);
                return localSchDialogManager.ShowPrintOutPropertiesDialog(localPrintOptions);
            }

            // Outputs with none of the page, fit-width or properties capabilities have nothing to
            // edit, and the method reports success without a dialog.
            if (!Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PrintFitPageWidth) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PropertiesForm))
            {
                return true;
            }

            bool localSaveNeeded = false;

            // Without a current generator no dialog is shown and false is returned, so callers
            // normally open a session first, as EditProperties does.
            if (this.FCurrentOutputGenerator is not null)
            {
                try
                {
                    bool localResult;
                    if (this.PredefinedOutput is not null)
                    {
                        if (this.PredefinedOutput.IsGerberOutput())
                        {
                            if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().GerberCompositeDialog())
                            {
                                localResult = RunGerberDialog(DocumentPath, this.FCurrentOutputGenerator);
                            }
                            else
                            {
                                localResult = RunOldPropertiesDialog(this.FCurrentOutputGenerator);
                            }
                        }
                        else if (this.PredefinedOutput.IsPCBPrintOutput())
                        {
                            if (EDP.GlobalVars.ProductFeatures.GetUIFeatures().PrintPreviewCompositeDialog())
                            {
                                localResult = RunPcbPreviewDialog(DocumentPath, this.FCurrentOutputGenerator);
                            }
                            else
                            {
                                localResult = RunOldPropertiesDialog(this.FCurrentOutputGenerator);
                            }
                        }
                        else if (this.PredefinedOutput.IsSCHPrintOutput())
                        {
                            if (EDP.GlobalVars.ProductFeatures.GetUIFeatures().PrintPreviewCompositeDialog())
                            {
                                // Always assume batch printing only with properties dialog to avoid confusion
                                //    with single printing document; new code does something like this with batch printing
                                if (this.OutputGroup.PrinterOptions.GetOptions().PrintWhat != RT_Outputs.TPrintWhat.ePrintAllDocuments)
                                {
                                    var localPrintOptionsRecord = this.OutputGroup.PrinterOptions.GetOptions();
                                    localPrintOptionsRecord.PrintWhat = RT_Outputs.TPrintWhat.ePrintAllDocuments;
                                    this.OutputGroup.PrinterOptions.SetOptions(localPrintOptionsRecord);
                                }

                                if (this.FCurrentOutputGenerator is not null)
                                {
                                    // A schematic print area set to the whole document is changed
                                    // to the design extent before the composite dialog opens.
                                    TeldeZa.ISCHPrint_OutputGenerator localSCHPrintGenerator = this.FCurrentOutputGenerator as TeldeZa.ISCHPrint_OutputGenerator;
                                    if (localSCHPrintGenerator is not null && localSCHPrintGenerator.Get_PrintArea() == TeldeZa.TSCHPrintArea.eSCHPrintAreaDocument)
                                    {
                                        localSCHPrintGenerator.Set_PrintArea(TeldeZa.TSCHPrintArea.eSCHPrintArea_DesignExtent);
                                    }
                                }
                                localResult = RunSchPreviewDialog(DocumentPath, this.FCurrentOutputGenerator);
                            }
                            else
                            {
                                localResult = RunOldPropertiesDialog(this.FCurrentOutputGenerator);
                            }
                        }
                        else if (this.PredefinedOutput.IsBoardStackReportOutput())
                        {
                            localResult = RunBoardStackReportDialog(DocumentPath, this.FCurrentOutputGenerator);
                        }
                        else
                        {
                            localResult = RunOldPropertiesDialog(this.FCurrentOutputGenerator);
                        }
                    }
                    else
                    {
                        localResult = RunOldPropertiesDialog(this.FCurrentOutputGenerator);
                    }

                    // Accepted edits are pulled back from the generator into the stored
                    // parameters. Read-only mode discards them, and the result is then false.
                    if (localResult && !aReadOnly)
                    {
                        this.Import_FromExternalView(this.FCurrentOutputGenerator);
                        localSaveNeeded = true;
                    }
                }
                finally
                {
                    // The status dialog is killed in the finally block, whether the dialog
                    // succeeded, was cancelled or threw.
                    BasicUtils.TheWorkspace.DialogManager.StatusDialog().Kill();
                }
            }

            return localSaveNeeded;
        }

        /// <summary>
        /// For SCH or SCHLIB documents, writes the page options into the "PageSetup" parameter when
        /// they differ from the snapshot, or removes that parameter when they match, and marks the
        /// document modified if it changed. The snapshot is restored in the finally block.
        /// </summary>
        public void UpdateSchDocumentWithPageSetup()
        {
            if (GlobalVars.Client is null)
            {
                return;
            }
            var localDocumentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(DocumentPath);
            if ((StringUtils.SameText(localDocumentKind, "SCH")) || (StringUtils.SameText(localDocumentKind, "SCHLIB")))
            {
                try
                {
                    bool localSchDocumentModified;
                    if (this.PageOptions.EquivalentToSavedState() == false)
                    {
                        localSchDocumentModified = AddOrUpdateSchParameterWithPageOptions();
                    }
                    else
                    {
                        localSchDocumentModified = RemoveSchParameterIfNecessary();
                    }

                    if (localSchDocumentModified && (GlobalVars.Client is not null))
                    {
                        var localServerDocument = GlobalVars.Client.GetDocumentByPath(DocumentPath);
                        if (localServerDocument is not null)
                        {
                            localServerDocument.SetModified(true);
                        }
                    }
                }
                finally
                {
                    PageOptions.RestoreState();
                }
            }
        }

        /// <summary>
        /// Creates the "PageSetup" parameter when it is missing and adds it, locked for name and
        /// value, to the schematic document. It otherwise overwrites its text. It reports a change
        /// when a parameter was added or the text differed, ignoring case.
        /// </summary>
        private bool AddOrUpdateSchParameterWithPageOptions()
        {
            bool localChanges = false;
            string parametersString = null;
            Rt_Schematic.ISch_Parameter localSchParameter = this.GetSchPageSetupParameter();
            if (localSchParameter is null)
            {
                localSchParameter = SCH.GlobalVars.SchServer.SchObjectFactory(Rt_Schematic.TObjectId.eParameter, Rt_Schematic.TObjectCreationMode.eCreate_Default) as Rt_Schematic.ISch_Parameter;
                if (localSchParameter is not null)
                {
                    var localSchDocument = this.GetSchDocument();
                    if (localSchDocument is not null)
                    {
                        this.PageOptions.Export_ToParameters(ref parametersString);
                        localSchParameter.SetState_Name("PageSetup");
                        localSchParameter.SetState_Text(parametersString);
                        localSchDocument.AddSchObject(localSchParameter);
                        localSchParameter.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_NameAndValue);
                        localChanges = true;
                    }
                }
            }
            else
            {
                this.PageOptions.Export_ToParameters(ref parametersString);
                localChanges = !StringUtils.SameText(localSchParameter.GetState_Text(), parametersString);
                localSchParameter.SetState_Text(parametersString);
            }

            return localChanges;
        }

        /// <summary>
        /// Removes an existing "PageSetup" parameter from the schematic document. It returns false
        /// when there is no such parameter or no document.
        /// </summary>
        private bool RemoveSchParameterIfNecessary()
        {
            var localSchParameter = this.GetSchPageSetupParameter();
            if (localSchParameter is null)
            {
                return false;
            }

            var localSchDocument = this.GetSchDocument();
            if (localSchDocument is not null)
            {
                localSchDocument.RemoveSchObject(localSchParameter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lookup in the sorted medium list, so the answer is by exact list match of the name.
        /// </summary>
        public bool EnabledForOutputMedium(string outputMediumName)
        {
            return FEnabledOutputMediumNames.IndexOf(outputMediumName) >= 0;
        }

        public bool EnabledForBatch()
        {
            return this.EnabledForOutputMedium(this.OutputGroup.FTargetOutputMediumName);
        }

        /// <summary>
        /// A newly enabled medium starts at print order 1 and is moved to the first order no other
        /// view in the group uses for that medium.
        /// </summary>
        public void EnableForOutputMedium(string outputMediumName)
        {
            if (this.EnabledForOutputMedium(outputMediumName))
            {
                return;
            }

            int printOrder = 1;
            this.MakePrintOrderUnique(outputMediumName, ref printOrder);
            this.FEnabledOutputMediumNames.AddObject(outputMediumName, printOrder);
        }

        /// <summary>
        /// Before removal, every other view whose order for this medium is above the removed one
        /// moves down by one. With orders 1, 2, 3 and the view at 2 disabled, the view at 3 becomes
        /// 2.
        /// </summary>
        public void DisableForOutputMedium(string outputMediumName)
        {
            int localIndex = this.FEnabledOutputMediumNames.IndexOf(outputMediumName);
            if (localIndex >= 0)
            {
                int oldPrintOrder = (int)this.FEnabledOutputMediumNames.Objects[localIndex];
                this.RearrangePrintOrder(outputMediumName, oldPrintOrder, 99999999);
                this.FEnabledOutputMediumNames.Delete(localIndex);
            }
        }

        /// <summary>
        /// 0 means not enabled for that medium. Enabled entries hold orders of 1 or more.
        /// </summary>
        public int PrintOrderForOutputMedium(string outputMediumName)
        {
            int localIndex = this.FEnabledOutputMediumNames.IndexOf(outputMediumName);
            if (localIndex < 0)
            {
                return 0;
            }

            return (int)( this.FEnabledOutputMediumNames.Objects[localIndex] );
        }

        /// <summary>
        /// Shifts the other views' orders for one medium to make room for a move from oldPrintOrder
        /// to newPrintOrder. Orders in the inclusive range between them move one step toward the
        /// old slot. Moving from 2 to 5 turns other views' 3, 4 and 5 into 2, 3 and 4.
        /// </summary>
        private void RearrangePrintOrder(string outputMediumName, int oldPrintOrder, int newPrintOrder)
        {
            if (oldPrintOrder == newPrintOrder)
            {
                return;
            }

            int lowerPrintOrder;
            int upperPrintOrder;
            int delta;

            if (oldPrintOrder < newPrintOrder)
            {
                lowerPrintOrder = oldPrintOrder;
                upperPrintOrder = newPrintOrder;
                delta = -1;
            }
            else
            {
                lowerPrintOrder = newPrintOrder;
                upperPrintOrder = oldPrintOrder;
                delta = 1;
            }

            // This view is skipped, and its own order is set by the caller after the shift.
            for (int viewIndex = 0; viewIndex < this.OutputGroup.ViewCount; viewIndex++)
            {
                if (this.OutputGroup.Views(viewIndex) != this)
                {
                    int localIndex = this.OutputGroup.Views(viewIndex).FEnabledOutputMediumNames.IndexOf(outputMediumName);
                    if (localIndex >= 0)
                    {
                        int printOrder = (int)( this.OutputGroup.Views(viewIndex).FEnabledOutputMediumNames.Objects[localIndex] );
                        if (lowerPrintOrder <= printOrder && printOrder <= upperPrintOrder)
                        {
                            this.OutputGroup.Views(viewIndex).FEnabledOutputMediumNames.Objects[localIndex] = printOrder + delta;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises printOrder until no other view in the group uses it for this medium. With others
        /// at 1 and 2, a request for 1 becomes 3. Without an output group the value is left
        /// unchanged.
        /// </summary>
        public void MakePrintOrderUnique(string outputMediumName, ref int printOrder)
        {
            int printOrderCopy = printOrder;

            bool IsPrintOrderUnique()
            {
                // Check every view in output group
                for (int viewIndex = 0, loopTo = this.OutputGroup.ViewCount; viewIndex < loopTo; viewIndex++)
                {
                    if (this.OutputGroup.Views(viewIndex) != this && printOrderCopy == this.OutputGroup.Views(viewIndex).PrintOrderForOutputMedium(outputMediumName))
                    {
                        return false;
                    }
                }
                return true;
            }

            if (this.OutputGroup is null)
            {
                return;
            }
            while (!IsPrintOrderUnique())
            {
                printOrderCopy += 1;
            }
            printOrder = printOrderCopy;
        }

        /// <summary>
        /// Copies page options as a parameter string, along with view name, document path, raw
        /// variant, enabled media, default flags and parameters, into another configuration. Print
        /// orders are made unique within the target's output group, so they can differ from the
        /// source's.
        /// </summary>
        public void CopyTo(OutputConfiguration anotherOutputConfiguration)
        {
            string fParametersString = null;
            this.PageOptions.Export_ToParameters(ref fParametersString);
            anotherOutputConfiguration.PageOptions.Import_FromParameters(fParametersString);

            anotherOutputConfiguration.Parameters.FreeAll();
            anotherOutputConfiguration.ViewName = this.ViewName;
            anotherOutputConfiguration.DocumentPath = this.DocumentPath;
            anotherOutputConfiguration.FVariantName = this.FVariantName;

            anotherOutputConfiguration.FEnabledOutputMediumNames.Clear();
            for (int MediumIndex = 0, loopTo2 = this.FEnabledOutputMediumNames.Count; MediumIndex < loopTo2; MediumIndex++)
            {
                int printOrder = (int)this.FEnabledOutputMediumNames.Objects[MediumIndex];
                anotherOutputConfiguration.MakePrintOrderUnique(this.FEnabledOutputMediumNames[MediumIndex], ref printOrder);
                anotherOutputConfiguration.FEnabledOutputMediumNames.AddObject(this.FEnabledOutputMediumNames[MediumIndex], printOrder);
            }

            anotherOutputConfiguration.Default = this.Default;
            anotherOutputConfiguration.PageOptionDefaultHasBeenSet = this.PageOptionDefaultHasBeenSet;
            for (int parameterIndex = 0; parameterIndex < this.Parameters.Count; parameterIndex++)
            {
                anotherOutputConfiguration.AddParameter((Parameter)this.Parameters[parameterIndex]);
            }
        }

        /// <summary>
        /// Wraps DoEditProperties in its own session so the generator exists while the dialog runs.
        /// DocumentPath is empty afterwards because the outermost close clears it.
        /// </summary>
        public bool EditProperties(bool aReadOnly)
        {
            this.BeginOutputGeneration(out bool locallyLoaded);
            bool result = this.DoEditProperties(aReadOnly);
            this.FinishOutputGeneration(locallyLoaded);
            return result;

        }

        /// <summary>
        /// Metapage outputs that do not support a document get the page setup form, and any result
        /// other than cancel counts as success. All other outputs go through
        /// RunExternalPropertiesForm.
        /// </summary>
        public bool DoEditProperties(bool aReadOnly)
        {
            bool result;

            if (this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages) && (!this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_SupportsDocument)))
            {
                BasicUtils.ObjectSupports(this, out RT_Workspace.IOutputer outputer);
                result = BasicUtils.TheWorkspace.DialogManager.RunPageSetupForm(outputer, BasicDeclarations.PageSetupAllButtons, aReadOnly) != WS_BasicDeclarations.TPageSetupResult.ePageSetup_Cancel;
            }
            else
            {
                result = this.RunExternalPropertiesForm(aReadOnly);
            }
            return result;
        }

        /// <summary>
        /// Decides whether this output may be enabled for a medium. An explicit container support
        /// status wins; otherwise PCB 3D video needs a multimedia medium and metapages, PDF 3D only
        /// publishes to PDF, PDF, web and printer media need metapages, and generated files need
        /// one of several file capabilities.
        /// </summary>
        public bool CanEnableForOutputMedium(OutputMedium outputMedium)
        {
            if (this is null || outputMedium is null)
            {
                return false;
            }

            var supportStatus = fPredefinedOutput.ContainerSupportStatus(outputMedium.TypeString());
            switch (supportStatus)
            {
                case OutputTypes.TSupportStatus.Supported:
                    return true;
                case OutputTypes.TSupportStatus.NotSupported:
                    return false;
                default:
                    {
                        if (fPredefinedOutput.IsPCB3DVideoOutput())
                        {
                            // This is a PCB 3D Video output only supported for Multimedia Output
                            return ( outputMedium is OutputMedium_Multimedia ) && ( this.Supports((WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages)) );
                        }

                        // Not PCB 3D video, it shouldn't work for Multimedia Output
                        if (outputMedium is OutputMedium_Multimedia)
                        {
                            // Reached only for outputs that are not PCB 3D video, so a multimedia
                            // medium is rejected here.
                            return ( fPredefinedOutput.IsPCB3DVideoOutput() ) && ( this.Supports((WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages)) );
                        }

                        // Only PDF3D can be published to PDF directly
                        if (fPredefinedOutput.IsPDF3DOutput())
                        {
                            return outputMedium is OutputMedium_PublishToPDF;
                        }

                        // Anything else published to PDFs should produce print output
                        if (outputMedium is OutputMedium_PublishToPDF || outputMedium is OutputMedium_PublishToWeb || outputMedium is OutputMedium_Printer)
                        {
                            if (!this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
                            {
                                return false;
                            }
                        }

                        // Outputs without page options and selective export aren't supported when publishing to files
                        if (outputMedium is OutputMedium_GeneratedFiles)
                        {
                            // Generated-files media require at least one of fit-page-width, file
                            // generation or document support.
                            if (!Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PrintFitPageWidth) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateOutputFiles) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_SupportsDocument) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateOutputFiles))
                            {
                                return false;
                            }
                        }

                        // If we haven't returned earlier, we've to suppose it's ok
                        return true;
                    }
            }
        }

        /// <summary>
        /// Applies the same rules as CanEnableForOutputMedium to a paste mode name, matched
        /// case-insensitively, without consulting the container support status.
        /// </summary>
        public bool CanPasteInMode(string pasteMode)
        {
            if (this is null || string.IsNullOrEmpty(pasteMode))
            {
                return false;
            }
            if (fPredefinedOutput.IsPCB3DVideoOutput())
            {
                // This is a PCB 3D Video output only supported for Multimedia or AVI paste modes
                return ( StringUtils.SameText(pasteMode, "Multimedia") ) && ( this.Supports((WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages)) );
            }


            // Not PCB 3D video, it shouldn't work for Multimedia/AVI modes
            if (StringUtils.SameText(pasteMode, "Multimedia"))
            {
                return ( fPredefinedOutput.IsPCB3DVideoOutput() ) && ( this.Supports((WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages)) );
            }

            // Anything else published to PDFs should produce print output
            if (StringUtils.SameText(pasteMode, "PDF") || StringUtils.SameText(pasteMode, "Printer"))
            {
                if (!this.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateMetaPages))
                {
                    return false;
                }
            }

            // Outputs without page options and selective export aren't supported when publishing to files
            if (StringUtils.SameText(pasteMode, "Files"))
            {
                if (!Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PrintFitPageWidth) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateOutputFiles) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_SupportsDocument) && !Supports(WS_BasicDeclarations.TOutputCapability.eCapability_GenerateOutputFiles))
                {
                    return false;
                }
            }

            // If we haven't returned earlier, we've to suppose it's ok
            return true;
        }

        /// <summary>
        /// Compares page options as parameter strings ignoring case, along with view name, document
        /// path and raw variant with exact case, and the two default flags. Parameters and enabled
        /// media are not compared.
        /// </summary>
        public bool IsEqualTo(OutputConfiguration anotherOutputConfiguration)
        {
            string comparingOutConfgParameterString1 = null, comparingOutConfgParameterString2 = null;

            this.PageOptions.Export_ToParameters(ref comparingOutConfgParameterString1);
            anotherOutputConfiguration.PageOptions.Export_ToParameters(ref comparingOutConfgParameterString2);
            if (!StringUtils.SameText(comparingOutConfgParameterString1, comparingOutConfgParameterString2))
            {
                return false;
            }
            if (!string.Equals(anotherOutputConfiguration.ViewName, this.ViewName))
            {
                return false;
            }
            if (!string.Equals(anotherOutputConfiguration.DocumentPath, this.DocumentPath))
            {
                return false;
            }
            if (!string.Equals(anotherOutputConfiguration.FVariantName, this.FVariantName))
            {
                return false;
            }
            if (anotherOutputConfiguration.Default != this.Default)
            {
                return false;
            }
            if (anotherOutputConfiguration.PageOptionDefaultHasBeenSet != this.PageOptionDefaultHasBeenSet)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches a generator just for its default page options when defaults were never applied.
        /// That generator is not stored, and the flag is set only when one was obtained.
        /// </summary>
        public void SetPageDefaultsIfNecessary()
        {
            if (!this.PageOptionDefaultHasBeenSet)
            {
                RT_Outputs.IOutputGenerator localOutputGenerator = OutputUtils.OutputManager.GetOutputGenerator(this.GeneratorName(), this);
                if (localOutputGenerator is not null)
                {
                    RT_Outputs.TPageOptionsRecord localOptions = this.PageOptions.GetOptions();
                    localOutputGenerator.SetPageOptionsToDefault(ref localOptions);
                    this.PageOptions.SetOptions(localOptions);
                    this.PageOptionDefaultHasBeenSet = true;
                }
            }
        }

        /// <summary>
        /// A print order of zero or less disables the medium. For an enabled medium, other views
        /// are shifted and the new order stored; a medium not yet enabled is left untouched.
        /// </summary>
        public void SetPrintOrderForOutputMedium(string outputMediumName, int newPrintOrder)
        {
            if (newPrintOrder <= 0)
            {
                this.DisableForOutputMedium(outputMediumName);
                return;
            }

            int localIndex = this.FEnabledOutputMediumNames.IndexOf(outputMediumName);
            if (localIndex >= 0)
            {
                int oldPrintOrder = (int)( this.FEnabledOutputMediumNames.Objects[localIndex] );
                this.RearrangePrintOrder(outputMediumName, oldPrintOrder, newPrintOrder);
                this.FEnabledOutputMediumNames.Objects[localIndex] = newPrintOrder;
            }
        }

        /// <summary>
        /// Sends the whole override string as a single positional parameter between the transfer
        /// calls, without clearing the generator's existing parameters first.
        /// </summary>
        public void Export_ToExternalViewParameters(RT_Outputs.IOutputGenerator outputGenerator,ref string parameters)
        {
            outputGenerator.ParameterTransferBegin();
            outputGenerator.AddParameter(parameters);
            outputGenerator.ParameterTransferEnd();
        }

        public string DefaultFolderName()
        {
            if (this.PredefinedOutput is null)
            {
                return string.Empty;
            }
            else
            {
                return this.PredefinedOutput.DefaultFolderName();
            }
        }

        #region PcbPrintOutputGenerator properties

        /// <summary>
        /// These accessors read from the current generator only when it is a PCB print generator,
        /// and otherwise return fixed defaults: -1 print-outs, a null print-out, the design extent,
        /// and (0, 0) corners.
        /// </summary>
        protected RT_PcbPrint.IPcbPrint_OutputGenerator GetState_PCBPrintOutputGenerator()
        {
            if (this.FCurrentOutputGenerator is RT_PcbPrint.IPcbPrint_OutputGenerator localPcbPrintOutputGenerator)
            {
                return localPcbPrintOutputGenerator;
            }

            return null;
        }

        public int GetState_PrintOutCount()
        {
            RT_PcbPrint.IPcbPrint_OutputGenerator localPrintOutputGenerator = this.GetState_PCBPrintOutputGenerator();
            if (localPrintOutputGenerator is not null)
            {
                return localPrintOutputGenerator.GetState_PrintOutCount();
            }

            return -1;
        }

        public RT_PcbPrint.IPCBPrint_PrintOut GetState_PrintOut(int aIndex)
        {
            RT_PcbPrint.IPcbPrint_OutputGenerator localPrintOutputGenerator = this.GetState_PCBPrintOutputGenerator();
            if (localPrintOutputGenerator is not null)
            {
                return localPrintOutputGenerator.GetState_PrintOut(aIndex);
            }

            return null;
        }

        public RT_PcbPrint.TPCBPrintArea GetState_PrintArea()
        {
            RT_PcbPrint.IPcbPrint_OutputGenerator localPrintOutputGenerator = this.GetState_PCBPrintOutputGenerator();
            if (localPrintOutputGenerator is not null)
            {
                return localPrintOutputGenerator.GetState_PrintArea();
            }

            return RT_PcbPrint.TPCBPrintArea.ePCBPrintArea_DesignExtent;
        }

        public Pcbtypes.TCoordPoint GetState_PrintAreaLowerLeftCorner()
        {
            RT_PcbPrint.IPcbPrint_OutputGenerator localPrintOutputGenerator = this.GetState_PCBPrintOutputGenerator();
            if (localPrintOutputGenerator is null)
            {
                Pcbtypes.TCoordPoint result;
                result.x = 0;
                result.y = 0;
                return result;
            }
            else
            {
                return localPrintOutputGenerator.GetState_PrintAreaLowerLeftCorner();
            }
        }

        public Pcbtypes.TCoordPoint GetState_PrintAreaUpperRightCorner()
        {
            RT_PcbPrint.IPcbPrint_OutputGenerator localPrintOutputGenerator = this.GetState_PCBPrintOutputGenerator();
            if (localPrintOutputGenerator is null)
            {
                Pcbtypes.TCoordPoint result;
                result.x = 0;
                result.y = 0;
                return result;
            }
            else
            {
                return localPrintOutputGenerator.GetState_PrintAreaUpperRightCorner();
            }
        }

        /// <summary>
        /// Passes generator notifications to the owning output group's HandleNotificationCallBack
        /// unchanged.
        /// </summary>
        private class NotificationCallBackDotNet : EDP.INotificationCallBackDotNet
        {
            private readonly OutputGroup outputGroup;

            public NotificationCallBackDotNet(OutputGroup outputGroup)
            {
                this.outputGroup = outputGroup;
            }

            void EDP.INotificationCallBackDotNet.Notify(RT_Outputs.TOutputNotificationKind notificationKind, string data)
            {
                outputGroup.HandleNotificationCallBack(notificationKind, data);
            }
        }

        #endregion PcbPrintOutputGenerator properties

        /// <summary>
        /// Win32 CopyEnhMetaFile, used with a null file name to copy a metafile in memory.
        /// SetLastError lets Marshal.GetLastWin32Error report the failure cause.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CopyEnhMetaFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr CopyEnhMetaFile(IntPtr hEnh, string lpFileName);

        /// <summary>
        /// Win32 DeleteEnhMetaFile, which releases an enhanced metafile handle.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteEnhMetaFile", SetLastError = true)]
        public static extern bool DeleteEnhMetaFile(IntPtr hEnh);
    }
}

/*
 * Holds the settings for exporting design documents to PDF through an output job. It loads them
 * from the focused project's options storage, writes them back, and turns them into output
 * configurations. The constructor sets defaults, Import_DefaultBOMSettings takes BOM defaults from
 * the project's report output jobs, and Import_fromOptions then lays stored values over both,
 * falling back to the current value for any missing key. RunConfigureDialog lets a dialog read and
 * write this same object. Export_toOptions persists the values, and Export_toOutputGroup creates
 * or reuses print configurations in a given output group and points its PDF medium at
 * OutputFileName.
 */
using System.IO;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    #region Internal class ExporterSettings

    /// <summary>
    /// This class is used to operate of the settings saved in an options storage (e.g. a prjpcb or DefaultOption file).
    /// </summary>
    internal class ExporterSettings : DialogManager.Interfaces.IWSM_ExporterSettings
    {
        #region Private consts
        /// <summary>
        /// Section name used for nearly every stored key; Export_toOptions and Import_fromOptions
        /// use it for everything except the two auto-open flags.
        /// </summary>
        const string SettingsSmartPDF = "SmartPDFSettings";  //!< private constant.
        /// <summary>
        /// Separate section that holds only OptionAutoOpenFile and OptionAutoOpenOutJob, so those
        /// two keys are stored under a different section from the rest of the settings.
        /// </summary>
        const string SmartPDF = "SmartPDF"; //!< private constant.
        const string OptionAutoOpenFile = "AutoOpenFile"; //!< private constant.
        const string OptionAutoOpenOutJob = "AutoOpenOutJob"; //!< private constant.
        const string OptionProjectMode = "ProjectMode"; //!< private constant.
        const string OptionZoomPrecision = "ZoomPrecision"; //!< private constant.
        const string OptionAddNetsInformation = "AddNetsInformation"; //!< private constant.
        const string OptionAddNetPins = "AddNetPins"; //!< private constant.
        const string OptionAddNetNetLabels = "AddNetNetLabels"; //!< private constant.
        const string OptionAddNetPorts = "AddNetPorts"; //!< private constant.
        const string OptionShowComponentParameters = "ShowComponentParameters"; //!< private constant.
        /// <summary>
        /// Exclusions are stored as this count key plus one key per item, named
        /// OptionComponentParamExclusion followed by its index. For example, a count of "2" goes
        /// with ComponentParamExclusion0 and ComponentParamExclusion1, and the count bounds how
        /// many numbered keys are read back or deleted.
        /// </summary>
        const string OptionComponentParamExclusionsCount = "ComponentParamExclusionsCount"; //!< private constant.
        const string OptionComponentParamExclusion = "ComponentParamExclusion"; //!< private constant.
        const string OptionGlobalBookmarks = "GlobalBookmarks"; //!< private constant.
        const string OptionExportBOM = "ExportBOM"; //!< private constant.
        const string OptionTemplateFilename = "TemplateFilename"; //!< private constant.
        const string OptionTemplateStoreRelative = "TemplateStoreRelative"; //!< private constant.
        const string OptionPrintQuality = "PrintQuality"; //!< private constant.
        /// <summary>
        /// The PCB print colour has no field of its own: it is the PrintKind inside fPageOptions,
        /// written and read as its integer enum value.
        /// </summary>
        const string OptionPCBPrintColor = "PCB_PrintColor"; //!< private constant.
        const string OptionSCHPrintColor = "SCH_PrintColor"; //!< private constant.
        const string OptionSCHShowNoErc = "SCH_ShowNoErc"; //!< private constant.
        const string OptionSCHShowParameter = "SCH_ShowParameter"; //!< private constant.
        const string OptionSCHShowProbes = "SCH_ShowProbes"; //!< private constant.
        const string OptionSCHShowBlankets = "SCH_ShowBlankets"; //!< private constant.
        /// <summary>
        /// Stored as the text produced by RtSchUtils.StringFromNoERCSymbolSet and parsed back with
        /// NoERCSymbolSetFromString.
        /// </summary>
        const string OptionSCHNoERCSymbolsToShow = "SCH_NoERCSymbolsToShow"; //!< private constant.
        const string OptionSCHShowNote = "SCH_ShowNote"; //!< private constant.
        const string OptionSCHShowNoteCollapsed = "SCH_ShowNoteCollapsed"; //!< private constant.
        const string OptionWirPrintColor = "Wir_PrintColor"; //!< private constant.
        const string OptionLdrPrintColor = "Ldr_PrintColor"; //!< private constant.
        /// <summary>
        /// These key names carry an "SCH_" prefix, while the fields they map to
        /// (ExpandLogicalToPhysicalSheets, VariantName and the Expand flags) do not.
        /// </summary>
        const string OptionExpandLogicalToPhysical = "SCH_ExpandLogicalToPhysical"; //!< private constant.
        const string OptionVariantName = "SCH_VariantName"; //!< private constant.
        const string OptionExpandComponentDesignators = "SCH_ExpandComponentDesignators"; //!< private constant.
        const string OptionExpandNetlabels = "SCH_ExpandNetlabels"; //!< private constant.
        const string OptionExpandPorts = "SCH_ExpandPorts"; //!< private constant.
        const string OptionExpandSheetNumber = "SCH_ExpandSheetNumber"; //!< private constant.
        const string OptionExpandDocumentNumber = "SCH_ExpandDocumentNumber"; //!< private constant.
        /// <summary>
        /// When this stored flag is true, GetExpandLogicalToPhysicalSheets_All keeps
        /// ExpandLogicalToPhysicalSheets as loaded instead of deriving it from a PCB board.
        /// </summary>
        const string OptionHasExpandLogicalToPhysicalSheets = "SCH_HasExpandLogicalToPhysicalSheets"; //!< private constant.
        const string OptionSaveSettingsToOutJob = "SaveSettingsToOutJob"; //!< private constant.
        const string OptionEsdPrintColor = "Esd_PrintColor"; //!< private constant.
        #endregion

        #region Fields
        /// <summary>
        /// These are fields rather than properties because Import_fromOptions passes them as out
        /// arguments to TryParse, and C# does not allow properties there.
        /// </summary>
        public bool AutoOpenFile; //!< public field.
        public bool AutoOpenOutJob; //!< public field.
        /// <summary>
        /// Chooses between the two branches of Export_toOutputGroup and GetOutputFileName: true
        /// exports the project's selected files, false exports only the current document.
        /// </summary>
        public bool ProjectMode; //!< public field.
        /// <summary>
        /// Defaults to 50, is copied to the PDF medium's ZoomLevel and is stored as a decimal
        /// string.
        /// </summary>
        public int ZoomPrecision; //!< public field.
        public bool AddNetsInformation; //!< public field.
        public bool AddNetPins; //!< public field.
        public bool AddNetNetLabels; //!< public field.
        public bool AddNetPorts; //!< public field.
        public bool ShowComponentParameters; //!< public field.
        public bool GlobalBookmarks; //!< public field.
        public bool ExportBOM; //!< public field.
        public bool TemplateStoreRelative; //!< public field.
        public bool SchShowNoErc; //!< public field.
        public bool SchShowParameters; //!< public field.
        public bool SchShowProbes; //!< public field.
        public bool SchShowBlankets; //!< public field.
        public bool SchShowNote; //!< public field.
        public bool SchShowNoteCollapsed; //!< public field.
        /// <summary>
        /// Drives the schematic configuration's UsePhysicalDocuments and, for the project-wide
        /// entry, makes it target the physical documents. It can be overwritten from a PCB board's
        /// designator display mode during import.
        /// </summary>
        public bool ExpandLogicalToPhysicalSheets; //!< public field.
        public bool ExpandComponentDesignators; //!< public field.
        public bool ExpandNetlabels; //!< public field.
        public bool ExpandPorts; //!< public field.
        public bool ExpandSheetNumber; //!< public field.
        public bool ExpandDocumentNumber; //!< public field.
        public bool HasExpandLogicalToPhysicalSheets; //!< public field.
        public bool SaveSettingsToOutJob; //!< public field.
        /// <summary>
        /// File paths to export in project mode, matched with IndexOf against project document
        /// paths; the constructor makes the list case-insensitive.
        /// </summary>
        public TStringList FSelectedFiles; //!< public field.
        /// <summary>
        /// Shared page options. Each Add*Config helper applies a variant of this record that
        /// changes only PrintKind, except AddPCBConfig, which applies it unchanged, so its
        /// PrintKind serves as the PCB colour. Its PrintQuality is persisted as well.
        /// </summary>
        RT_Outputs.TPageOptionsRecord fPageOptions; //!< private field.
        /// <summary>
        /// Filled lazily by OutputConfiguration(); the flag below records that the lookup has been
        /// attempted, so a failed lookup is not repeated.
        /// </summary>
        OutputConfiguration fOutputConfiguration; //!< private field.
        bool fOutputConfigurationInitialized; //!< private field.
        #endregion

        #region Public properties
        public string TemplateFilename { get; set; } //!< The file path of a .pdftemplate file or empty.
        public RT_Outputs.TPrintKind SchPrintKind { get; set; } //!< Multi color scheme or specific single color scheme.
        public Rt_Schematic.TNoERCSymbolSet Sch_NoERCSymbolsToShow { get; set; } //!< NoERC marker types to show.
        public RT_Outputs.TPrintKind WirPrintKind { get; set; } //!< Multi color scheme or specific single color scheme.
        public RT_Outputs.TPrintKind LdrPrintKind { get; set; } //!< Multi color scheme or specific single color scheme.
        public RT_Outputs.TPrintKind EsdPrintKind { get; set; } //!< Multi color scheme or specific single color scheme.
        public string VariantName { get; set; } //!< A design variant name.
        #endregion

        #region Public properties
        public string OutJobFileName { get; private set; } //!< The resulting full path of a .OutJob file.
        public TStringList FComponentParametersExclusions { get; private set; } //!< A list of component parameter names that should not be exported as attributes.
        /// <summary>
        /// Not written by Export_toOptions or read by Import_fromOptions, so its value lasts only
        /// as long as this object.
        /// </summary>
        public bool UsingExpandLogicalToPhysicalSheets { get; set; } //!< If true, then print documents should be expanded to thier physical design. Otherwise leave documents as logical.
        /// <summary>
        /// Empty until SetOutputFileName is called. GetOutputFileName derives a name while it is
        /// empty, but Export_toOutputGroup splits this raw value into folder and file name.
        /// </summary>
        public string OutputFileName { get; private set; } //!< the resulting full path of the exported .PDF output file.
        /// <summary>
        /// Set by Import_DefaultBOMSettings to the project's existing BOM output. AddBOMConfig
        /// copies it into each new BOM configuration, and it stays null when the project has none.
        /// </summary>
        public OutputConfiguration FBOMConfig { get; private set; } //!< The OutputJob config for export BOM.
        #endregion

        #region Constructor / Destructor Methods

        /// <summary>
        /// Defaults come first because both import calls at the end build on the current values.
        /// Import_DefaultBOMSettings may replace the BOM defaults, then Import_fromOptions
        /// overrides whatever the focused project's options storage holds. Without a focused
        /// project the object keeps these defaults.
        /// </summary>
        public ExporterSettings()
        {
            AutoOpenFile = true;
            AutoOpenOutJob = true;
            ProjectMode = true;
            ZoomPrecision = 50;
            OutputFileName = string.Empty; // gets updated in SetOutputFileName()
            fOutputConfiguration = null;  // gets updated in OutputConfiguration()
            fOutputConfigurationInitialized = false;  // gets updated in OutputConfiguration()
            // The PCB print kind and the print quality come from this default record unless stored
            // values replace them.
            fPageOptions = OutputUtils.DefaultPageOptionsRecord();
            SchPrintKind = RT_Outputs.TPrintKind.ePrintKind_FullColor;
            FSelectedFiles = new TStringList();
            FSelectedFiles.CaseSensitive = false;
            SchShowNoErc = true;
            SchShowParameters = true;
            SchShowProbes = true;
            SchShowBlankets = true;
            // The default NoERC set shows two marker shapes; Import_fromOptions replaces the whole
            // set when a stored string exists.
            Sch_NoERCSymbolsToShow = new Rt_Schematic.TNoERCSymbolSet(new Rt_Schematic.TNoERCSymbol[]
            {
                Rt_Schematic.TNoERCSymbol.eNoERCSymbolCrossThin,
                Rt_Schematic.TNoERCSymbol.eNoERCSymbolTriangle
            });
            SchShowNote = true;
            SchShowNoteCollapsed = true;
            WirPrintKind = RT_Outputs.TPrintKind.ePrintKind_FullColor;
            LdrPrintKind = RT_Outputs.TPrintKind.ePrintKind_FullColor;
            EsdPrintKind = RT_Outputs.TPrintKind.ePrintKind_FullColor;
            AddNetsInformation = true;
            AddNetPins = true;
            AddNetNetLabels = true;
            AddNetPorts = true;
            ShowComponentParameters = true;
            // Insertion order is kept so that each exclusion's index matches the numbered key
            // Export_toOptions writes for it.
            FComponentParametersExclusions = new TStringList();
            FComponentParametersExclusions.CaseSensitive = false;
            FComponentParametersExclusions.Duplicates = DXP.Types.TDuplicates.dupIgnore;
            FComponentParametersExclusions.Sorted = false;  // order of exclusions is maintained, need code support if toggling this to true.
            GlobalBookmarks = false;
            ExpandLogicalToPhysicalSheets = false;
            VariantName = string.Empty;
            ExpandComponentDesignators = true;
            ExpandNetlabels = false;
            ExpandPorts = false;
            ExpandSheetNumber = false;
            ExpandDocumentNumber = false;
            HasExpandLogicalToPhysicalSheets = false;
            UsingExpandLogicalToPhysicalSheets = false;
            SaveSettingsToOutJob = true;
            OutJobFileName = string.Empty; // set to either user selected or generated .OutJob filename.
            // Order matters: Import_fromOptions runs after the BOM defaults, so stored ExportBOM
            // and TemplateFilename values win over those taken from the output job.
            Import_DefaultBOMSettings();
            Import_fromOptions();
        }

        #endregion

        #region Public Methods: implementing interface provider contracts

        /// <summary>
        /// Returns the list object itself, so a caller's changes alter what Export_toOptions writes
        /// and what Export_toOutputGroup hands to the PDF medium.
        /// </summary>
        public RT_CommonInterfaces.IStrings ComponentParametersExclusions()
        {
            return FComponentParametersExclusions;
        }

        public bool GetAddNetNetLabels()
        {
            return AddNetNetLabels;
        }

        public bool GetAddNetPins()
        {
            return AddNetPins;
        }

        public bool GetAddNetPorts()
        {
            return AddNetPorts;
        }

        public bool GetAddNetsInformation()
        {
            return AddNetsInformation;
        }

        /// <summary>
        /// The same flag is copied to the PDF medium's OpenOutput setting in Export_toOutputGroup.
        /// </summary>
        public bool GetAutoOpenFile()
        {
            return AutoOpenFile;
        }

        public bool GetAutoOpenOutJob()
        {
            return AutoOpenOutJob;
        }

        /// <summary>
        /// Walks from the client to the current view to its owner document; a missing link at any
        /// step yields an empty string, which GetOutputFileName passes through as an empty result.
        /// </summary>
        public string GetCurrentDocumentFileName()
        {
            string fileName = string.Empty;
            RT_ClientServerInterface.IServerDocumentView iView = DXP.GlobalVars.Client.GetCurrentView();
            if (iView == null)
                return fileName;

            RT_ClientServerInterface.IServerDocument iServerDoc = iView.GetOwnerDocument();
            if (iServerDoc == null)
                return fileName;
            fileName = iServerDoc.GetFileName();
            return fileName;
        }

        /// <summary>
        /// Returns the focused project's full path, or the literal "Default" when no project is
        /// focused; OutputConfiguration and GetExpandLogicalToPhysicalSheets_All use this value as
        /// a project lookup key.
        /// </summary>
        public string GetCurrentProjectFileName()
        {
            RT_Workspace.IProject iProject = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            if (iProject == null)
                return "Default";
            return iProject.DM_ProjectFullPath();
        }

        public RT_Outputs.TPrintKind GetEsdPrintKind()
        {
            return EsdPrintKind;
        }

        public bool GetExpandComponentDesignators()
        {
            return ExpandComponentDesignators;
        }

        public bool GetExpandDocumentNumber()
        {
            return ExpandDocumentNumber;
        }

        /// <summary>
        /// The value returned may have been set from a PCB board's designator display mode rather
        /// than from storage or the dialog.
        /// </summary>
        public bool GetExpandLogicalToPhysicalSheets()
        {
            return ExpandLogicalToPhysicalSheets;
        }

        public bool GetExpandNetlabels()
        {
            return ExpandNetlabels;
        }

        public bool GetExpandPorts()
        {
            return ExpandPorts;
        }

        public bool GetExpandSheetNumber()
        {
            return ExpandSheetNumber;
        }

        public bool GetExportBOM()
        {
            return ExportBOM;
        }

        public bool GetGlobalBookmarks()
        {
            return GlobalBookmarks;
        }

        public bool GetHasExpandLogicalToPhysicalSheets()
        {
            return HasExpandLogicalToPhysicalSheets;
        }

        public RT_Outputs.TPrintKind GetLdrPrintKind()
        {
            return LdrPrintKind;
        }

        /// <summary>
        /// Returns the whole record, including the PrintKind that acts as the PCB print colour and
        /// the persisted PrintQuality.
        /// </summary>
        public RT_Outputs.TPageOptionsRecord GetOptions()
        {
            return fPageOptions;
        }

        public string GetOutJobFileName()
        {
            return OutJobFileName;
        }

        /// <summary>
        /// When no output name has been set, the name is derived from the project or the current
        /// document with the extension changed to .pdf. Example: "C:\p\board.PrjPcb" gives
        /// "C:\p\board.pdf". Without a focused project, "Default" becomes "Default.pdf", which
        /// GetFullPath then resolves against the current working directory. With no document open,
        /// the empty name gives an empty result, which is returned as is.
        /// </summary>
        public string GetOutputFileName()
        {
            string result = OutputFileName;
            if (string.IsNullOrEmpty(result))
            {
                if (ProjectMode)
                    result = Path.ChangeExtension(GetCurrentProjectFileName(), ".pdf");
                else
                    result = Path.ChangeExtension(GetCurrentDocumentFileName(), ".pdf");
            }
            // Only a non-empty name is made absolute, because Path.GetFullPath throws on an empty
            // string.
            if (!string.IsNullOrEmpty(result))
                result = Path.GetFullPath(result);
            return result;
        }

        /// <summary>
        /// Appends to argFiles the full paths of project documents that ExportToPDF can output; a
        /// null project adds nothing. For a project of kind "EMBEDDEDPROJECT", it also registers
        /// every *.h file in the project folder that the project does not yet contain. That means
        /// this call can change the project as well as the list.
        /// </summary>
        public void GetProjectFiles(RT_CommonInterfaces.IStrings argFiles, RT_Workspace.IProject argProject)
        {
            if (argProject == null)
                return;

            // Filter shared by both loops: a document qualifies when its kind is outputtable and
            // the project does not report its path as generated.
            bool ShouldOutput(RT_Workspace.IDocument aDocument)
            {
                return ExportToPDF.IsOutputtableDocumentKind(aDocument.DM_DocumentKind()) &&
                       !argProject.DM_DocumentIsGenerated(aDocument.DM_FullPath());
            }

            // Logical documents are scanned first, so their paths come before those from the
            // generated-document list in argFiles.
            for (int i = 0, cnt = argProject.DM_LogicalDocumentCount(); i < cnt; i++)
            {
                RT_Workspace.IDocument iDocument = argProject.DM_LogicalDocuments(i);
                if (ShouldOutput(iDocument))
                {
                    argFiles.Add(iDocument.DM_FullPath());
                }
            }
            for (int i = 0, cnt = argProject.DM_GeneratedDocumentCount(); i < cnt; i++)
            {
                RT_Workspace.IDocument iDocument = argProject.DM_GeneratedDocuments(i);
                if (ShouldOutput(iDocument))
                {
                    argFiles.Add(iDocument.DM_FullPath());
                }
            }

            string projectFullPath = argProject.DM_ProjectFullPath();
            // The kind is taken from the project file's own path, and only a match on
            // "EMBEDDEDPROJECT", ignoring case, triggers the header scan.
            if (DXP.StringUtils.SameText(BasicUtils.GetDocumentKindFromFullPath(projectFullPath, true), "EMBEDDEDPROJECT"))
            {
                var projectHeaderFiles = RtUtils.GetFolderFiles(RtUtils.GetDirectoryName(projectFullPath), "*.h");
                foreach (string item in projectHeaderFiles)
                {
                    RT_Workspace.IDocument iDoc = argProject.DM_GetDocumentFromPath(item);
                    // Only headers the project does not know are added, both as a source document
                    // and to argFiles; headers already in the project are left to the loops above.
                    if (iDoc == null)
                    {
                        argProject.DM_AddSourceDocument(item);
                        argFiles.Add(item);
                    }
                }
            }
        }

        public bool GetProjectMode()
        {
            return ProjectMode;
        }

        public bool GetSaveSettingsToOutJob()
        {
            return SaveSettingsToOutJob;
        }

        public RT_Outputs.TPrintKind GetSchPrintKind()
        {
            return SchPrintKind;
        }

        public Rt_Schematic.TNoERCSymbolSet GetSch_NoERCSymbolsToShow()
        {
            return Sch_NoERCSymbolsToShow;
        }

        public bool GetSch_ShowBlankets()
        {
            return SchShowBlankets;
        }

        public bool GetSch_ShowNoErc()
        {
            return SchShowNoErc;
        }

        public bool GetSch_ShowNote()
        {
            return SchShowNote;
        }

        public bool GetSch_ShowNoteCollapsed()
        {
            return SchShowNoteCollapsed;
        }

        public bool GetSch_ShowParameters()
        {
            return SchShowParameters;
        }

        public bool GetSch_ShowProbes()
        {
            return SchShowProbes;
        }

        public bool GetShowComponentParameters()
        {
            return ShowComponentParameters;
        }

        public string GetTemplateFilename()
        {
            return TemplateFilename;
        }

        public bool GetTemplateStoreRelative()
        {
            return TemplateStoreRelative;
        }

        public bool GetUsingExpandLogicalToPhysicalSheets()
        {
            return UsingExpandLogicalToPhysicalSheets;
        }

        public string GetVariantName()
        {
            return VariantName;
        }

        public RT_Outputs.TPrintKind GetWirPrintKind()
        {
            return WirPrintKind;
        }

        public int GetZoomPrecision()
        {
            return ZoomPrecision;
        }

        /// <summary>
        /// Looks up the SmartPDF configuration of the project named by GetCurrentProjectFileName
        /// once and caches it. The flag is set before the lookup, so if the project is not found
        /// the first call returns null and later calls skip the lookup and query the cached value
        /// directly. AddPCBConfig uses the result as the template for PCB print settings.
        /// </summary>
        public RT_Workspace.IOutputer OutputConfiguration()
        {
            if (!fOutputConfigurationInitialized)
            {
                fOutputConfigurationInitialized = true;
                Project iWsmProject = BasicUtils.TheWorkspace.GetProjectFromPath(GetCurrentProjectFileName());
                if (iWsmProject == null)
                    return null;
                fOutputConfiguration = iWsmProject.SmartPDFConfiguration;
            }
            RT_Workspace.IOutputer iOutputer;
            // The cached configuration is exposed through the IOutputer interface; AddPCBConfig
            // turns it back into the class with Adapters.ToClass.
            BasicUtils.ObjectSupports<RT_Workspace.IOutputer>(fOutputConfiguration, out iOutputer);
            return iOutputer;
        }

        /// <summary>
        /// Returns the selection list itself; Export_toOutputGroup reads the selection only through
        /// this method.
        /// </summary>
        public RT_CommonInterfaces.IStrings SelectedFiles()
        {
            return FSelectedFiles;
        }

        public void SetAddNetNetLabels(bool argValue)
        {
            AddNetNetLabels = argValue;
        }

        public void SetAddNetPins(bool argValue)
        {
            AddNetPins = argValue;
        }

        public void SetAddNetPorts(bool argValue)
        {
            AddNetPorts = argValue;
        }

        public void SetAddNetsInformation(bool argValue)
        {
            AddNetsInformation = argValue;
        }

        public void SetAutoOpenFile(bool argValue)
        {
            AutoOpenFile = argValue;
        }

        public void SetAutoOpenOutJob(bool argValue)
        {
            AutoOpenOutJob = argValue;
        }

        public void SetEsdPrintKind(RT_Outputs.TPrintKind argValue)
        {
            EsdPrintKind = argValue;
        }

        public void SetExpandComponentDesignators(bool argValue)
        {
            ExpandComponentDesignators = argValue;
        }

        public void SetExpandDocumentNumber(bool argValue)
        {
            ExpandDocumentNumber = argValue;
        }

        /// <summary>
        /// A later Import_fromOptions may overwrite this from a PCB board unless
        /// HasExpandLogicalToPhysicalSheets is true.
        /// </summary>
        public void SetExpandLogicalToPhysicalSheets(bool argValue)
        {
            ExpandLogicalToPhysicalSheets = argValue;
        }

        public void SetExpandNetlabels(bool argValue)
        {
            ExpandNetlabels = argValue;
        }

        public void SetExpandPorts(bool argValue)
        {
            ExpandPorts = argValue;
        }

        public void SetExpandSheetNumber(bool argValue)
        {
            ExpandSheetNumber = argValue;
        }

        public void SetExportBOM(bool argValue)
        {
            ExportBOM = argValue;
        }

        public void SetGlobalBookmarks(bool argValue)
        {
            GlobalBookmarks = argValue;
        }

        public void SetHasExpandLogicalToPhysicalSheets(bool argValue)
        {
            HasExpandLogicalToPhysicalSheets = argValue;
        }

        public void SetLdrPrintKind(RT_Outputs.TPrintKind argValue)
        {
            LdrPrintKind = argValue;
        }

        /// <summary>
        /// Replaces the whole record, so its PrintKind and PrintQuality become the values
        /// Export_toOptions persists and the Add*Config helpers apply.
        /// </summary>
        public void SetOptions(RT_Outputs.TPageOptionsRecord argValue)
        {
            fPageOptions = argValue;
        }

        public void SetOutJobFileName(string argValue)
        {
            OutJobFileName = argValue;
        }

        /// <summary>
        /// Setting an empty string makes GetOutputFileName derive the name from the project or
        /// current document again.
        /// </summary>
        public void SetOutputFileName(string argValue)
        {
            OutputFileName = argValue;
        }

        /// <summary>
        /// Switches both the output-name derivation and the export branch between the whole project
        /// and the current document.
        /// </summary>
        public void SetProjectMode(bool argValue)
        {
            ProjectMode = argValue;
        }

        public void SetSaveSettingsToOutJob(bool argValue)
        {
            SaveSettingsToOutJob = argValue;
        }

        public void SetSchPrintKind(RT_Outputs.TPrintKind argValue)
        {
            SchPrintKind = argValue;
        }

        /// <summary>
        /// The set reaches schematic configurations as a string built by
        /// RtSchUtils.StringFromNoERCSymbolSet.
        /// </summary>
        public void SetSch_NoERCSymbolsToShow(Rt_Schematic.TNoERCSymbolSet argValue)
        {
            Sch_NoERCSymbolsToShow = argValue;
        }

        public void SetSch_ShowBlankets(bool argValue)
        {
            SchShowBlankets = argValue;
        }

        public void SetSch_ShowNoErc(bool argValue)
        {
            SchShowNoErc = argValue;
        }

        public void SetSch_ShowNote(bool argValue)
        {
            SchShowNote = argValue;
        }

        public void SetSch_ShowNoteCollapsed(bool argValue)
        {
            SchShowNoteCollapsed = argValue;
        }

        public void SetSch_ShowParameters(bool argValue)
        {
            SchShowParameters = argValue;
        }

        public void SetSch_ShowProbes(bool argValue)
        {
            SchShowProbes = argValue;
        }

        public void SetShowComponentParameters(bool argValue)
        {
            ShowComponentParameters = argValue;
        }

        /// <summary>
        /// Does not touch TemplateStoreRelative; in this class only Import_DefaultBOMSettings
        /// derives that flag from the path.
        /// </summary>
        public void SetTemplateFilename(string argValue)
        {
            TemplateFilename = argValue;
        }

        public void SetTemplateStoreRelative(bool argValue)
        {
            TemplateStoreRelative = argValue;
        }

        public void SetUsingExpandLogicalToPhysicalSheets(bool argValue)
        {
            UsingExpandLogicalToPhysicalSheets = argValue;
        }

        /// <summary>
        /// Used only by the project-wide physical schematic entry and by every BOM entry that
        /// AddBOMConfig updates.
        /// </summary>
        public void SetVariantName(string argValue)
        {
            VariantName = argValue;
        }

        public void SetWirPrintKind(RT_Outputs.TPrintKind argValue)
        {
            WirPrintKind = argValue;
        }

        /// <summary>
        /// The value is stored unchecked and is passed to the PDF medium's ZoomLevel as is.
        /// </summary>
        public void SetZoomPrecision(int argValue)
        {
            ZoomPrecision = argValue;
        }
        #endregion

        /// <summary>
        /// Pops a settings dialog to configure all export settings.
        /// </summary>
        /// <returns>True if the dialog was confirmed and the settings were taken over.</returns>
        public bool RunConfigureDialog()
        {
            // The form reads every value from this object first, and the edited values are written
            // back only when ShowModal returns 1, so a cancelled dialog leaves the settings
            // unchanged. Nothing is persisted here; Export_toOptions must be called separately.
            DialogManager.Interfaces.IWSM_WizardPDFForm fWizardPDFForm = BasicUtils.TheWorkspace.DialogManager.CreateWizardPDFForm();
            fWizardPDFForm.ImportSettings(this);
            if (fWizardPDFForm.ShowModal() == 1) // mrOk
            {
                fWizardPDFForm.ExportSettings(this);
                return true;
            }
            return false;
        }

        #region Export Methods
        /// <summary>
        /// Writes all settings to the options storage such that they are persistent for the next UI session and subsequent calls to run.
        /// </summary>
        public void Export_toOptions()
        {
            // Without a focused project, or with a project that has no options storage,
            // projectStorage is null and nothing is written.
            RT_Workspace.IProject iProject = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            RT_CommonInterfaces.IOptionsStorage projectStorage = iProject?.DM_OptionsStorage();
            // Removes exclusions left by an earlier save: it reads the stored count, deletes that
            // many numbered keys, then deletes the count key. For example, a stored count of "3"
            // removes ComponentParamExclusion0 to ComponentParamExclusion2, so no stale higher
            // index survives when the list shrinks. It dereferences projectStorage and is only
            // called inside the null check.
            void ClearExistedComponentParametersExclusions()
            {
                // Removing existing 'comp params exclusion' from .PrjPcb
                string counExist = projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionComponentParamExclusionsCount, string.Empty);
                int cntExist;
                if (!string.IsNullOrEmpty(counExist) && int.TryParse(counExist, out cntExist))
                {
                    for (int i = 0, cnt = cntExist; i < cnt; i++)
                    {
                        projectStorage.DeleteExternalParameter(SettingsSmartPDF,
                            OptionComponentParamExclusion + i.ToString());
                    }
                }
                projectStorage.DeleteExternalParameter(SettingsSmartPDF, OptionComponentParamExclusionsCount);
            }

            if (projectStorage != null)
            {
                // Every write below sits between BeginUpdate and EndUpdate; a new key must be
                // added inside this pair.
                projectStorage.BeginUpdate();
                // Booleans are written as numeric strings through BoolUtils.ToNumString, and these
                // two flags go to the SmartPDF section rather than SettingsSmartPDF.
                projectStorage.AddExternalParameter(SmartPDF, OptionAutoOpenFile, BoolUtils.ToNumString(AutoOpenFile));
                projectStorage.AddExternalParameter(SmartPDF, OptionAutoOpenOutJob, BoolUtils.ToNumString(AutoOpenOutJob));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionProjectMode, BoolUtils.ToNumString(ProjectMode));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionZoomPrecision, ZoomPrecision.ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionAddNetsInformation, BoolUtils.ToNumString(AddNetsInformation));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionAddNetPins, BoolUtils.ToNumString(AddNetPins));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionAddNetNetLabels, BoolUtils.ToNumString(AddNetNetLabels));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionAddNetPorts, BoolUtils.ToNumString(AddNetPorts));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionShowComponentParameters, BoolUtils.ToNumString(ShowComponentParameters));

                // Old exclusions are cleared first, and the count key is written only for a
                // non-empty list, so an empty list leaves neither a count nor numbered keys.
                ClearExistedComponentParametersExclusions();
                // Adding new exclusions to project options
                if (FComponentParametersExclusions.Count > 0)
                {
                    projectStorage.AddExternalParameter(SettingsSmartPDF, OptionComponentParamExclusionsCount, FComponentParametersExclusions.Count.ToString());
                    for (int i = 0, cnt = FComponentParametersExclusions.Count; i < cnt; i++)
                    {
                        projectStorage.AddExternalParameter(SettingsSmartPDF,
                            OptionComponentParamExclusion + i.ToString(), FComponentParametersExclusions[i]);
                    }
                }

                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionGlobalBookmarks, BoolUtils.ToNumString(GlobalBookmarks));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExportBOM, BoolUtils.ToNumString(ExportBOM));
                // The template path is written as text exactly as held; with no template, an empty
                // value is stored.
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionTemplateFilename, TemplateFilename);
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionTemplateStoreRelative, BoolUtils.ToNumString(TemplateStoreRelative));
                // Print kinds are stored as their integer enum values, and Import_fromOptions
                // casts them back; this first one is the PrintKind inside fPageOptions.
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionPCBPrintColor, ((int)fPageOptions.PrintKind).ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHPrintColor, ((int)SchPrintKind).ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionPrintQuality, fPageOptions.PrintQuality.ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowNoErc, BoolUtils.ToNumString(SchShowNoErc));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowParameter, BoolUtils.ToNumString(SchShowParameters));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowProbes, BoolUtils.ToNumString(SchShowProbes));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowBlankets, BoolUtils.ToNumString(SchShowBlankets));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHNoERCSymbolsToShow,
                    EDP.RtSchUtils.StringFromNoERCSymbolSet(Sch_NoERCSymbolsToShow));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowNote, BoolUtils.ToNumString(SchShowNote));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSCHShowNoteCollapsed, BoolUtils.ToNumString(SchShowNoteCollapsed));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionWirPrintColor, ((int)WirPrintKind).ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionLdrPrintColor, ((int)LdrPrintKind).ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionEsdPrintColor, ((int)EsdPrintKind).ToString());
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandLogicalToPhysical, BoolUtils.ToNumString(ExpandLogicalToPhysicalSheets));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionVariantName, VariantName);
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandComponentDesignators, BoolUtils.ToNumString(ExpandComponentDesignators));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandNetlabels, BoolUtils.ToNumString(ExpandNetlabels));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandPorts, BoolUtils.ToNumString(ExpandPorts));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandSheetNumber, BoolUtils.ToNumString(ExpandSheetNumber));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionExpandDocumentNumber, BoolUtils.ToNumString(ExpandDocumentNumber));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionHasExpandLogicalToPhysicalSheets, BoolUtils.ToNumString(HasExpandLogicalToPhysicalSheets));
                projectStorage.AddExternalParameter(SettingsSmartPDF, OptionSaveSettingsToOutJob, BoolUtils.ToNumString(SaveSettingsToOutJob));
                projectStorage.EndUpdate();
            }           
        }

        /// <summary>
        /// Fills outputGroup with print configurations for its PDF medium. In project mode, a
        /// document kind becomes one project-wide entry when every logical document of that kind is
        /// selected; otherwise each selected file gets its own entry. Outside project mode only the
        /// current document is added. Entries with the same document path and predefined output are
        /// reused and updated, and a BOM entry is appended when ExportBOM is set.
        /// </summary>
        public void Export_toOutputGroup(OutputGroup outputGroup, RT_Workspace.IProject aProject)
        {

            // Used for document kinds that have no dedicated print configuration. documentPath may
            // be a full path or a bare file name. The value given is used to match an existing
            // entry and is what gets stored as DocumentPath.
            void AddConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string documentPath, string documentKind1)  
            // Adds an Intelligent PDF configuration for corrponding document.
            // It used to add document(s) to PDF.
            {
                // The title uses only the file name, while documentPath is matched and stored as
                // given. For "C:\d\a.txt" whose predefined set name is S, a new entry is titled
                // "S: a.txt"; without a predefined output, setName stays null and the title
                // becomes ": a.txt".
                string fileName = Path.GetFileName(documentPath);
                OutputConfiguration theConfig = FindExistingConfig(outputGroup1, documentPath, "Print");
                if (theConfig == null)
                {
                    string setName = null;
                    PredefinedOutput predefinedOutputPrint = OutputUtils.OutputManager.GetPredefinedPrintOutputForDocumentKind(documentKind1);
                    if (predefinedOutputPrint != null)
                    {
                        setName = predefinedOutputPrint.SetName;
                    }
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += ": " + fileName;
                    }
                    theConfig = new OutputConfiguration(outputGroup1, setName, predefinedOutputPrint, false);
                    outputGroup1.Add(theConfig);
                }
                // Page options are applied between BeginOutputGeneration and
                // FinishOutputGeneration, using the undo state handed back; DocumentPath is
                // assigned after FinishOutputGeneration.
                theConfig.BeginOutputGeneration(out bool undoState, false);
                var options = fPageOptions;
                options.PrintKind = RT_Outputs.TPrintKind.ePrintKind_FullColor;   // set TPrintKind to multiple colors for all documents that have no own print configuration
                theConfig.PageOptions.SetOptions(options);
                theConfig.PageOptionDefaultHasBeenSet = true;
                theConfig.EnableForOutputMedium(outputMedium1.Name);
                theConfig.FinishOutputGeneration(undoState, true);

                theConfig.DocumentPath = documentPath;
            }

            void AddSCHConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName)
            {
                // The lookup pairs the bare file name (empty for the project-wide entry) with the
                // "Schematic Print" predefined output, and the cast expects any match found there
                // to be a schematic print configuration.
                OutputConfig_SCHPrint theSchConfig = (OutputConfig_SCHPrint)FindExistingConfig(outputGroup1, fileName, "Schematic Print");  // traverse the outout jobs config's list to check is there pre saved outputjob.
                if (theSchConfig == null)
                {
                    PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("Schematic Print");
                    // For example, fileName "Main.SchDoc" gives the title "Schematic Prints of
                    // Main.SchDoc", while the project-wide entry keeps "Schematic Prints".
                    string setName = "Schematic Prints";
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += " of " + fileName;
                    }
                    theSchConfig = new OutputConfig_SCHPrint(outputGroup1, setName, prDef, false); // Creates a new output config of the correct type within the specified output group
                    outputGroup1.Add(theSchConfig);
                }
                theSchConfig.BeginOutputGeneration(out bool undoState, false);
                // Every schematic display and expansion flag is copied onto the configuration, and
                // its page options take SchPrintKind as their print kind.
                theSchConfig.UsePhysicalDocuments = ExpandLogicalToPhysicalSheets;
                theSchConfig.ShowNoERC = SchShowNoErc;
                theSchConfig.ShowParamSet = SchShowParameters;
                theSchConfig.ShowProbe = SchShowProbes;
                theSchConfig.ShowBlanket = SchShowBlankets;
                theSchConfig.StrNoERCSymbolsToShow = EDP.RtSchUtils.StringFromNoERCSymbolSet(Sch_NoERCSymbolsToShow);
                theSchConfig.ShowNote = SchShowNote;
                theSchConfig.ShowNoteCollapsed = SchShowNoteCollapsed;
                theSchConfig.ExpandDesignator = ExpandComponentDesignators;
                theSchConfig.ExpandNetLabel = ExpandNetlabels;
                theSchConfig.ExpandPort = ExpandPorts;
                theSchConfig.ExpandSheetNum = ExpandSheetNumber;
                theSchConfig.ExpandDocNum = ExpandDocumentNumber;
                var options = fPageOptions;
                options.PrintKind = SchPrintKind;
                theSchConfig.PageOptions.SetOptions(options);
                theSchConfig.PageOptionDefaultHasBeenSet = true;
                // Runs after the settings above and before FinishOutputGeneration, taking over the
                // properties of the external view of the current generator.
                theSchConfig.Import_FromExternalView(theSchConfig.GetCurrentOutputGenerator());   // get the properties of the external view
                theSchConfig.FinishOutputGeneration(undoState, true);
                // The project-wide entry with logical-to-physical expansion targets "[Project
                // Physical Documents]" and carries VariantName; every other case, including a
                // project-wide entry without expansion, stores fileName, possibly empty, as
                // DocumentPath.
                if (string.IsNullOrEmpty(fileName) && ExpandLogicalToPhysicalSheets)  // if the selection of project documents in PDF panel (expandLogical.. radio button) and global filename is empty. 
                {
                    theSchConfig.DocumentPath = "[Project Physical Documents]";
                    theSchConfig.VariantName = VariantName;
                }
                else
                {
                    theSchConfig.DocumentPath = fileName;  // document file name
                }
                theSchConfig.EnableForOutputMedium(outputMedium1.Name);
            }

            void AddHarnessLayoutDrawingConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName)  // Creates a new harness layouter drawing 
            {
                // Same pattern as AddSCHConfig, using the harness layout predefined output and
                // LdrPrintKind; DocumentPath is assigned only for a non-empty file name, so a
                // project-wide entry leaves it untouched.
                OutputConfig_LdrPrint theLdrConfig = (OutputConfig_LdrPrint)FindExistingConfig(outputGroup1, fileName, "Harness Layout Drawing Print");
                if (theLdrConfig == null)
                {
                    PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("Harness Layout Drawing Print");
                    string setName = "Harness Layout Drawing Prints";
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += " of " + fileName;
                    }
                    theLdrConfig = new OutputConfig_LdrPrint(outputGroup1, setName, prDef, false);
                    outputGroup1.Add(theLdrConfig);
                }
                theLdrConfig.BeginOutputGeneration(out bool undoState, false);
                var options = fPageOptions;
                options.PrintKind = LdrPrintKind;
                theLdrConfig.PageOptions.SetOptions(options);
                theLdrConfig.PageOptionDefaultHasBeenSet = true;
                theLdrConfig.Import_FromExternalView(theLdrConfig.GetCurrentOutputGenerator());                        
                theLdrConfig.FinishOutputGeneration(undoState, true);
                if (!string.IsNullOrEmpty(fileName))
                {
                    theLdrConfig.DocumentPath = fileName;
                }                
                theLdrConfig.EnableForOutputMedium(outputMedium1.Name);
            }

            void AddHarnessWiringDiagramConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName)
            {
                // Same pattern for harness wiring diagrams, using WirPrintKind; an empty file name
                // leaves DocumentPath untouched.
                OutputConfig_WirPrint theWirConfig = (OutputConfig_WirPrint)FindExistingConfig(outputGroup1, fileName, "Harness Wiring Diagram Print");
                if (theWirConfig == null)
                {
                    PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("Harness Wiring Diagram Print");
                    string setName = "Harness Wiring Diagram Prints";
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += " of " + fileName;
                    }
                    theWirConfig = new OutputConfig_WirPrint(outputGroup1, setName, prDef, false);
                    outputGroup1.Add(theWirConfig);
                }
                theWirConfig.BeginOutputGeneration(out bool undoState, false);
                var options = fPageOptions;
                options.PrintKind = WirPrintKind;
                theWirConfig.PageOptions.SetOptions(options);
                theWirConfig.PageOptionDefaultHasBeenSet = true;
                theWirConfig.Import_FromExternalView(theWirConfig.GetCurrentOutputGenerator());                
                theWirConfig.FinishOutputGeneration(undoState, true);
                if (!string.IsNullOrEmpty(fileName))
                {
                    theWirConfig.DocumentPath = fileName;
                }
                theWirConfig.EnableForOutputMedium(outputMedium1.Name);
            }  // set options for wiring digram in exporting intelligent PDF.

            void AddPCBConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName)
            {
                // Found or created by file name like the others, but the settings come from the
                // project's SmartPDF configuration, which is copied over this entry when
                // OutputConfiguration returns one.
                OutputConfig_PCBPrint thePcbConfig = (OutputConfig_PCBPrint)FindExistingConfig(outputGroup1, fileName, "PCB Print");
                if (thePcbConfig==null)
                {
                    PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("PCB Print");
                    string setName = "PCB Print";
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += " of " + fileName;
                    }
                    thePcbConfig = new OutputConfig_PCBPrint(outputGroup1, setName, prDef, false);
                    outputGroup1.Add(thePcbConfig);
                }
                RT_Workspace.IOutputer iOutputer = this.OutputConfiguration();
                OutputConfiguration tmpOutputer = iOutputer == null ? null : Adapters.ToClass<OutputConfiguration>((RT_Workspace.IDMObject)iOutputer);
                // CopyTo runs before the assignments below, so this entry's DocumentPath and page
                // options end up as set here. Unlike the other helpers, there is no
                // BeginOutputGeneration/FinishOutputGeneration pair, and fPageOptions is applied
                // with its own PrintKind.
                tmpOutputer?.CopyTo(thePcbConfig);
                thePcbConfig.DocumentPath = fileName;
                thePcbConfig.PageOptions.SetOptions(fPageOptions);
                thePcbConfig.PageOptionDefaultHasBeenSet = true;
                thePcbConfig.EnableForOutputMedium(outputMedium1.Name);
            }

            void AddElectronicsSystemDesignDrawingConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName)  // Creates a new Electronics System Design drawing configuration within the specified output group.
            {
                // Same pattern for ESD documents, using EsdPrintKind; in project mode the callers
                // check the ESD product feature before calling it.
                OutputConfig_EsdPrint theEsdConfig = (OutputConfig_EsdPrint)FindExistingConfig(outputGroup1, fileName, "ESD Document Print");
                if (theEsdConfig == null)
                {
                    PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("ESD Document Print");
                    string setName = "Electronics System Design Document Prints";
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        setName += " of " + fileName;
                    }
                    theEsdConfig = new OutputConfig_EsdPrint(outputGroup1, setName, prDef, false);
                    outputGroup1.Add(theEsdConfig);
                }
                theEsdConfig.BeginOutputGeneration(out bool undoState, false);
                var options = fPageOptions;
                options.PrintKind = EsdPrintKind;
                theEsdConfig.PageOptions.SetOptions(options);
                theEsdConfig.PageOptionDefaultHasBeenSet = true;
                theEsdConfig.Import_FromExternalView(theEsdConfig.GetCurrentOutputGenerator());                
                theEsdConfig.FinishOutputGeneration(undoState, true);
                if (!string.IsNullOrEmpty(fileName))
                {
                    theEsdConfig.DocumentPath = fileName;
                }
                theEsdConfig.EnableForOutputMedium(outputMedium1.Name);
            }

            // Returns before touching the group when DXP.Utils.IsMelnotroViewer() is true or the
            // group has no PDF medium.
            if (DXP.Utils.IsMelnotroViewer())
                return;
            OutputMedium_PublishToPDF thePdfMedium = outputGroup.GetPublishToPDFMedium(); // Returns the output medium.
            if (thePdfMedium == null)
                return;
            // The group is pointed at the PDF medium, and the medium's publish settings take this
            // object's values.
            outputGroup.TargetOutputMediumName = thePdfMedium.Name;
            thePdfMedium.PublishSettings.ReleaseManaged = false;
            // OutputFileName is read directly rather than through GetOutputFileName, so it must be
            // set with SetOutputFileName first. For "C:\out\board.pdf", the folder part goes to
            // OutputBasePath and Path.GetFileName gives "board.pdf".
            thePdfMedium.PublishSettings.OutputBasePath = RtUtils.GetDirectoryName(OutputFileName);
            thePdfMedium.PublishSettings.OutputFileName = Path.GetFileName(OutputFileName);
            thePdfMedium.PublishSettings.OpenOutput = AutoOpenFile;
            thePdfMedium.PublishSettings.ZoomLevel = ZoomPrecision;
            // Fit-to-document sizing is switched off for both schematic and PCB prints.
            thePdfMedium.PublishSettings.FitSCHPrintSizeToDoc = false;
            thePdfMedium.PublishSettings.FitPCBPrintSizeToDoc = false;
            thePdfMedium.PublishSettings.GenerateNetsInfo = AddNetsInformation;
            thePdfMedium.PublishSettings.MarkPins = AddNetPins;
            thePdfMedium.PublishSettings.MarkNetLabels = AddNetNetLabels;
            thePdfMedium.PublishSettings.MarkPorts = AddNetPorts;
            thePdfMedium.PublishSettings.ShowComponentParameters = ShowComponentParameters;
            thePdfMedium.PublishSettings.ComponentParametersExclusions.Assign(FComponentParametersExclusions);
            thePdfMedium.PublishSettings.GlobalBookmarks = GlobalBookmarks;
            // Set only when the current document is itself a BOM, so the final ExportBOM step does
            // not add a second BOM entry.
            bool bomExported = false;
            if (ProjectMode)
            {
                // The sel* counters count the selected documents of each kind; the isHaveSel*
                // counters count all logical documents of that kind in the project.
                int selSch = 0;
                int isHaveSelSch = 0;
                int selWir = 0;
                int selLdr = 0;
                int selESD = 0;
                int isHaveSelWir = 0;
                int isHaveSelLdr = 0;
                int isHaveSelESD = 0;


                // Map all doc types and count how much of each is selected
                for (int i = 0, cnt = aProject.DM_LogicalDocumentCount(); i < cnt; i++)
                {
                    RT_Workspace.IDocument aDoc = aProject.DM_LogicalDocuments(i);
                    // Kinds are compared ignoring case, and only logical documents are counted, so
                    // the totals leave out generated documents.
                    if (DXP.StringUtils.SameText(aDoc.DM_DocumentKind(), "SCH")) // mapping
                    {
                        isHaveSelSch++;  // count how much documents have.
                        if (SelectedFiles().IndexOf(aDoc.DM_FullPath()) >=0)  // count how much documents are already selected in UI Config Panel.
                        {
                            selSch++;
                        }
                    }
                    else if (DXP.StringUtils.SameText(aDoc.DM_DocumentKind(), "HarnessWiringDiagram"))
                    {
                        isHaveSelWir++;
                        if (SelectedFiles().IndexOf(aDoc.DM_FullPath()) >= 0)
                        {
                            selWir++;
                        }
                    }
                    else if (DXP.StringUtils.SameText(aDoc.DM_DocumentKind(), "HarnessLayoutDrawing"))
                    {
                        isHaveSelLdr++;
                        if (SelectedFiles().IndexOf(aDoc.DM_FullPath()) >= 0)
                        {
                            selLdr++;
                        }
                    }
                    else if (DXP.StringUtils.SameText(aDoc.DM_DocumentKind(), "ESD"))
                    {
                        isHaveSelESD++;
                        if (SelectedFiles().IndexOf(aDoc.DM_FullPath()) >= 0)
                        {
                            selESD++;
                        }
                    }
                }

                
                // All schematics selected gives one project-wide entry with an empty path. With 3
                // schematics and all 3 selected, a single entry is made and the loop below skips
                // them; with 2 of 3 selected, two per-file entries are made; with none selected,
                // nothing is made, since selSch must be positive.
                if (selSch > 0 && selSch == isHaveSelSch)
                {
                    AddSCHConfig(outputGroup, thePdfMedium, string.Empty);
                }
                if (selWir > 0 && selWir == isHaveSelWir)
                {
                    AddHarnessWiringDiagramConfig(outputGroup, thePdfMedium,string.Empty);
                }
                if (selLdr > 0 && selLdr == isHaveSelLdr)
                {
                    AddHarnessLayoutDrawingConfig(outputGroup, thePdfMedium,string.Empty);
                }
                // The project-wide ESD entry also requires the ESD product feature to be
                // available.
                if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable() && selESD > 0 && selESD == isHaveSelESD)
                {
                    AddElectronicsSystemDesignDrawingConfig(outputGroup, thePdfMedium,string.Empty);
                }
                // Add configurations for all selected files
                for (int i = 0, selCount = SelectedFiles().GetCount(); i < selCount; i++)
                {
                    // Each selection is classified by the kind of its own path, not by the
                    // project's document list.
                    var filePath = SelectedFiles().GetItem(i);  // get file path from user selected files (UI:config panel)
                    var documentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(filePath);
                    if (DXP.StringUtils.SameText(documentKind, "SCH"))
                    {
                        // Handle SCH: skip if they were exporting whole project currently
                        if (selSch != isHaveSelSch)
                        {
                            // Per-file schematic, harness and ESD entries are keyed and titled by
                            // the bare file name.
                            AddSCHConfig(outputGroup, thePdfMedium, Path.GetFileName(filePath));
                        }
                    }
                    else if (DXP.StringUtils.SameText(documentKind, "PCB"))
                    {
                        // Handle PCB: it always output
                        AddPCBConfig(outputGroup, thePdfMedium, Path.GetFileName(filePath));
                    }
                    else if (DXP.StringUtils.SameText(documentKind, "HarnessWiringDiagram"))
                    {
                        // Handle WIR: skip if they were exporting whole project currently
                        if (selWir != isHaveSelWir)
                        {
                            AddHarnessWiringDiagramConfig(outputGroup, thePdfMedium, Path.GetFileName(filePath));
                        }
                    }
                    else if (DXP.StringUtils.SameText(documentKind, "HarnessLayoutDrawing"))
                    {
                        // Handle WIRL: skip if they were exporting whole project currently
                        if (selLdr != isHaveSelLdr)
                        {
                            AddHarnessLayoutDrawingConfig(outputGroup, thePdfMedium, Path.GetFileName(filePath));
                        }
                    }
                    else if (DXP.StringUtils.SameText(documentKind, "ESD"))
                    {
                        // Handle ESD: skip if they were exporting whole project currently
                        if (EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ElectronicsSystemDesignAvailable() && selESD != isHaveSelESD)
                        {
                            // When the ESD feature is unavailable, ESD files are skipped here
                            // rather than falling through to the generic AddConfig.
                            AddElectronicsSystemDesignDrawingConfig(outputGroup, thePdfMedium, Path.GetFileName(filePath));
                        }
                    }
                    else
                    {
                        // Here the generic entry is keyed by the full file path, whereas the
                        // kind-specific helpers receive the bare file name.
                        AddConfig(outputGroup, thePdfMedium, filePath, documentKind);  // caller: exporterSettings: adds Intelligent PDF configuration.
                    }
                }
            }
            else
            {
                // Only the current document's kind decides the branch; every helper below gets
                // just its file name.
                string docKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(GetCurrentDocumentFileName()); // get the doc kind, is current doc
                if (DXP.StringUtils.SameText(docKind, "SCH"))
                {
                    AddSCHConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));    // calls the above methods, get the current doc file path
                }
                else if (DXP.StringUtils.SameText(docKind, "HarnessWiringDiagram"))
                {
                    AddHarnessWiringDiagramConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));
                }
                else if (DXP.StringUtils.SameText(docKind, "HarnessLayoutDrawing"))
                {
                    AddHarnessLayoutDrawingConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));
                }
                else if (DXP.StringUtils.SameText(docKind, "ESD"))
                {
                    AddElectronicsSystemDesignDrawingConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));
                }
                else if (DXP.StringUtils.SameText(docKind, "PCB"))
                {
                    AddPCBConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));
                }
                else if (DXP.StringUtils.SameText(docKind, "BOM"))
                {
                    // A current BOM document gets a BOM entry keyed by its own file name.
                    AddBOMConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()));
                    bomExported = true;
                }
                else
                {
                    // Unlike project mode, the generic entry here is keyed by the bare file name.
                    AddConfig(outputGroup, thePdfMedium, Path.GetFileName(GetCurrentDocumentFileName()), docKind);  // here calls "AddConfig" and passes the current file path.
                }
            }

            // If Export BOM option is enabled then calls AddBOMConfig method to append the BOM configs.
            if (ExportBOM && !bomExported)
            {
                // With the default empty file name, AddBOMConfig keys the entry by the first live
                // BOM document it finds, if any.
                AddBOMConfig(outputGroup, thePdfMedium);
            }
        }

        /// <summary>
        /// Returns the first view whose DocumentPath equals fileName ignoring case and whose
        /// predefined output is the very object registered under setName, or null when none
        /// matches. The Add*Config helpers rely on it to update an existing entry instead of adding
        /// another on each export. Being static, it needs no ExporterSettings instance.
        /// </summary>
        internal static OutputConfiguration FindExistingConfig(OutputGroup outputGroup1, string fileName, string setName)
        {
            PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName(setName);
            // Linear scan over the group's views; when several share the path and the output, the
            // earliest one is returned.
            for (int i = 0, cnt = outputGroup1.ViewCount; i < cnt; i++)
            {
                if (DXP.StringUtils.SameText(outputGroup1.Views(i).DocumentPath, fileName) &&
                    outputGroup1.Views(i).PredefinedOutput == prDef)
                {
                    return outputGroup1.Views(i);
                }
            }
            return null;
        }

        private void AddBOMConfig(OutputGroup outputGroup1, OutputMedium outputMedium1, string fileName = "")
        {
            // The lookup and a new entry both use the "BOM_PartType" predefined output, and the
            // lookup uses the document path that the entry is stored with.
            OutputConfiguration theBOMConfig = FindExistingConfig(outputGroup1, fileName, "BOM_PartType");
            // A new entry is seeded from FBOMConfig when one was found. If no file name was given
            // and the seeded entry refers to a live BOM document that already has its own entry,
            // that entry is reused and the new one is never added to the group.
            if (theBOMConfig == null)
            {
                PredefinedOutput prDef = OutputUtils.OutputManager.GetPredefinedOutputByName("BOM_PartType"); // gets a pre-defined output based on the specified set name                
                theBOMConfig = new OutputConfiguration(outputGroup1, "Bill of Materials", prDef, false);
                FBOMConfig?.CopyTo(theBOMConfig);
                var newLiveBom = string.IsNullOrEmpty(fileName) ? theBOMConfig.GetFirstLiveBOMDocument() : null;
                OutputConfiguration existingBOMConfig = newLiveBom == null ? null : FindExistingConfig(outputGroup1, newLiveBom.FileName, "BOM_PartType");
                if (existingBOMConfig != null)
                    theBOMConfig = existingBOMConfig;
                else
                    outputGroup1.Add(theBOMConfig); // set BOM to outjob file
            }
            // The "General" parameter is set to a single TemplateFilename pair, replacing any text
            // it held. For example, TemplateFilename "tpl\a" gives "TemplateFilename=tpl\a", which
            // Import_DefaultBOMSettings reads back.
            var templateParam = $"TemplateFilename={TemplateFilename}";
            var fileGenericParam = theBOMConfig.GetParameterByName("General");
            if (fileGenericParam == null)
            {
                theBOMConfig.AddParameter("General", templateParam, RT_Workspace.TParameterKind.eParameterKind_String);
            }
            else
            {
                fileGenericParam.Value = templateParam;
            }

            // An empty name falls back to the first live BOM document's file name; without one,
            // DocumentPath stays empty.
            if (string.IsNullOrEmpty(fileName))
            {
                var livebom = theBOMConfig.GetFirstLiveBOMDocument();
                if (livebom != null)
                {
                    fileName = livebom.FileName;
                }
            }

            theBOMConfig.DocumentPath = fileName;
            theBOMConfig.VariantName = VariantName;                // for outputgroup
            theBOMConfig.EnableForOutputMedium(outputMedium1.Name);
        }
        #endregion

        #region Import Methods

        /// <summary>
        /// Resets the BOM defaults, then looks through the focused project's report output jobs for
        /// a view using the "BOM_PartType" predefined output. Each early return leaves ExportBOM
        /// false and FBOMConfig as it was. When several views match, the loop does not stop, so the
        /// last match becomes FBOMConfig and supplies the template.
        /// </summary>
        private void Import_DefaultBOMSettings()
        {
            ExportBOM = false;
            TemplateFilename = string.Empty;
            TemplateStoreRelative = true;
            PredefinedOutput theOutput = OutputUtils.OutputManager.GetPredefinedOutputByName("BOM_PartType");
            if (theOutput == null)
                return;
            RT_Workspace.IProject iProject = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            if (iProject == null)
                return;
            Project aWsmProject = BasicUtils.TheWorkspace.GetProjectFromPath(iProject.DM_ProjectFullPath());
            if (aWsmProject == null)
                return;
            // Only the report category of output jobs is searched.
            OutputGroup theGroup = aWsmProject.OutputJobs(RT_Workspace.TOutputCategory.eOutput_Report);
            if (theGroup == null)
                return;
            for (int i = 0, cnt = theGroup.ViewCount; i < cnt; i++)
            {
                if (theGroup.Views(i).PredefinedOutput == theOutput)
                {
                    ExportBOM = true;
                    FBOMConfig = theGroup.Views(i);
                    Parameter fileFormatParameter = FBOMConfig.GetParameterByName("General");
                    if (fileFormatParameter != null)
                    {
                        // The "General" value is parsed as a parameter list, the same form
                        // AddBOMConfig writes, and TemplateStoreRelative follows whether the
                        // stored path is relative.
                        ParameterList paraFor = new ParameterList(fileFormatParameter.Value);
                        string val = null;
                        if (paraFor.GetParameterAsString(OptionTemplateFilename, ref val))
                        {
                            TemplateFilename = val;
                            TemplateStoreRelative = RtUtils.IsPathRelative(TemplateFilename);
                        }
                    }
                }
            }
        }

        #region Method: Import_fromOptions

        /// <summary>
        /// Read settings from design's options storage, such that when run, the user can have previous settings preserved.
        /// </summary>
        public void Import_fromOptions()
        {
            // Each read passes the current value as its default, so a key missing from storage
            // keeps the constructor or BOM default. Without a focused project or its storage,
            // nothing changes and GetExpandLogicalToPhysicalSheets_All is not run.
            RT_Workspace.IProject iProject = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            if (iProject != null && iProject.DM_OptionsStorage() != null)
            {
                RT_CommonInterfaces.IOptionsStorage projectStorage = iProject.DM_OptionsStorage();
                // The default is given as bool.ToString() text, while Export_toOptions writes
                // numeric strings, so the text handed to TryParse is either a stored numeric
                // string or the "True"/"False" default.
                DXP.BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SmartPDF, OptionAutoOpenFile, AutoOpenFile.ToString()), out AutoOpenFile);
                DXP.BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SmartPDF, OptionAutoOpenOutJob, AutoOpenOutJob.ToString()), out AutoOpenOutJob);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionProjectMode, ProjectMode.ToString()), out ProjectMode);
                int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionZoomPrecision, ZoomPrecision.ToString()), out ZoomPrecision);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionAddNetsInformation, AddNetsInformation.ToString()), out AddNetsInformation);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionAddNetPins, AddNetPins.ToString()), out AddNetPins);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionAddNetNetLabels, AddNetNetLabels.ToString()), out AddNetNetLabels);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionAddNetPorts, AddNetPorts.ToString()), out AddNetPorts);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionShowComponentParameters, ShowComponentParameters.ToString()), out ShowComponentParameters);

                // The list is rebuilt from scratch, and numbered keys with empty values are
                // skipped, so the rebuilt list can be shorter than the stored count.
                FComponentParametersExclusions.Clear();
                // Restoring 'comp params exclusion' from .PrjPcb
                string counExist = projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionComponentParamExclusionsCount, string.Empty);
                int cntExist;
                if (!string.IsNullOrEmpty(counExist) && int.TryParse(counExist, out cntExist))
                {
                    for (int i = 0; i < cntExist; i++)
                    {
                        string outVal = projectStorage.GetExternalParameterValue(SettingsSmartPDF,
                                OptionComponentParamExclusion + i.ToString(), string.Empty);
                        if (!string.IsNullOrEmpty(outVal))
                            FComponentParametersExclusions.Add(outVal);
                    }
                }
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionGlobalBookmarks, GlobalBookmarks.ToString()), out GlobalBookmarks);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExportBOM, ExportBOM.ToString()), out ExportBOM);
                TemplateFilename = projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionTemplateFilename, TemplateFilename);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionTemplateStoreRelative, TemplateStoreRelative.ToString()), out TemplateStoreRelative);
                int outInt;
                // Each print kind is assigned only when its stored text parses as an integer,
                // otherwise the current value stays; this first one fills the PrintKind inside
                // fPageOptions that serves as the PCB colour.
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionPCBPrintColor, ((int)fPageOptions.PrintKind).ToString()), out outInt))
                {
                    fPageOptions.PrintKind = (RT_Outputs.TPrintKind)outInt;
                }
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHPrintColor, ((int)SchPrintKind).ToString()), out outInt))
                {
                    SchPrintKind = (RT_Outputs.TPrintKind)outInt;
                }
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionWirPrintColor, ((int)WirPrintKind).ToString()), out outInt))
                {
                    WirPrintKind = (RT_Outputs.TPrintKind)outInt;
                }
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionLdrPrintColor, ((int)LdrPrintKind).ToString()), out outInt))
                {
                    LdrPrintKind = (RT_Outputs.TPrintKind)outInt;
                }
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionEsdPrintColor, ((int)EsdPrintKind).ToString()), out outInt))
                {
                    EsdPrintKind = (RT_Outputs.TPrintKind)outInt;
                }
                if (int.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionPrintQuality, fPageOptions.PrintQuality.ToString()), out outInt))
                {
                    fPageOptions.PrintQuality = outInt;
                }
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowNoErc, SchShowNoErc.ToString()), out SchShowNoErc);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowParameter, SchShowParameters.ToString()), out SchShowParameters);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowProbes, SchShowProbes.ToString()), out SchShowProbes);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowBlankets, SchShowBlankets.ToString()), out SchShowBlankets);

                // The current set is turned into its string form to serve as the default, so
                // without a stored key the set is rebuilt from that same string.
                string outStr = EDP.RtSchUtils.StringFromNoERCSymbolSet(Sch_NoERCSymbolsToShow);
                outStr = projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHNoERCSymbolsToShow, outStr);
                Sch_NoERCSymbolsToShow = EDP.RtSchUtils.NoERCSymbolSetFromString(outStr);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowNote, SchShowNote.ToString()), out SchShowNote);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSCHShowNoteCollapsed, SchShowNoteCollapsed.ToString()), out SchShowNoteCollapsed);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandLogicalToPhysical, ExpandLogicalToPhysicalSheets.ToString()), out ExpandLogicalToPhysicalSheets);
                VariantName = projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionVariantName, VariantName);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandComponentDesignators, ExpandComponentDesignators.ToString()), out ExpandComponentDesignators);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandNetlabels, ExpandNetlabels.ToString()), out ExpandNetlabels);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandPorts, ExpandPorts.ToString()), out ExpandPorts);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandSheetNumber, ExpandSheetNumber.ToString()), out ExpandSheetNumber);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionExpandDocumentNumber, ExpandDocumentNumber.ToString()), out ExpandDocumentNumber);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionHasExpandLogicalToPhysicalSheets, HasExpandLogicalToPhysicalSheets.ToString()), out HasExpandLogicalToPhysicalSheets);
                BoolUtils.TryParse(projectStorage.GetExternalParameterValue(SettingsSmartPDF, OptionSaveSettingsToOutJob, SaveSettingsToOutJob.ToString()), out SaveSettingsToOutJob);
                // Runs last so that it sees the loaded HasExpandLogicalToPhysicalSheets flag; when
                // that flag is false it may overwrite ExpandLogicalToPhysicalSheets from a PCB
                // board.
                GetExpandLogicalToPhysicalSheets_All();
            }
        }
        #endregion

        /// <summary>
        /// Derives ExpandLogicalToPhysicalSheets from the first PCB board in the project whose
        /// designator display mode can be read, checking logical documents before generated ones
        /// and stopping at that board. If no board is found, the loaded value stays. Skipped when
        /// HasExpandLogicalToPhysicalSheets is true or no workspace exists.
        /// </summary>
        private void GetExpandLogicalToPhysicalSheets_All()
        {
            // Get EXPAND LOGICAL TO PHYSICAL SHEETS for PRJPCB OR DESIGN DOCUMENTS !
            // Get EXPAND LOGICAL TO PHYSICAL SHEETS from the designator display mode of the project's PCB documents
            if (!HasExpandLogicalToPhysicalSheets &&
                EDP.GlobalVars.EDPWorkspace != null)
            {
                RT_Workspace.IProject iProject = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(GetCurrentProjectFileName());
                if (iProject != null)
                {
                    for (int i = 0, cnt = iProject.DM_LogicalDocumentCount(); i < cnt; i++)
                    {
                        RT_Workspace.IDocument iDocument = iProject.DM_LogicalDocuments(i);
                        if (GetExpandLogicalToPhysicalSheets_FromDoc(iDocument))
                        {
                            return;
                        }
                    }
                    for (int i = 0, cnt = iProject.DM_GeneratedDocumentCount(); i < cnt; i++)
                    {
                        RT_Workspace.IDocument iDocument = iProject.DM_GeneratedDocuments(i);
                        if (GetExpandLogicalToPhysicalSheets_FromDoc(iDocument))
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when aDoc is a PCB document whose board the PCB server returns, after
        /// setting the flag: the physical designator display mode gives true, any other mode false.
        /// The server check comes before the kind check, so the PCB server may be started even
        /// while non-PCB documents are being scanned; if it is still unavailable, the result is
        /// false.
        /// </summary>
        private bool GetExpandLogicalToPhysicalSheets_FromDoc(RT_Workspace.IDocument aDoc)
        {
            if (PCB.GlobalVars.PCBServer == null)
            {
                DXP.GlobalVars.Client.StartServer("PCB");
                if (PCB.GlobalVars.PCBServer == null)
                {
                    return false;
                }
            }
            if (DXP.StringUtils.SameText(aDoc.DM_DocumentKind(), "PCB"))
            {
                RT_PCB.IPCB_Board aBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(aDoc.DM_FullPath());
                if (aBoard != null)
                {
                    ExpandLogicalToPhysicalSheets =
                        aBoard.GetState_DesignatorDisplayMode() == RT_PCB.TDesignatorDisplayMode.eDesignatorDisplayMode_Physical;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }

    #endregion
}

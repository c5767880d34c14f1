/*
 * Holds the text keys and section names for workspace settings, the text forms of several enum
 * settings, and helpers that turn stored text back into enum values or pick default folders. Each
 * enum parser walks the enum from its Low constant to its High constant, casts each value to int
 * to index the matching string array, and returns the first match; text that matches nothing gives
 * a fixed fallback. The arrays and the Low/High pairs must therefore stay in step, because
 * inserting or reordering on either side changes which enum value a given text maps to. The
 * default-path helpers each ask GlobalVars.ClientAPI for a folder, and Utils.IsMelnotroViewer()
 * picks which folder.
 */
using System;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal static class WorkspacePreferencesUtils
    {
        public const string WorkspaceManager = "WorkspaceManager";
        public const string WorkspacePrefs = "Workspace Preferences";
        public const string ClientServerName = "Client";
        public const string ClientPrefs = "Client Preferences";

        /// <summary>
        /// Text form of each TConfirmationOption, indexed by the enum's int value in
        /// StringToConfirmationOption; it needs an entry at every index from
        /// (int)TConfirmationOptionLow to (int)TConfirmationOptionHigh, or that loop throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] ConfirmationOptionStrings = { "Never", "AskFirst", "AskIfModified", "Always" };
        /// <summary>
        /// Indexed by (int)TDocumentsBarGrouping in StringToDocBarGrouping; the older texts "1",
        /// "0", "True" and "False" are handled there before this table is tried, so they need no
        /// entry here.
        /// </summary>
        public static readonly string[] DocumentsBarGroupingStrings = { "None", "By Document Kind", "By Project" };
        /// <summary>
        /// Indexed by (int)TProjectPanelComponentsGrouping and matched with OrdinalIgnoreCase, so
        /// stored "sheet" and "Sheet" read back as the same grouping.
        /// </summary>
        public static readonly string[] ProjectPanelComponentsGroupByStrings = { "None", "Designator", "Comment", "Sheet" };

        // sub-sections to Preferences->Common Preferences->Highlighting sub-section
        public const string MethodsSubSection = @"\HighlightMethod";
        public const string ObjectsSubSection = @"\DisplayedObject";
        public const string CrossSelectModeSubSection = @"\CrossSelectMode";

        // String variables -v-Workspace Preferences->General tab
        public const string ReopenWorkspace = "Reopen Workspace";

        // String variables -v-Workspace Preferences->Clipboard Tab
        public const string MonitorClipboardForDXPOnly = "Monitor Clipboard For DXP Only";

        // String variables -v-DXP Preferences->Schematic->General tab
        public const string UseLeftRightSelection = "Use Left/Right Selection";

        // String variables -v-DXP Preferences->Schematic->Compiler->Error Reporting Tab
        public const string Zoom = "Zoom";
        public const string Select = "Select";

        // String variables -v-DXP Preferences->Schematic->Grid Options
        public const string Filter = "Filter";
        // String variables -v-DXP Preferences->Schematic->General->General Tab->Auto-Pan Options
        public const string Graph = "Graph";
        public const string IncludePower = "IncludePower";
        public const string ZoomPrecision = "ZoomPrecision";

        // String variables -v-DXP Preferences->Schematic->8units CrossSelect Options
        public const string Pin = "Pin";
        public const string NetLabel = "NetLabel";
        public const string Port = "Port";
        public const string SheetEntry = "SheetEntry";
        public const string CrossSheet = "CrossSheet";
        public const string SheetSymbol = "SheetSymbol";
        public const string Line = "Line";

        // String variables -v-DXP Preferences->Display->Cross Select Mode
        public const string CrossSelectMode = "CrossSelectMode";
        public const string CrossSelectMasking = "CrossSelectMasking";
        public const string CrossSelectZooming = "CrossSelectZooming";
        public const string CrossSelectReposition = "CrossSelectReposition";
        public const string CrossSelectFocusDocuments = "CrossSelectFocusDocuments";
        public const string CrossSelectComponents = "CrossSelectComponents";
        public const string CrossSelectNets = "CrossSelectNets";
        public const string CrossSelectPins = "CrossSelectPins";

        // String variables -v-Workspace Manager->Folders
        public const string DefaultOpenPath = "Default Open Path";
        public const string DefaultLibraryPath = "Default Library Path";
        public const string DefaultOutputJobPath = "Default OutputJob Path";

        // String variables -v-Workspace Preferences->Sheet/Paper Tab
        public const string DimLevel = "DimLevel";
        public const string PathInformation = "Path Information";

        // String variables -v-Workspace Preferences->Projects Tab
        public const string PRPGroupNone = "PRP Group None";
        public const string PRPGroupByType = "PRP Group By Type";
        public const string PRPGroupByClass = "PRP Group By Class";
        public const string PRPSortByName = "PRP Sort By Name";
        public const string PRPSortByOrder = "PRP Sort By Order";
        public const string PRPSortByStatus = "PRP Sort By Status";
        public const string PRPSortByVCSStatus = "PRP Sort By VCS Status";
        public const string PRPSortAscending = "PRP Sort Ascending";
        public const string PRPShowStatus = "PRP Show Status";
        public const string PRPShowPosition = "PRP Show Position";
        public const string PRPShowGrid = "PRP Show Grid";
        public const string PRPShowVCSStatus = "PRP Show VCS Status";
        public const string PRPShowAutomaticSheetNumbering = "PRP Show Automatic Sheet Numbering";
        public const string PRPShowComponentsAndNets = "PRP Show Components And Nets";
        public const string ProjectPanelComponentsGroupBy = "Components Group By";

        // String variables -v-Workspace Preferences-Projects Tab-One Click Project Open
        public const string PRPOneClickOpen = "PRP One Click Open";
        public const string PRPOneClickActivate = "PRP One Click Activate";

        // String variables -v-Workspace Preferences->Projects Tab->Expansion Level
        public const string PRPExpandNone = "PRP Expand None";
        public const string PRPExpandOneLevel = "PRP Expand One Level";
        public const string PRPExpandSource = "PRP Expand Source";
        public const string PRPExpandAll = "PRP Expand All";

        // String variables -v-Workspace Preferences->Projects Tab->Structure Display
        public const string PRPShowStructProj = "PRP Show Project Structure";
        public const string PRPShowStructDoc = "PRP Show Document Structure";
        public const string PRPShowStructSchDoc = "PRP Show Schematic Documents";
        public const string PRPShowStructSymbol = "PRP Show Sheet Symbols";
        public const string PRPShowStructComp = "PRP Show Components";

        // String variables -v-Workspace Preferences->
        public const string CreateRecovery = "Create recovery";
        public const string RecoveryInterval = "Recovery interval";
        public const string NumAutosaveVersions = "Number of autosave versions";
        public const string DefaultRecoveryPath = "Default Recovery Path";

        // String variables -v-Workspace Preferences->New Documents->Versioning tab
        // Also in USER.INI
        public const string FileOwnershipEnabled = "FileOwnership_Enabled";
        public const string FileOwnershipEnabledOutputDirectory = "FileOwnership_EnabledOutputDirectory";
        public const string FileOwnershipWarningLevelOpen = "FileOwnership_WarningLevelOpen";
        public const string FileOwnershipWarningLevelSave = "FileOwnership_WarningLevelSave";
        public const string TemplatePath = "Template Path";
        public const string TemplatePathOld = "Template Path Sch";
        public const string TemplateSource = "Template Source";
        public const string LastWorkspace = "Last Workspace";

        /// <summary>
        /// Being const, this value and the other const members here are copied into the calling
        /// code at compile time, so after a change, code built against the old value keeps it until
        /// it is rebuilt.
        /// </summary>
        public const TTemplateSource DefaultTemplateSource = TTemplateSource.tsLocal;

        /// <summary>
        /// Inclusive bounds for the StringToConfirmationOption loop; the loop tests with &lt;=, so
        /// High itself is tried, and ConfirmationOptionStrings needs an entry at (int)High.
        /// </summary>
        public const TConfirmationOption TConfirmationOptionLow = TConfirmationOption.cfnNoConfirmation;
        public const TConfirmationOption TConfirmationOptionHigh = TConfirmationOption.cfnAlwaysRequest;

        /// <summary>
        /// Inclusive bounds for the StringToDocBarGrouping loop; Low is also that method's result
        /// for text that matches nothing.
        /// </summary>
        public const TDocumentsBarGrouping TDocumentsBarGroupingLow = TDocumentsBarGrouping.dbgNone;
        public const TDocumentsBarGrouping TDocumentsBarGroupingHigh = TDocumentsBarGrouping.dbgGroupsPage;

        /// <summary>
        /// Inclusive bounds for the StringToProjectPanelComponentsGrouping loop; that method's
        /// failure value is ppcgByDesignator, not Low.
        /// </summary>
        public const TProjectPanelComponentsGrouping TProjectPanelComponentsGroupingLow = TProjectPanelComponentsGrouping.ppcgNone;
        public const TProjectPanelComponentsGrouping TProjectPanelComponentsGroupingHigh = TProjectPanelComponentsGrouping.ppcgBySheet;

        // String variables -v-Workspace Preferences->Variants Tab
        public const string VariantSCHUseGraphics = "Variant_SCHUseGraphics";
        public const string VariantSCHGraphics = "Variant_SCHGraphics";
        public const string VariantSCHUseText = "Variant_SCHUseText";
        public const string VariantSCHText = "Variant_SCHText";
        public const string VariantSCHTextFontName = "Variant_SCHTextFontName";
        public const string VariantSCHTextSize = "Variant_SCHTextSize";
        public const string VariantSCHTextItalic = "Variant_SCHTextItalic";
        public const string VariantSCHTextBold = "Variant_SCHTextBold";
        public const string VariantSCHTextUnderline = "Variant_SCHTextUnderline";
        public const string VariantSCHTextStrikeOut = "Variant_SCHTextStrikeOut";
        public const string VariantSCHTextColor = "Variant_SCHTextColor";
        public const string VariantSCHParamModifyText = "Variant_SCHParamModifyText";
        public const string VariantSCHParamSuffix = "Varient_SCHParamSuffix";
        public const string VariantSCHParamFontName = "Variant_SCHParamFontName";
        public const string VariantSCHParamSize = "Variant_SCHParamSize";
        public const string VariantSCHParamItalic = "Variant_SCHParamItalic";
        public const string VariantSCHParamBold = "Variant_SCHParamBold";
        public const string VariantSCHParamUnderline = "Variant_SCHParamUnderline";
        public const string VariantSCHParamStrikeOut = "Variant_SCHParamStrikeOut";
        public const string VariantSCHParamColor = "Variant_SCHParamColor";
        public const string VariantPCBShowComponent = "Variant_PCBShowComponent";
        public const string VariantPCBStrikeThroughDesignator = "Variant_PCBStrikeThroughDesignator";
        public const string VariantPCBUseGraphics = "Variant_PCBUseGraphics";
        public const string VariantPCBGraphics = "Variant_PCBGraphics";
        public const string VariantPCBGraphicsColor = "Variant_PCBGraphicsColor";
        public const string VariantPCBUseText = "Variant_PCBUseText";
        public const string VariantPCBText = "Variant_PCBText";
        public const string VariantPCBTextColor = "Variant_PCBTextColor";
        public const string VariantPCBTextHeight = "Variant_PCBTextHeight";
        public const string VariantPCBTextUseTTFont = "Variant_PCBTextUseTTFont";
        public const string VariantPCBTextStrokeFontName = "Variant_PCBTextStrokeFontName";
        public const string VariantPCBTextStrokeWidth = "Variant_PCBTextStrokeWidth";
        public const string VariantPCBTextTTFontName = "Variant_PCBTextTTFontName";
        public const string VariantPCBTextTTBold = "Variant_PCBTextTTBold";
        public const string VariantPCBTextTTItalic = "Variant_PCBTextTTItalic";
        public const string VariantPCBTextTTInverted = "Variant_PCBTextTTInverted";
        public const string VariantPCBTextTTInvertedBorder = "Variant_PCBTextTTInvertedBorder";

        // String variables -v-Workspace Preferences->Template Files List Tab [user.ini]
        public const string DefaultTemplateFiles = "Template Files";

        // String variables -v-Workspace Preferences->Versioning Tab [user.ini]
        public const string EnableVersionControl = "Enable Version Control";

        // String variables -v-Workspace Preferences->Backup Tab [system.ini]
        public const string CreateBackups = "Create backups";
        public const string NumBackups = "Number of backups";

        // String variables -v-Workspace Preferences->Files Panel->Orphan Process  [user.ini]
        public const string TemplateSourceIsForced = "Template Source Is Forced";
        public const string ShowAllParameterChanges = "Show All Parameter Changes";

        // String variables -v-PCB Panel->Auto-Detect PCB Files  [user.ini]
        public const string DefaultPcbInitialised = "Default Pcb Initialised";
        public const string DefaultPcbCylelor = "Default Cylelor PCB";
        public const string DefaultPcbPcad = "Default P-CAD PCB";
        public const string DefaultPcbPrompt = "Default PCB Prompt User";

        // String variables -v-Shematic library Utilities->Batch Part Creation
        public const string LibrarySplitOverwriteFile = "LibrarySplit_OverwriteFile";
        public const string LibrarySplitRemoveParameter = "LibrarySplit_RemoveParameter";
        public const string LibrarySplitRemoveModel = "LibrarySplit_RemoveModel";

        // String variables -v-Shematic library Utilities->Integrated library Generator
        public const string IntLibMakerOutputDirPath = "IntLibMaker_OutputDirPath";

        // String variables -v-Release/Publish
        public const string ReleaseReleaseLocation = "Release_StoreReleasesInRepository";
        public const string ReleaseReleasesRepositoryPath = "Release_ReleasesRepositoryPath";
        public const string ReleaseReleasesVersionControlRepositoryPath = "Release_ReleasesVersionControlRepositoryPath";
        public const string ReleaseMarkReleaseFilesReadOnly = "Release_MarkReleaseFilesReadOnly";
        public const string ReleaseReleasesTempFolder = "Release_ReleasesTempFolder";
        public const string ReleaseReleasesTempFolderCleanup = "Release_ReleasesTempFolderCleanup";

        // String variables -v-Open From Repository Dialog
        public const string OpenFromRepositoryExpandedNodes = "OpenFromRepository_ExpandedNodes";
        public const string OpenFromRepositoryRepository = "OpenFromRepository_Repository";
        public const string OpenFromRepositoryDestinationFolder = "OpenFromRepository_DestinationFolder";

        // String variables -v-Workspace Manager
        public const string Part = "Part";
        public const string Component = "Component";
        public const string Net = "Net";
        public const string Bus = "Bus";

        // String variables -v-Section Sys Pref
        public const string SectionSysPrefPrinterSettings = "SysPref_PrinterSettings";

        // String variables -v-Workspace Preferences->Project Tab: Backup Settings
        public const string BackupRelativeToProject = "Backup is stored with project";
        public const string DefaultBackupPath = "Default Backup Path";

        // String variables -v-Workspace Manager->Library Tab
        public static readonly string[] COptionOverwriteFileStrings = { "Overwrite Existing Files", "Append Incrementing Number To File Names" };

        /// <summary>
        /// Inclusive bounds for GetOptionOverwriteFileFromString; COptionOverwriteFileStrings is
        /// indexed by the int of each value between them, so its two entries must match these
        /// members' int values.
        /// </summary>
        public const TOption_OverwriteFile TOptionOverwriteFileLow = TOption_OverwriteFile.eOverwriteFile_Overwrite;
        public const TOption_OverwriteFile TOptionOverwriteFileHigh = TOption_OverwriteFile.eOverwriteFile_Increment;

        #region Private Utility functions
        /// <summary>
        /// Returns the first enum value whose string, at index (int)result, matches value. Example:
        /// "AskFirst" sits at index 1, so it yields the enum value whose int is 1, provided that
        /// value lies between Low and High. Text that matches nothing yields cfnConfirmation, not
        /// either loop bound.
        /// </summary>
        public static TConfirmationOption StringToConfirmationOption(string value)
        {
            // The loop variable is the enum itself; ++ raises its underlying int by one per step,
            // so the steps line up with consecutive array indexes.
            for (var result = TConfirmationOptionLow; result <= TConfirmationOptionHigh; result++)
            {
                // The comparison here goes through DXP.StringUtils.SameText, while the other
                // parsers in this class use string.Equals with OrdinalIgnoreCase.
                if (DXP.StringUtils.SameText(ConfirmationOptionStrings[(int)result], value))
                {
                    return result;
                }
            }
            return TConfirmationOption.cfnConfirmation;
        }

        /// <summary>
        /// A try-style parser that returns true with the matched grouping, or false with
        /// ppcgByDesignator in the out parameter, so a caller can use componentsGrouping either way
        /// and still tell bad text apart. Example: "designator" matches "Designator" at index 1
        /// regardless of case and returns true with the grouping whose int is 1; "Part" matches
        /// nothing and returns false.
        /// </summary>
        public static bool StringToProjectPanelComponentsGrouping(string value, out TProjectPanelComponentsGrouping componentsGrouping)
        {
            for (var group = TProjectPanelComponentsGroupingLow; group <= TProjectPanelComponentsGroupingHigh; group++)
            {
                // string.Equals returns false for a null value instead of throwing, so null input
                // ends on the failure path below.
                if (string.Equals(value, ProjectPanelComponentsGroupByStrings[(int)group], StringComparison.OrdinalIgnoreCase))
                {
                    componentsGrouping = group;
                    return true;
                }
            }

            // C# requires an out parameter to be assigned before every return, so the failure path
            // must set one too.
            componentsGrouping = TProjectPanelComponentsGrouping.ppcgByDesignator; // invalid input, use default
            return false;
        }

        /// <summary>
        /// Accepts both the old boolean form and the grouping names. Trace: "1" or "TRUE" gives
        /// dbgGroups; "0" or "false" gives dbgNone; "By Project" matches table index 2 and returns
        /// the enum value whose int is 2; any other text, null included, gives dbgNone.
        /// </summary>
        public static TDocumentsBarGrouping StringToDocBarGrouping(string value)
        {
            // For backwards compatibility support old TRUE/FALSE
            if (value == "1" || string.Equals(value, "True", StringComparison.OrdinalIgnoreCase))
            {
                // The digit tests use ==, so they need an exact match: " 1" or "01" misses them,
                // misses the table too, and ends as dbgNone.
                return TDocumentsBarGrouping.dbgGroups;
            }
            if (value == "0" || string.Equals(value, "False", StringComparison.OrdinalIgnoreCase))
            {
                return TDocumentsBarGrouping.dbgNone;
            }

            // This loop is reached only when the text was not one of the boolean forms; it matches
            // by ordinal comparison and ignores case.
            for (var result = TDocumentsBarGroupingLow; result <= TDocumentsBarGroupingHigh; result++)
            {
                if (string.Equals(value, DocumentsBarGroupingStrings[(int)result], StringComparison.OrdinalIgnoreCase))
                {
                    return result;
                }
            }
            // Unknown text gives the same value as a stored "0" or "False", so unreadable text
            // reads back as no grouping.
            return TDocumentsBarGrouping.dbgNone;
        }

        /// <summary>
        /// Each call asks GlobalVars.ClientAPI again and caches nothing. When
        /// Utils.IsMelnotroViewer() is true the result is SpecialFolder_MyDocuments(), otherwise
        /// SpecialFolder_PublicDocuments().
        /// </summary>
        public static string DefaultDefaultDocumentPath()
        {
            return Utils.IsMelnotroViewer() ? GlobalVars.ClientAPI.SpecialFolder_MyDocuments() : GlobalVars.ClientAPI.SpecialFolder_PublicDocuments();
        }

        /// <summary>
        /// Uses the same viewer test as DefaultDefaultDocumentPath; outside viewer mode the folder
        /// comes from the ClientAPI's system-library folder call.
        /// </summary>
        public static string DefaultDefaultLibraryPath()
        {
            return Utils.IsMelnotroViewer() ? GlobalVars.ClientAPI.SpecialFolder_MyDocuments() : GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemLibrary();
        }

        /// <summary>
        /// In viewer mode all four default-path helpers return SpecialFolder_MyDocuments(), so the
        /// document, library, output-job and template defaults are the same folder there.
        /// </summary>
        public static string DefaultDefaultOutputJobPath()
        {
            return Utils.IsMelnotroViewer() ? GlobalVars.ClientAPI.SpecialFolder_MyDocuments() : GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemOutputJob();
        }

        /// <summary>
        /// Outside viewer mode the template default comes from SpecialFolder_DesignTemplates().
        /// </summary>
        public static string DefaultTemplatePath()
        {
            return Utils.IsMelnotroViewer() ? GlobalVars.ClientAPI.SpecialFolder_MyDocuments() : GlobalVars.ClientAPI.SpecialFolder_DesignTemplates();
        }

        /// <summary>
        /// Maps a COptionOverwriteFileStrings entry back to TOption_OverwriteFile regardless of
        /// case. For example, "append incrementing number to file names" is at index 1 and returns
        /// the value whose int is 1. Unknown or null text returns eOverwriteFile_Overwrite, which
        /// is also TOptionOverwriteFileLow.
        /// </summary>
        public static TOption_OverwriteFile GetOptionOverwriteFileFromString(string value)
        {
            for (var result = TOptionOverwriteFileLow; result <= TOptionOverwriteFileHigh; result++)
            {
                if (string.Equals(value, COptionOverwriteFileStrings[(int)result], StringComparison.OrdinalIgnoreCase))
                {
                    return result;
                }
            }
            return TOption_OverwriteFile.eOverwriteFile_Overwrite;
        }
        #endregion
    }
}

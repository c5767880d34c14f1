/*
 * Holds the workspace manager's preference values in memory, exposes them through paired get and
 * set methods, and loads and saves them as options under a "Workspace Preferences" section and its
 * HighlightMethod, DisplayedObject and CrossSelectMode subsections. The constructor builds the
 * owned option objects and then calls SetState_Default, so every field starts from the constants
 * below or from a special folder. Import_FromIni overlays stored options on that state and
 * finishes by checking folders, pushing recovery settings to the workspace and rewriting template
 * entries. Path getters without the NotExpanded suffix pass the stored text through
 * SettingsUtils.GetExpandedEnvironmentPath, while the NotExpanded ones return it as stored.
 * Registered listeners are told about project panel sorting changes and path information changes.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Preferences;

/// <summary>
/// Implements both the DXP and the workspace-manager preference interfaces over one set of fields,
/// so a value set through either interface is seen through the other.
/// </summary>
internal class WorkspacePreferences : IDXPWorkspacePreferences, IWorkspacePreferences
{
    /// <summary>
    /// The options section the workspace preferences and their owned options are kept under.
    /// </summary>
    public const string Section_WorkspacePreferences = "Workspace Preferences";

    #region Default Values

    private const bool DefaultReleasesTempFolderCleanup = true;
        
    #region NavigationOptions

    /// <summary>
    /// The cross-select, highlight and zoom defaults below are applied by
    /// ResetNavigationToDefaultState, which the constructor reaches through SetState_Default and
    /// which callers may also invoke on its own.
    /// </summary>
    private const bool DefaultCrossSelectComponents = true;
    private const bool DefaultCrossSelectFocusDocuments = false;
    private const bool DefaultCrossSelectMasking = false;
    private const bool DefaultCrossSelectMode = false;
    private const bool DefaultCrossSelectNets = true;
    private const bool DefaultCrossSelectPins = true;
    private const bool DefaultCrossSelectReposition = false;
    private const bool DefaultCrossSelectZooming = false;
    private const bool DefaultIncludePowerParts = false;
    private const bool DefaultUseLeftRightSelection = true;

    /// <summary>
    /// Zoom and Select start on; Filter and Graph start off, although Import_FromIni and
    /// Export_ToIni handle them just like the other two.
    /// </summary>
    private static readonly THighlightMethodSet DefaultHighlightMethodSet = new(
        THighlightMethod.eHighlight_Zoom,
        THighlightMethod.eHighlight_Select
    );

    /// <summary>
    /// Eleven object kinds, one for each DisplayedObject key that Import_FromIni and Export_ToIni
    /// handle, so every displayed-object key starts set.
    /// </summary>
    private static readonly TWorkspaceObjectIdSet DefaultObjectsToDisplay = new(
        TWorkspaceObjectId.eIdPin,
        TWorkspaceObjectId.eIdNetLabel,
        TWorkspaceObjectId.eIdPort,
        TWorkspaceObjectId.eIdCrossSheet,
        TWorkspaceObjectId.eIdSheetEntry,
        TWorkspaceObjectId.eIdSheetSymbol,
        TWorkspaceObjectId.eIdPart,
        TWorkspaceObjectId.eIdFullComponent,
        TWorkspaceObjectId.eIdNet,
        TWorkspaceObjectId.eIdBus,
        TWorkspaceObjectId.eIdLine
    );

    /// <summary>
    /// Copied into zoomPrecision and round-tripped through the ZoomPrecision key of the
    /// HighlightMethod subsection.
    /// </summary>
    private const int DefaultZoomPrecision = 100;
    #endregion

    #region SystemOptions

    private const bool DefaultTemplateSourceIsForced = false;
    private const TTemplateSource DefaultTemplateSource = TTemplateSource.tsLocal;
    private const bool DefaultReopenWorkspace = true;
    private const bool DefaultDefaultPcbInitialised = false;
    /// <summary>
    /// While defaultPcbInitialised is false, a read through the DefaultPcbKind property replaces
    /// this prompt value with one chosen from the supported technology sets.
    /// </summary>
    private const TDefaultPcbKind DefaultDefaultPcbKind = TDefaultPcbKind.dpkPrompt;
    private const bool DefaultMonitorClipboardForDXPOnly = true;
    private const bool DefaultPathInformation = true;

    #endregion

    #region BackupOptions

    private const bool DefaultCreateRecovery = false;
    /// <summary>
    /// Declared as sbyte but assigned to int fields; UpdateRecoveryTimer scales the interval before
    /// handing it to the workspace.
    /// </summary>
    private const sbyte DefaultRecoveryInterval = 30;
    private const sbyte DefaultNumberAutoSaveVersions = 5;
    private const string DefaultLastWorkspace = "";
    private const bool DefaultCreateBackups = true;
    /// <summary>
    /// A relative folder name. CreateMissingFolders only checks it when backups are on and are not
    /// kept relative to the project.
    /// </summary>
    private const string DefaultDefaultBackupPath = "Backup\\";
    private const bool DefaultBackupRelativeToProject = true;
    private const bool DefaultEnableVersionControl = false;
    private const bool DefaultTrackProject = true;
    private const int DefaultNumberOfBackups = 10;
    #endregion

    #region ReportingOptions

    private const bool DefaultShowAllParameterChanges = true;
    #endregion

    #region ProjectOptions

    private const string DefaultIntLibMakerOutputDirPath = "";
    #endregion

    #region ReleaseOptions

    private const TReleaseLocation CDefaultReleaseLocation = TReleaseLocation.eReleaseLocation_GlobalRepository;
    /// <summary>
    /// Written out unchanged as OpenFromRepository_Repository by Export_ToIni; no field holds it.
    /// </summary>
    private const string CDefaultOpenFromRepositoryRepository = "Design-Item Manager";
    #endregion

    #endregion

    #region Option Internal Defaults
    /// <summary>
    /// These three feed the library split fields in SetState_Default and are public, unlike the
    /// other defaults.
    /// </summary>
    public const TOption_OverwriteFile DefaultOptionOverwriteFile = TOption_OverwriteFile.eOverwriteFile_Overwrite;
    public const bool DefaultOptionRemoveParameter = true;
    public const bool DefaultOptionRemoveModel = true;
    #endregion

    /// <summary>
    /// Receivers of SortingChanged and ShowPathInformationChanged, called in registration order; a
    /// listener registered twice is called twice.
    /// </summary>
    private readonly List<IWorkspacePreferencesListener> listeners;
    /// <summary>
    /// Maps a document kind to either a file path or a vault resource identifier, held exactly as
    /// set or parsed; expansion and vault resolution happen only when GetDefaultTemplateInfo reads
    /// an entry.
    /// </summary>
    private readonly Dictionary<string, string> defaultTemplateFiles;
    private readonly VariantOption variantOption;
    private readonly ProjectPanelPreferences projectPanelPreferences;
    private readonly CustomPageList customPages;
    private readonly LibToSVNOption libToSVNOption;
    /// <summary>
    /// Holds whatever was last set or imported: Import_FromIni stores the expanded form, while the
    /// setters store the argument after DXP.StringUtils.Unnull.
    /// </summary>
    private string defaultDocumentPath;
    bool fileOwnershipEnabled;
    bool fileOwnershipEnabledOutputDirectory;
    TFileOwnershipWarningLevel fileOwnershipWarningLevelOpen;
    TFileOwnershipWarningLevel fileOwnershipWarningLevelSave;
    /// <summary>
    /// Written only through ReleasesTempFolderNotExpanded, whose setter contracts the path, so it
    /// always holds the contracted form and GetReleasesTemporaryFolder expands it back.
    /// </summary>
    string releaseTempFolder;
    bool releasesTempFolderCleanup;
    /// <summary>
    /// Stored as given; GetTemplatePath expands it and GetTemplatePath_Sch also appends a trailing
    /// backslash.
    /// </summary>
    string templatePath;

    bool crossSelectComponents;
    bool crossSelectFocusDocuments;
    bool crossSelectMasking;
    bool crossSelectMode;
    bool crossSelectNets;
    bool crossSelectPins;
    bool crossSelectReposition;
    bool crossSelectZooming;
    string defaultLibraryPath;
    string defaultRecoveryPath;
    bool includePowerParts;
    THighlightMethodSet highlightMethodSet;
    TWorkspaceObjectIdSet objectsToDisplay;
    TTemplateSource templateSource;
    /// <summary>
    /// Raised by SetTemplateSource while the TC2 check holds; once true, GetTemplateSource returns
    /// templateSource instead of tsServer.
    /// </summary>
    bool templateSourceIsForced;
    bool useLeftRightSelection;

    bool reopenWorkspace;
    bool monitorClipboardForDXPOnly;
    int zoomPrecision;
    bool pathInformation;
    string defaultOutputJobPath;
    bool createRecovery;
    int recoveryInterval;
    int numberAutoSaveVersions;
    string lastWorkspace;
    bool createBackups;
    string defaultBackupPath;
    bool backupRelativeToProject;
    bool enableVersionControl;
    bool trackProject;
    int numberOfBackups;
    bool showAllParameterChanges;
    string intLibMakerOutputDirPath;
    TOption_OverwriteFile librarySplitOverwriteFile;
    bool librarySplitRemoveParameter;
    bool librarySplitRemoveModel;
    /// <summary>
    /// Set true by the DefaultPcbKind getter once DXP_Platform is supported, or by Import_FromIni
    /// from the stored flag; while false, every read through the property recomputes
    /// defaultPcbKind.
    /// </summary>
    bool defaultPcbInitialised;
    TDefaultPcbKind defaultPcbKind;

    /// <summary>
    /// The owned objects are created before SetState_Default runs, because that method calls
    /// SetState_Default on the variant, project panel and LibToSVN objects; projectPanelPreferences
    /// also receives this instance.
    /// </summary>
    public WorkspacePreferences()
    {
        listeners = [];
        // Case-insensitive keys mean that when comma text is parsed, a later entry for "pcb"
        // replaces an earlier one for "PCB".
        defaultTemplateFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        variantOption = new VariantOption();
        projectPanelPreferences = new ProjectPanelPreferences(this);
        customPages = new CustomPageList();
        libToSVNOption = new LibToSVNOption();

        SetState_Default();
    }

    /// <summary>
    /// Both directions contract with the same flag, so reading and writing through this property
    /// never hands out or stores an expanded form; the getter re-contracts an already contracted
    /// value.
    /// </summary>
    private string ReleasesTempFolderNotExpanded
    {
        get => SettingsUtils.GetContractedEnvironmentPath(releaseTempFolder, true);
        set => releaseTempFolder = SettingsUtils.GetContractedEnvironmentPath(value, true);
    }

    /// <summary>
    /// Each of these default-path helpers returns the user's My Documents folder in the viewer
    /// product and a product special folder otherwise; the recovery helper has no viewer branch.
    /// </summary>
    private static string DefaultDefaultDocumentPath()
    {
        if (DXP.Utils.IsMelnotroViewer()) return DXP.GlobalVars.ClientAPI.SpecialFolder_MyDocuments();
        return DXP.GlobalVars.ClientAPI.SpecialFolder_PublicDocuments();
    }

    private static string DefaultTemplatePath()
    {
        if (DXP.Utils.IsMelnotroViewer()) return DXP.GlobalVars.ClientAPI.SpecialFolder_MyDocuments();
        return DXP.GlobalVars.ClientAPI.SpecialFolder_DesignTemplates();
    }

    private static string DefaultDefaultLibraryPath()
    {
        if (DXP.Utils.IsMelnotroViewer()) return DXP.GlobalVars.ClientAPI.SpecialFolder_MyDocuments();
        return DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemLibrary();
    }

    private static string DefaultDefaultRecoveryPath()
    {
        return DXP.GlobalVars.ClientAPI.SpecialFolder_Recovery();
    }

    private static string DefaultDefaultOutputJobPath()
    {
        if (DXP.Utils.IsMelnotroViewer()) return DXP.GlobalVars.ClientAPI.SpecialFolder_MyDocuments();
        return DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemOutputJob();
    }

    /// <summary>
    /// Used only to build the "#"-prefixed source name passed to GetOptionsReader by Import_FromIni
    /// and ImportVariantOption.
    /// </summary>
    private static string GetIniFileName()
    {
        return DXP.GlobalVars.ClientAPI.SpecialKey_SoftwareMelnotroAppDXP();
    }

    /// <summary>
    /// Returns without doing anything in the viewer product, for an empty path, or when the folder
    /// already exists. Otherwise it creates the folder, asking first unless the code runs in test
    /// mode or no-GUI mode; if the user answers No, nothing happens.
    /// </summary>
    private static void CreateMissingFolder(string folderPath, string description)
    {
        if (DXP.Utils.IsMelnotroViewer()) return;
        if (string.IsNullOrEmpty(folderPath)) return;
        if (Directory.Exists(folderPath)) return;

        // The checks short-circuit, so the confirmation dialog is shown only outside test and
        // no-GUI modes.
        if (DXP.GlobalVars.ClientAPIAgile.InTestMode() || DXP.ProductFeatures.IsNoGUIMode ||
            DXP.Utils.ConfirmNoYes(description + ": " + folderPath + "\n\n" + "Does not exist.\n\nAttempt to create ?"))
        {
            // Exceptions from CreateDirectory are swallowed; the existence check that follows
            // decides whether an error is shown, so a failure is reported through ShowError
            // instead of being thrown.
            try
            {
                Directory.CreateDirectory(folderPath);
            }
            catch { }

            if (!Directory.Exists(folderPath))
            {
                DXP.Utils.ShowError("Failed to create " + description + "\n\n" + folderPath, "");
            }
        }
    }

    /// <summary>
    /// Returns every field held here, and the state of the variant, project panel and LibToSVN
    /// objects, to its default. The template file map, the custom pages and the listener list are
    /// not touched.
    /// </summary>
    private void SetState_Default()
    {
        #region    NavigationOptions

        ResetNavigationToDefaultState();
        #endregion

        #region SystemOptions

        defaultDocumentPath = DefaultDefaultDocumentPath();
        // Stored through the property, so the system temp path with a Releases subfolder is kept
        // in contracted form.
        ReleasesTempFolderNotExpanded = Path.Combine(Path.GetTempPath(), "Releases");
        releasesTempFolderCleanup = DefaultReleasesTempFolderCleanup;
        templatePath = DefaultTemplatePath();
        defaultLibraryPath = DefaultDefaultLibraryPath();
        defaultRecoveryPath = DefaultDefaultRecoveryPath();
        templateSource = DefaultTemplateSource;
        templateSourceIsForced = DefaultTemplateSourceIsForced;
        useLeftRightSelection = DefaultUseLeftRightSelection;

        reopenWorkspace = DefaultReopenWorkspace;
        // Clearing the initialised flag makes the next DefaultPcbKind read choose a kind from the
        // supported technology sets instead of returning the prompt value set below.
        defaultPcbInitialised = DefaultDefaultPcbInitialised;
        defaultPcbKind = DefaultDefaultPcbKind;
        monitorClipboardForDXPOnly = DefaultMonitorClipboardForDXPOnly;
        pathInformation = DefaultPathInformation;
        #endregion

        #region BackupOptions
        defaultOutputJobPath = DefaultDefaultOutputJobPath();
        createRecovery = DefaultCreateRecovery;
        recoveryInterval = DefaultRecoveryInterval;
        numberAutoSaveVersions = DefaultNumberAutoSaveVersions;
        lastWorkspace = DefaultLastWorkspace;
        createBackups = DefaultCreateBackups;
        defaultBackupPath = DefaultDefaultBackupPath;
        backupRelativeToProject = DefaultBackupRelativeToProject;
        enableVersionControl = DefaultEnableVersionControl;
        trackProject = DefaultTrackProject;
        numberOfBackups = DefaultNumberOfBackups;
        #endregion

        #region ReportingOptions

        showAllParameterChanges = DefaultShowAllParameterChanges;
        #endregion

        #region ProjectOptions

        intLibMakerOutputDirPath = DefaultIntLibMakerOutputDirPath;
        librarySplitOverwriteFile = DefaultOptionOverwriteFile;
        librarySplitRemoveParameter = DefaultOptionRemoveParameter;
        librarySplitRemoveModel = DefaultOptionRemoveModel;
        #endregion

        #region FileOwnershipOptions

        // Ownership checks end up off with both warning levels at Dialog, the same values
        // Import_FromIni falls back to when these keys are missing.
        ResetFileOwnershipSettingsToDefaultState();
        #endregion

        #region VariantOptions

        // The owned option objects reset themselves; they must already exist, which the
        // constructor ensures by building them first.
        variantOption.SetState_Default();
        #endregion

        #region ProjectPanelOptions

        projectPanelPreferences.SetState_Default();
        #endregion

        #region LibToSVNOption

        libToSVNOption.SetState_Default();
        #endregion
    }

    private void ResetFileOwnershipSettingsToDefaultState()
    {
        fileOwnershipEnabled = false;
        fileOwnershipWarningLevelSave = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog;
        fileOwnershipWarningLevelOpen = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog;
        fileOwnershipEnabledOutputDirectory = false;
    }

    /// <summary>
    /// True only if all of these hold: a server manager exists, it has a non-empty session, the
    /// vault user is allowed the Melnotro_Vault_TC2 feature, and no global-preferences revision
    /// GUID is set. Any missing piece gives false.
    /// </summary>
    private bool IsActiveTC2ConfigurationWithoutPreferences()
    {
        Rt_EDMS.IEDMS_DXPServerManager serverManager = DXP.Edms.GetDxpServerManager();
        if (serverManager == null) return false;
        string sessionID = serverManager.GetSessionID();
        if (string.IsNullOrEmpty(sessionID)) return false;
        Rt_EDMS.IEDMS_Vault vault = serverManager.GetEnterpriseVault();
        if (vault == null || vault.GetUserDetails() == null ||
            !vault.GetUserDetails().IsFeatureAllowed("Melnotro_Vault_TC2")) return false;
        return string.IsNullOrEmpty(DXP.GlobalVars.ClientAPIAgile.GetGlobalPreferencesRevisionGUID());
    }

    /// <summary>
    /// Relays a sorting change to every registered listener; nothing else is updated here.
    /// </summary>
    public void ProjectPanelSortingChanged()
    {
        foreach (IWorkspacePreferencesListener listener in listeners)
        {
            listener.SortingChanged();
        }
    }

    /// <summary>
    /// Decides the default PCB kind lazily. Until defaultPcbInitialised is true, each read replaces
    /// defaultPcbKind: only PCAD_Layout supported gives dpkPcad, only Cylelor_Layout gives
    /// dpkCylelor, and both or neither give dpkPrompt. The setter writes the field without touching
    /// the flag, so a value set before initialisation lasts only until the next read.
    /// </summary>
    private TDefaultPcbKind DefaultPcbKind
    {
        get
        {
            if (!defaultPcbInitialised)
            {
                if (DXP.RtUtils.IsTechnologySetSupported("PCAD_Layout") &&
                    !DXP.RtUtils.IsTechnologySetSupported("Cylelor_Layout"))
                {
                    defaultPcbKind = TDefaultPcbKind.dpkPcad;
                }
                else if (DXP.RtUtils.IsTechnologySetSupported("Cylelor_Layout") &&
                         !DXP.RtUtils.IsTechnologySetSupported("PCAD_Layout"))
                {
                    defaultPcbKind = TDefaultPcbKind.dpkCylelor;
                }
                else
                {
                    defaultPcbKind = TDefaultPcbKind.dpkPrompt;
                }

                // Without DXP_Platform the flag stays false, so the choice above runs again on the
                // next read.
                if (DXP.RtUtils.IsTechnologySetSupported("DXP_Platform"))
                {
                    defaultPcbInitialised = true;
                }
            }

            return defaultPcbKind;
        }
        set => defaultPcbKind = value;
    }

    /// <summary>
    /// Writes each entry as key=value inside double quotes and joins the entries with commas; for
    /// example, entries PCB→a.pcb and SCH→b.sch give "PCB=a.pcb","SCH=b.sch". An empty map gives an
    /// empty string, and the quotes let SetDefaultTemplateFilesCommaText keep commas inside values.
    /// </summary>
    private string GetDefaultTemplateFilesCommaText()
    {
        string commaText = string.Empty;
        foreach (KeyValuePair<string, string> kvp in defaultTemplateFiles)
        {
            commaText += $"\"{kvp.Key}={kvp.Value}\",";
        }

        // Every entry ends with a quote followed by a comma, so trimming removes only the final
        // separator.
        return commaText.TrimEnd(',');
    }

    /// <summary>
    /// Rebuilds the map from comma text, clearing it first so that empty or null input leaves it
    /// empty. A quoted entry runs to the next double quote and an unquoted entry to the next comma;
    /// in both cases the first '=' splits key from value, so K=a=b gives key K and value a=b. A
    /// repeated key keeps its last value.
    /// </summary>
    private void SetDefaultTemplateFilesCommaText(string commaText)
    {
        defaultTemplateFiles.Clear();
        if (string.IsNullOrEmpty(commaText)) return;

        // Parse a string which looks like this (assume original is all on one line):
        // "PCBPROJECT:DefaultPcb=R:\File12.oti=R003: File12.oti,PCBPROJECT:DefaultPcblib=PC:\*.LIB.oti=,SCHDOCUMENT:Default=1"

        int i = 0;

        // i becomes -1 when no comma follows a quoted entry, which ends the loop. Trace for
        // "A=x","B=y": the first closing quote is at 4 and '=' at 2, giving A→x, and the comma at
        // 5 moves i to 6; the second entry gives B→y, and with no further comma i becomes -1.
        while (i >= 0 && i < commaText.Length)
        {
            if (commaText[i] == '"')
            {
                // This kvp is in a quoted string.
                int endQuote = commaText.IndexOf('"', i + 1);
                if (endQuote >= 0)
                {
                    int equalSign = commaText.IndexOf('=', i + 1);
                    // If the first '=' lies past the closing quote, the entry is skipped; in
                    // either case the scan resumes after the comma that follows the quote.
                    if (equalSign < endQuote)
                    {
                        // This is a quoted key/value pair.
                        string key = commaText.Substring(i + 1, equalSign - i - 1);
                        string val = commaText.Substring(equalSign + 1, endQuote - equalSign - 1);
                        defaultTemplateFiles[key] = val;
                    }
                    i = commaText.IndexOf(',', endQuote + 1);
                    // Step past the comma so that the next entry starts at its first character.
                    if (i >= 0) i++;
                }
                else i = commaText.Length; // This shouldn't happen.
            }
            else
            {
                // This kvp is an unquoted key/value pair.
                int nextComma = commaText.IndexOf(',', i + 1);
                if (nextComma < 0) nextComma = commaText.Length;

                int equalSign = commaText.IndexOf('=', i + 1);
                // Trace for K=v,L=w: the comma at 3 and '=' at 1 give K→v, and i moves to 4. The
                // last entry has no comma, so its end is the text length 7, giving L→w and i = 8.
                // An entry with no '=' after its first character, before its comma, is skipped.
                if (equalSign < nextComma)
                {
                    string key = commaText.Substring(i, equalSign - i);
                    string val = commaText.Substring(equalSign + 1, nextComma - equalSign - 1);
                    defaultTemplateFiles[key] = val;
                }

                // Moves past the end of the text when this was the last entry, which ends the
                // loop.
                i = nextComma + 1;
            }
        }
    }

    /// <summary>
    /// Expands environment variables on every call; the stored value keeps whatever form it was set
    /// or imported in.
    /// </summary>
    public string GetDefaultDocumentPath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(defaultDocumentPath);
    }

    public bool GetFileOwnership_Enabled()
    {
        return fileOwnershipEnabled;
    }

    public bool GetFileOwnership_EnabledOutputDirectory()
    {
        return fileOwnershipEnabledOutputDirectory;
    }

    public TFileOwnershipWarningLevel GetFileOwnership_WarningLevelOpen()
    {
        return fileOwnershipWarningLevelOpen;
    }

    public TFileOwnershipWarningLevel GetFileOwnership_WarningLevelSave()
    {
        return fileOwnershipWarningLevelSave;
    }

    public string GetReleasesTemporaryFolder()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(releaseTempFolder);
    }

    public bool GetReleasesTemporaryFolderCleanUp()
    {
        return releasesTempFolderCleanup;
    }

    public string GetReleasesTemporaryFolderNotExpanded()
    {
        return ReleasesTempFolderNotExpanded;
    }

    public string GetTemplatePath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(templatePath);
    }

    public void SetFileOwnership_Enabled(bool argValue)
    {
        fileOwnershipEnabled = argValue;
    }

    public void SetFileOwnership_EnabledOutputDirectory(bool argValue)
    {
        fileOwnershipEnabledOutputDirectory = argValue;
    }

    public void SetFileOwnership_WarningLevelOpen(TFileOwnershipWarningLevel argValue)
    {
        fileOwnershipWarningLevelOpen = argValue;
    }

    public void SetFileOwnership_WarningLevelSave(TFileOwnershipWarningLevel argValue)
    {
        fileOwnershipWarningLevelSave = argValue;
    }

    public void SetReleasesTemporaryFolder(string argValue)
    {
        ReleasesTempFolderNotExpanded = DXP.StringUtils.Unnull(argValue);
    }

    public void SetReleasesTemporaryFolderCleanUp(bool argValue)
    {
        releasesTempFolderCleanup = argValue;
    }

    public void SetReleasesTemporaryFolderNotExpanded(string argValue)
    {
        ReleasesTempFolderNotExpanded = DXP.StringUtils.Unnull(argValue);
    }

    public void ClearDefaultTemplateFiles()
    {
        defaultTemplateFiles.Clear();
    }

    public bool GetCrossSelectComponents()
    {
        return crossSelectComponents;
    }

    public bool GetCrossSelectFocusDocuments()
    {
        return crossSelectFocusDocuments;
    }

    public bool GetCrossSelectMasking()
    {
        return crossSelectMasking;
    }

    public bool GetCrossSelectMode()
    {
        return crossSelectMode;
    }

    public bool GetCrossSelectNets()
    {
        return crossSelectNets;
    }

    public bool GetCrossSelectPins()
    {
        return crossSelectPins;
    }

    public bool GetCrossSelectReposition()
    {
        return crossSelectReposition;
    }

    public bool GetCrossSelectZooming()
    {
        return crossSelectZooming;
    }

    /// <summary>
    /// Only two zoom options are ever produced, chosen by the crossSelectZooming flag.
    /// </summary>
    public TCrossSelectZoomOption GetCrossSelectZoomOption()
    {
        return crossSelectZooming ? TCrossSelectZoomOption.eZoom_All : TCrossSelectZoomOption.eZoom_None;
    }

    public string GetDefaultLibraryPath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(defaultLibraryPath);
    }

    public string GetDefaultRecoveryPath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(defaultRecoveryPath);
    }

    /// <summary>
    /// Returns the resolved file (for a vault entry, a document in the vault cache), or an empty
    /// string whenever GetDefaultTemplateInfo fails; the vault and revision are discarded.
    /// </summary>
    public string GetDefaultTemplateFile(string argDocKind)
    {
        if (GetDefaultTemplateInfo(argDocKind, out string filePath, out _, out _))
        {
            return filePath;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the stored text itself, so a vault resource identifier comes back unresolved and
    /// environment variables stay unexpanded.
    /// </summary>
    public string GetDefaultTemplateFile_NotExpanded(string argDocKind)
    {
        return defaultTemplateFiles.TryGetValue(argDocKind, out string file) ? file : string.Empty;
    }

    /// <summary>
    /// Resolves a document kind's template to a usable file. The out values start empty or null and
    /// are filled only on success. A plain path succeeds when its expansion is non-empty; a vault
    /// identifier needs a revision that resolves and is active, and then a cached document for one
    /// of its FileExt extensions.
    /// </summary>
    public bool GetDefaultTemplateInfo(string argDocKind, out string argFileName, out Rt_EDMS.IEDMS_Vault argVault,
        out Rt_EDMS.IULB_ItemRevision argRevision)
    {
        argFileName = string.Empty;
        argVault = null;
        argRevision = null;

        if (!defaultTemplateFiles.TryGetValue(argDocKind, out string template))
        {
            return false;
        }

        if (string.IsNullOrEmpty(template))
        {
            return false;
        }

        if (!EDP.VaultResourceIdentifier.IsVaultResourceIdentifier(template))
        {
            // A plain path yields no vault or revision, only the expanded text.
            argFileName = SettingsUtils.GetExpandedEnvironmentPath(template);

            return !string.IsNullOrEmpty(argFileName);
        }

        EDP.VaultResourceIdentifier vri = new(template);

        // An inactive revision is treated like one that does not resolve, so the caller gets false
        // and no file.
        if (!vri.TryGetRevision(out Rt_EDMS.IULB_ItemRevision revision, out Rt_EDMS.IEDMS_Vault vault) || !revision.GetIsActive())
        {
            return false;
        }

        // FileExt may list several extensions separated by commas. Each is tried against the vault
        // cache in order and the first that yields a path wins, so with A,B the lookup for B
        // happens only when A gives nothing.
        string fileExt = vri.GetParamDef("FileExt", string.Empty);
        string[] fileExtParts = fileExt.Split(',');
        string filePath = string.Empty;

        if (fileExtParts.Length == 0)
        {
            filePath = EDP.RtEdmsUtils.GetRevisionDocumentFromVaultCache(vault, revision, fileExt);
        }
        else
        {
            foreach (string ext in fileExtParts)
            {
                filePath = EDP.RtEdmsUtils.GetRevisionDocumentFromVaultCache(vault, revision, ext);

                if (!string.IsNullOrEmpty(filePath))
                {
                    break;
                }
            }
        }

        // filePath stays empty when every extension misses, and the out values then remain empty
        // and null.
        if (!string.IsNullOrEmpty(filePath))
        {
            argFileName = filePath;
            argVault = vault;
            argRevision = revision;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Classifies the stored entry without resolving it: "Server" for a vault identifier, "Local"
    /// for any other non-empty text, and empty for a missing or empty entry.
    /// </summary>
    public string GetDefaultTemplateSource(string argDocKind)
    {
        if (!defaultTemplateFiles.TryGetValue(argDocKind, out string template))
        {
            return string.Empty;
        }

        if (EDP.VaultResourceIdentifier.IsVaultResourceIdentifier(template))
        {
            return @"Server";
        }

        return !string.IsNullOrEmpty(template) ? "Local" : string.Empty;
    }

    public bool GetHighlightConnectedPowerParts()
    {
        return includePowerParts;
    }

    public THighlightMethodSet GetHighlightMethodSet()
    {
        return highlightMethodSet;
    }

    public TWorkspaceObjectIdSet GetObjectsToDisplay()
    {
        return objectsToDisplay;
    }

    public string GetTemplatePath_NotExpanded()
    {
        return templatePath;
    }

    /// <summary>
    /// Ensures a trailing backslash: C:\T becomes C:\T\, and a path that already ends in a
    /// backslash is returned as is.
    /// </summary>
    public string GetTemplatePath_Sch()
    {
        string path = GetTemplatePath();
        if (!path.EndsWith("\\")) path = path + "\\";
        return path;
    }

    /// <summary>
    /// While the TC2 check holds and no source has been forced, the stored templateSource is
    /// ignored. Example: stored tsLocal, active TC2, not forced gives tsServer; after
    /// SetTemplateSource(tsLocal) under the same conditions the flag is raised and tsLocal comes
    /// back.
    /// </summary>
    public TTemplateSource GetTemplateSource()
    {
        if (IsActiveTC2ConfigurationWithoutPreferences() && !templateSourceIsForced)
        {
            return TTemplateSource.tsServer;
        }

        return templateSource;
    }

    /// <summary>
    /// The four temporary release folders are fixed subfolders of the expanded releases temp
    /// folder: BOM, Checkout, Output and Snapshot.
    /// </summary>
    public string GetTemporaryReleaseBOMFolder()
    {
        return Path.Combine(GetReleasesTemporaryFolder(), "BOM");
    }

    public string GetTemporaryReleaseCheckoutFolder()
    {
        return Path.Combine(GetReleasesTemporaryFolder(), "Checkout");
    }

    public string GetTemporaryReleaseOutputFolder()
    {
        return Path.Combine(GetReleasesTemporaryFolder(), "Output");
    }

    public string GetTemporaryReleaseSnapshotFolder()
    {
        return Path.Combine(GetReleasesTemporaryFolder(), "Snapshot");
    }

    public bool GetUseLeftRightSelection()
    {
        return useLeftRightSelection;
    }

    public IVariantOption GetVariantOption()
    {
        return variantOption;
    }

    public void SetCrossSelectFocusDocuments(bool argValue)
    {
        crossSelectFocusDocuments = argValue;
    }

    public void SetCrossSelectMode(bool argValue)
    {
        crossSelectMode = argValue;
    }

    public void SetCrossSelectReposition(bool argValue)
    {
        crossSelectReposition = argValue;
    }

    /// <summary>
    /// Both template setters store the text unchanged; expansion or vault resolution happens only
    /// when GetDefaultTemplateFile or GetDefaultTemplateInfo reads it.
    /// </summary>
    public void SetDefaultTemplateFile(string argDocKind, string argFileName)
    {
        defaultTemplateFiles[argDocKind] = argFileName;
    }

    public void SetDefaultTemplateFile_NotExpanded(string argDocKind, string argPath)
    {
        defaultTemplateFiles[argDocKind] = argPath;
    }

    /// <summary>
    /// Stored as given, without the Unnull step that the other path setters apply.
    /// </summary>
    public void SetTemplatePath_NotExpanded(string argValue)
    {
        templatePath = argValue;
    }

    /// <summary>
    /// templateSource is stored in every case. The forced flag is raised only here, and only
    /// SetState_Default or Import_FromIni set it back.
    /// </summary>
    public void SetTemplateSource(TTemplateSource argValue)
    {
        templateSource = argValue;
        if (IsActiveTC2ConfigurationWithoutPreferences()) templateSourceIsForced = true;
    }

    public void SetUseLeftRightSelection(bool argValue)
    {
        useLeftRightSelection = argValue;
    }

    /// <summary>
    /// List semantics apply: registering twice means two notifications per event, and
    /// UnregisterListener removes one registration per call.
    /// </summary>
    public void RegisterListener(IWorkspacePreferencesListener argListener)
    {
        listeners.Add(argListener);
    }

    public void UnregisterListener(IWorkspacePreferencesListener argListener)
    {
        listeners.Remove(argListener);
    }

    // IWorkspacePreferences

    public IProjectPanelPreferences GetProjectPanelPreferences()
    {
        return projectPanelPreferences;
    }

    public ICustomPageList GetCustomPages()
    {
        return customPages;
    }

    public bool GetReopenWorkspace()
    {
        return reopenWorkspace;
    }

    public void SetReopenWorkspace(bool argValue)
    {
        reopenWorkspace = argValue;
    }

    /// <summary>
    /// Goes through the DefaultPcbKind property, so this read can recompute and change the stored
    /// kind.
    /// </summary>
    public TDefaultPcbKind GetDefaultPcbKind()
    {
        return DefaultPcbKind;
    }

    public void SetDefaultPcbKind(TDefaultPcbKind argValue)
    {
        // Writes the field only; while the initialised flag is false, the next read may replace
        // the value.
        DefaultPcbKind = argValue;
    }

    public void SetDefaultDocumentPath(string argValue)
    {
        defaultDocumentPath = DXP.StringUtils.Unnull(argValue);
    }

    public bool GetMonitorClipboardForDXPOnly()
    {
        return monitorClipboardForDXPOnly;
    }

    public void SetMonitorClipboardForDXPOnly(bool argValue)
    {
        monitorClipboardForDXPOnly = argValue;
    }

    public void SetHighlightConnectedPowerParts(bool argValue)
    {
        includePowerParts = argValue;
    }

    public int GetZoomPrecision()
    {
        return zoomPrecision;
    }

    public void SetZoomPrecision(int argValue)
    {
        zoomPrecision = argValue;
    }

    public string GetDefaultDocumentPathNotExpanded()
    {
        return defaultDocumentPath;
    }

    public void SetDefaultDocumentPathNotExpanded(string argValue)
    {
        defaultDocumentPath = DXP.StringUtils.Unnull(argValue);
    }

    public bool GetPathInformation()
    {
        return pathInformation;
    }

    /// <summary>
    /// Listeners are notified on every call, even when the value does not change.
    /// </summary>
    public void SetPathInformation(bool argValue)
    {
        pathInformation = argValue;
        foreach (IWorkspacePreferencesListener listener in listeners)
        {
            listener.ShowPathInformationChanged();
        }
    }

    public void SetHighlightMethodSet(THighlightMethodSet argValue)
    {
        highlightMethodSet = argValue;
    }

    /// <summary>
    /// The ref parameter is only read; the caller's variable is left unchanged.
    /// </summary>
    public void SetObjectsToDisplay(ref TWorkspaceObjectIdSet argValue)
    {
        objectsToDisplay = argValue;
    }

    public void SetCrossSelectMasking(bool argValue)
    {
        crossSelectMasking = argValue;
    }

    public void SetCrossSelectZooming(bool argValue)
    {
        crossSelectZooming = argValue;
    }

    public void SetCrossSelectComponents(bool argValue)
    {
        crossSelectComponents = argValue;
    }

    public void SetCrossSelectNets(bool argValue)
    {
        crossSelectNets = argValue;
    }

    public void SetCrossSelectPins(bool argValue)
    {
        crossSelectPins = argValue;
    }

    public string GetDefaultLibraryPathNotExpanded()
    {
        return defaultLibraryPath;
    }

    public void SetDefaultLibraryPathNotExpanded(string argValue)
    {
        defaultLibraryPath = DXP.StringUtils.Unnull(argValue);
    }

    public string GetDefaultOutputJobPathNotExpanded()
    {
        return defaultOutputJobPath;
    }

    public void SetDefaultOutputJobPathNotExpanded(string argValue)
    {
        defaultOutputJobPath = DXP.StringUtils.Unnull(argValue);
    }

    public string GetDefaultOutputJobPath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(defaultOutputJobPath);
    }

    public void SetDefaultOutputJobPath(string argValue)
    {
        defaultOutputJobPath = DXP.StringUtils.Unnull(argValue);
    }

    public bool GetCreateRecovery()
    {
        return createRecovery;
    }

    public void SetCreateRecovery(bool argValue)
    {
        createRecovery = argValue;
    }

    public int GetRecoveryInterval()
    {
        return recoveryInterval;
    }

    public void SetRecoveryInterval(int argValue)
    {
        recoveryInterval = argValue;
    }

    public int GetNumberAutoSaveVersions()
    {
        return numberAutoSaveVersions;
    }

    public void SetNumberAutoSaveVersions(int argValue)
    {
        numberAutoSaveVersions = argValue;
    }

    public string GetDefaultRecoveryPathNotExpanded()
    {
        return defaultRecoveryPath;
    }

    public void SetDefaultRecoveryPathNotExpanded(string argValue)
    {
        // Like SetLastWorkspace and SetIntLibMakerOption_OutputDirPath, this stores the argument
        // without the Unnull step.
        defaultRecoveryPath = argValue;
    }

    public string GetLastWorkspace()
    {
        return lastWorkspace;
    }

    public void SetLastWorkspace(string argValue)
    {
        lastWorkspace = argValue;
    }

    public void SetDefaultLibraryPath(string argValue)
    {
        defaultLibraryPath = DXP.StringUtils.Unnull(argValue);
    }

    public bool GetCreateBackups()
    {
        return createBackups;
    }

    public string GetDefaultBackupPath()
    {
        return SettingsUtils.GetExpandedEnvironmentPath(defaultBackupPath);
    }

    public bool GetBackupRelativeToProject()
    {
        return backupRelativeToProject;
    }

    public bool GetEnableVersionControl()
    {
        return enableVersionControl;
    }

    public void SetEnableVersionControl(bool argValue)
    {
        enableVersionControl = argValue;
    }

    public bool GetTrackProject()
    {
        return trackProject;
    }

    public int GetNumberOfBackups()
    {
        return numberOfBackups;
    }

    public bool GetShowAllParameterChanges()
    {
        return showAllParameterChanges;
    }

    public void SetShowAllParameterChanges(bool argValue)
    {
        showAllParameterChanges = argValue;
    }

    public string GetIntLibMakerOption_OutputDirPath()
    {
        return intLibMakerOutputDirPath;
    }

    public void SetIntLibMakerOption_OutputDirPath(string argValue)
    {
        intLibMakerOutputDirPath = argValue;
    }

    public TOption_OverwriteFile GetLibrarySplit_OverwriteFile()
    {
        return librarySplitOverwriteFile;
    }

    public void SetLibrarySplit_OverwriteFile(TOption_OverwriteFile argValue)
    {
        librarySplitOverwriteFile = argValue;
    }

    public bool GetLibrarySplit_RemoveParameter()
    {
        return librarySplitRemoveParameter;
    }

    public void SetLibrarySplit_RemoveParameter(bool argValue)
    {
        librarySplitRemoveParameter = argValue;
    }

    public bool GetLibrarySplit_RemoveModel()
    {
        return librarySplitRemoveModel;
    }

    public void SetLibrarySplit_RemoveModel(bool argValue)
    {
        librarySplitRemoveModel = argValue;
    }

    public ILibToSVNOption GetLibToSVNOption()
    {
        return libToSVNOption;
    }

    public void SaveDefaultTemplateFiles_ToIni(IOptionsWriter argOptionsWriter, string argSection)
    {
        // A null writer writes nothing; otherwise the map goes out in the same quoted comma form
        // that Export_ToIni writes under "Template Files".
        argOptionsWriter?.WriteString(argSection, "Template Files", GetDefaultTemplateFilesCommaText());
    }

    public void LoadDefaultTemplateFiles_FromIni(IOptionsReader argOptionsReader, string argSection)
    {
        // The current map, as comma text, is passed as the fallback. A null reader produces null,
        // which leaves the map empty.
        string defaultTemplateFilesCommaText = argOptionsReader?.ReadString(argSection, "Template Files", GetDefaultTemplateFilesCommaText());
        SetDefaultTemplateFilesCommaText(defaultTemplateFilesCommaText);
    }

    #region Import_From_Ini / Export_To_Ini

    /// <summary>
    /// Can be called on its own to reset navigation. useLeftRightSelection is not part of this
    /// group and is reset only by SetState_Default.
    /// </summary>
    public void ResetNavigationToDefaultState()
    {
        highlightMethodSet = DefaultHighlightMethodSet;
        objectsToDisplay = DefaultObjectsToDisplay;
        includePowerParts = DefaultIncludePowerParts;
        zoomPrecision = DefaultZoomPrecision;

        crossSelectMode = DefaultCrossSelectMode;
        crossSelectMasking = DefaultCrossSelectMasking;
        crossSelectZooming = DefaultCrossSelectZooming;
        crossSelectReposition = DefaultCrossSelectReposition;
        crossSelectFocusDocuments = DefaultCrossSelectFocusDocuments;
        crossSelectComponents = DefaultCrossSelectComponents;
        crossSelectNets = DefaultCrossSelectNets;
        crossSelectPins = DefaultCrossSelectPins;
    }

    /// <summary>
    /// Overlays stored options on the current state. Most reads pass the current field as the
    /// fallback; the template source, its forced flag, the template files, the file ownership
    /// values and the library split overwrite mode use fixed fallbacks instead. The owned option
    /// objects read their own keys. The three calls at the end rely on the values loaded before
    /// them.
    /// </summary>
    public void Import_FromIni()
    {
        // The reader source is the "#"-prefixed key name, whereas Export_ToIni asks for its writer
        // by the WorkspaceManager name alone.
        RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager()
            .GetOptionsReader("WorkspaceManager", "#" + GetIniFileName());

        #region    BackupOptions

        enableVersionControl = optionsReader.ReadBoolean("Workspace Preferences", "Enable Version Control", enableVersionControl);
        createBackups = optionsReader.ReadBoolean("Workspace Preferences", "Create backups", createBackups);
        createRecovery = optionsReader.ReadBoolean("Workspace Preferences", "Create recovery", createRecovery);
        numberOfBackups = optionsReader.ReadInteger("Workspace Preferences", "Number of backups", numberOfBackups);
        numberAutoSaveVersions = optionsReader.ReadInteger("Workspace Preferences", "Number of autosave versions", numberAutoSaveVersions);
        recoveryInterval = optionsReader.ReadInteger("Workspace Preferences", "Recovery interval", recoveryInterval);
        #endregion

        #region SystemOptions

        reopenWorkspace = optionsReader.ReadBoolean("Workspace Preferences", "Reopen Workspace", reopenWorkspace);

        // These three paths are stored expanded; Export_ToIni contracts them again on write.
        defaultDocumentPath = SettingsUtils.GetExpandedEnvironmentPath(
            optionsReader.ReadString("Workspace Preferences", "Default Open Path", defaultDocumentPath));

        defaultLibraryPath = SettingsUtils.GetExpandedEnvironmentPath(
            optionsReader.ReadString("Workspace Preferences", "Default Library Path", defaultLibraryPath));

        defaultOutputJobPath = SettingsUtils.GetExpandedEnvironmentPath(
            optionsReader.ReadString("Workspace Preferences", "Default OutputJob Path", defaultOutputJobPath));

        // Falls back to the "Template Path Sch" key when "Template Path" is absent; Export_ToIni
        // writes only "Template Path".
        string templatePath_section = "Template Path";
        if (!optionsReader.ValueExists("Workspace Preferences", templatePath_section))
        {
            templatePath_section = "Template Path Sch";
        }

        templatePath = optionsReader.ReadString("Workspace Preferences", templatePath_section, templatePath);
        // The fallback is tsLocal, not the current value, so a missing key resets the source.
        templateSource = (TTemplateSource)optionsReader.ReadInteger("Workspace Preferences", "Template Source", (int)TTemplateSource.tsLocal);
        templateSourceIsForced = optionsReader.ReadBoolean("Workspace Preferences", "Template Source Is Forced", DefaultTemplateSourceIsForced);
        defaultRecoveryPath = optionsReader.ReadString("Workspace Preferences", "Default Recovery Path", defaultRecoveryPath);
        lastWorkspace = optionsReader.ReadString("Workspace Preferences", "Last Workspace", lastWorkspace);
        pathInformation = optionsReader.ReadBoolean("Workspace Preferences", "Path Information", pathInformation);
        #endregion

        #region ProjectPanel props
        // The project panel options read their own keys from the same reader.
        projectPanelPreferences.ImportFromOptions(optionsReader);
        #endregion

        #region ReportingOptions

        showAllParameterChanges = optionsReader.ReadBoolean("Workspace Preferences", "Show All Parameter Changes", showAllParameterChanges);
        #endregion

        monitorClipboardForDXPOnly = optionsReader.ReadBoolean("Workspace Preferences", "Monitor Clipboard For DXP Only", monitorClipboardForDXPOnly);
        useLeftRightSelection = optionsReader.ReadBoolean("Workspace Preferences", "Use Left/Right Selection", useLeftRightSelection);

        // Later flags win: if both the Cylelor and the P-CAD keys read true, the kind ends as
        // dpkPcad, and a true prompt key overrides both. If all three read false, the kind is left
        // unchanged. Each fallback is whether the current kind matches, so absent keys change
        // nothing.
        defaultPcbInitialised = optionsReader.ReadBoolean("Workspace Preferences", "Default Pcb Initialised", defaultPcbInitialised);
        if (optionsReader.ReadBoolean("Workspace Preferences", "Default Cylelor PCB", defaultPcbKind == TDefaultPcbKind.dpkCylelor))
        {
            defaultPcbKind = TDefaultPcbKind.dpkCylelor;
        }

        if (optionsReader.ReadBoolean("Workspace Preferences", "Default P-CAD PCB", defaultPcbKind == TDefaultPcbKind.dpkPcad))
        {
            defaultPcbKind = TDefaultPcbKind.dpkPcad;
        }

        if (optionsReader.ReadBoolean("Workspace Preferences", "Default PCB Prompt User", defaultPcbKind == TDefaultPcbKind.dpkPrompt))
        {
            defaultPcbKind = TDefaultPcbKind.dpkPrompt;
        }

        // The fallback is empty, so a missing key leaves the map empty and replaces any entries
        // already held.
        SetDefaultTemplateFilesCommaText(optionsReader.ReadString("Workspace Preferences", "Template Files", string.Empty));

        #region FileOwnershipOptions

        // The file ownership fallbacks are fixed (false and Dialog), not the current values.
        fileOwnershipEnabled = optionsReader.ReadBoolean("Workspace Preferences", "FileOwnership_Enabled", false);

        fileOwnershipEnabledOutputDirectory = optionsReader.ReadBoolean("Workspace Preferences", "FileOwnership_EnabledOutputDirectory", false);

        fileOwnershipWarningLevelSave = (TFileOwnershipWarningLevel)optionsReader.ReadInteger(
            "Workspace Preferences", "FileOwnership_WarningLevelSave", (int)TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog);

        // A stored None level is raised to Message, so after a load neither warning level is None.
        if (fileOwnershipWarningLevelSave == TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_None) fileOwnershipWarningLevelSave = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message;

        fileOwnershipWarningLevelOpen = (TFileOwnershipWarningLevel)optionsReader.ReadInteger(
            "Workspace Preferences", "FileOwnership_WarningLevelOpen", (int)TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog);

        if (fileOwnershipWarningLevelOpen == TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_None) fileOwnershipWarningLevelOpen = TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message;

        #endregion

        #region ProjectOptions
        // Read as text and converted by WorkspacePreferencesUtils; Export_ToIni writes the
        // matching string from COptionOverwriteFileStrings.
        librarySplitOverwriteFile = WorkspacePreferencesUtils.GetOptionOverwriteFileFromString(
            optionsReader.ReadString("Workspace Preferences", "LibrarySplit_OverwriteFile", string.Empty));

        librarySplitRemoveParameter = optionsReader.ReadBoolean("Workspace Preferences", "LibrarySplit_RemoveParameter", librarySplitRemoveParameter);
        librarySplitRemoveModel = optionsReader.ReadBoolean("Workspace Preferences", "LibrarySplit_RemoveModel", librarySplitRemoveModel);
        #endregion

        #region LibToSVNOption

        // LibToSVN reads its keys from the section name passed in, here the main Workspace
        // Preferences section.
        libToSVNOption.ImportFromOptions(optionsReader, "Workspace Preferences");
        #endregion

        #region ProjectOptions

        intLibMakerOutputDirPath = optionsReader.ReadString("Workspace Preferences", "IntLibMaker_OutputDirPath", intLibMakerOutputDirPath);
        #endregion

        #region VariantOptions

        variantOption.ImportFromOptions(optionsReader);
        #endregion

        #region ReleaseOptions

        // The text read here is expanded and then contracted again by the property setter; the
        // fallback is the current contracted value.
        ReleasesTempFolderNotExpanded = SettingsUtils.GetExpandedEnvironmentPath(
          optionsReader.ReadString("Workspace Preferences", "Release_ReleasesTempFolder", ReleasesTempFolderNotExpanded));

        releasesTempFolderCleanup = optionsReader.ReadBoolean("Workspace Preferences", "Release_ReleasesTempFolderCleanup", releasesTempFolderCleanup);

        #endregion

        #region NavigationOptions

        #region HighlightMethodSet

        // Each highlight method is read as a boolean whose fallback is its current membership, and
        // is then set in or removed from highlightMethodSet.
        if (optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "Zoom", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Zoom)))
            highlightMethodSet.Set(THighlightMethod.eHighlight_Zoom);
        else
            highlightMethodSet.Unset(THighlightMethod.eHighlight_Zoom);

        if (optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "Select", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Select)))
            highlightMethodSet.Set(THighlightMethod.eHighlight_Select);
        else
            highlightMethodSet.Unset(THighlightMethod.eHighlight_Select);

        if (optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "Filter", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Filter)))
            highlightMethodSet.Set(THighlightMethod.eHighlight_Filter);
        else
            highlightMethodSet.Unset(THighlightMethod.eHighlight_Filter);

        if (optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "Graph", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Graph)))
            highlightMethodSet.Set(THighlightMethod.eHighlight_Graph);
        else
            highlightMethodSet.Unset(THighlightMethod.eHighlight_Graph);

        // IncludePower and ZoomPrecision live in the HighlightMethod subsection although they are
        // not members of the set.
        includePowerParts = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "IncludePower", includePowerParts);
        zoomPrecision = optionsReader.ReadInteger("Workspace Preferences\\HighlightMethod", "ZoomPrecision", zoomPrecision);
        #endregion

        #region ObjectsToDisplaySet

        // The same read-then-set-or-unset pattern covers the eleven displayed object kinds; the
        // Component key maps to eIdFullComponent.
        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Pin", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPin)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdPin);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdPin);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "NetLabel", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdNetLabel)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdNetLabel);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdNetLabel);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Port", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPort)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdPort);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdPort);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "CrossSheet", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdCrossSheet)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdCrossSheet);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdCrossSheet);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "SheetEntry", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdSheetEntry)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdSheetEntry);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdSheetEntry);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "SheetSymbol", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdSheetSymbol)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdSheetSymbol);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdSheetSymbol);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Part", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPart)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdPart);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdPart);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Component", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdFullComponent)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdFullComponent);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdFullComponent);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Net", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdNet)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdNet);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdNet);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Bus", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdBus)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdBus);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdBus);

        if (optionsReader.ReadBoolean("Workspace Preferences\\DisplayedObject", "Line", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdLine)))
            objectsToDisplay.Set(TWorkspaceObjectId.eIdLine);
        else
            objectsToDisplay.Unset(TWorkspaceObjectId.eIdLine);
        #endregion

        #region CrossSelectMode

        // Five cross-select flags are read from the HighlightMethod subsection and the three below
        // from CrossSelectMode, matching where Export_ToIni writes them.
        crossSelectMode = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectMode", crossSelectMode);
        crossSelectMasking = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectMasking", crossSelectMasking);
        crossSelectZooming = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectZooming", crossSelectZooming);
        crossSelectReposition = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectReposition", crossSelectReposition);
        crossSelectFocusDocuments = optionsReader.ReadBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectFocusDocuments", crossSelectFocusDocuments);

        crossSelectComponents = optionsReader.ReadBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectComponents", crossSelectComponents);
        crossSelectNets = optionsReader.ReadBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectNets", crossSelectNets);
        crossSelectPins = optionsReader.ReadBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectPins", crossSelectPins);
        #endregion

        #endregion

        // Custom pages use their own section, SysPref_PrinterSettings, rather than Workspace
        // Preferences.
        customPages.ImportFromOptions(optionsReader, "SysPref_PrinterSettings");

        // Order matters: folders are checked against the paths just loaded, the workspace receives
        // the loaded recovery settings, and template entries are rewritten after the map has been
        // parsed.
        CreateMissingFolders();
        UpdateRecoveryTimer();
        UpdatePCBTemplateDocKind();
    }

    public void Export_ToIni()
    {
        RT_ClientServerInterface.IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter("WorkspaceManager");
        // Erasing first means only the keys written below remain in the section after an export.
        optionsWriter.EraseSection("Workspace Preferences");

        #region BackupOptions

        optionsWriter.WriteBoolean("Workspace Preferences", "Enable Version Control", enableVersionControl);
        optionsWriter.WriteBoolean("Workspace Preferences", "Create backups", createBackups);
        optionsWriter.WriteBoolean("Workspace Preferences", "Backup is stored with project", backupRelativeToProject);
        optionsWriter.WriteBoolean("Workspace Preferences", "Create recovery", createRecovery);
        optionsWriter.WriteInteger("Workspace Preferences", "Number of backups", numberOfBackups);
        optionsWriter.WriteInteger("Workspace Preferences", "Number of autosave versions", numberAutoSaveVersions);
        optionsWriter.WriteInteger("Workspace Preferences", "Recovery interval", recoveryInterval);
        #endregion

        #region SystemOptions

        optionsWriter.WriteBoolean("Workspace Preferences", "Reopen Workspace", reopenWorkspace);

        // The three stored paths are contracted on write; Import_FromIni expands them again on
        // read.
        optionsWriter.WriteString("Workspace Preferences", "Default Open Path", SettingsUtils.GetContractedEnvironmentPath(defaultDocumentPath, false));
        optionsWriter.WriteString("Workspace Preferences", "Default Library Path", SettingsUtils.GetContractedEnvironmentPath(defaultLibraryPath, false));
        optionsWriter.WriteString("Workspace Preferences", "Default OutputJob Path", SettingsUtils.GetContractedEnvironmentPath(defaultOutputJobPath, false));

        optionsWriter.WriteString("Workspace Preferences", "Template Path", templatePath);

        optionsWriter.WriteInteger("Workspace Preferences", "Template Source", (int)templateSource);
        optionsWriter.WriteBoolean("Workspace Preferences", "Template Source Is Forced", templateSourceIsForced);

        optionsWriter.WriteString("Workspace Preferences", "Default Recovery Path", defaultRecoveryPath);
        optionsWriter.WriteString("Workspace Preferences", "Default Backup Path", defaultBackupPath);
        optionsWriter.WriteString("Workspace Preferences", "Last Workspace", lastWorkspace);

        optionsWriter.WriteBoolean("Workspace Preferences", "Path Information", pathInformation);
        #endregion

        #region ProjectPanel props
        projectPanelPreferences.ExportToOptions(optionsWriter);
        #endregion

        #region ReportingOptions

        optionsWriter.WriteBoolean("Workspace Preferences", "Show All Parameter Changes", showAllParameterChanges);
        #endregion

        optionsWriter.WriteBoolean("Workspace Preferences", "Monitor Clipboard For DXP Only", monitorClipboardForDXPOnly);
        optionsWriter.WriteBoolean("Workspace Preferences", "Use Left/Right Selection", useLeftRightSelection);

        // The kind is written from the field, not through the DefaultPcbKind property, as three
        // flags of which at most one is true; saving therefore never recomputes the kind.
        optionsWriter.WriteBoolean("Workspace Preferences", "Default Pcb Initialised", defaultPcbInitialised);
        optionsWriter.WriteBoolean("Workspace Preferences", "Default Cylelor PCB", defaultPcbKind == TDefaultPcbKind.dpkCylelor);
        optionsWriter.WriteBoolean("Workspace Preferences", "Default P-CAD PCB", defaultPcbKind == TDefaultPcbKind.dpkPcad);
        optionsWriter.WriteBoolean("Workspace Preferences", "Default PCB Prompt User", defaultPcbKind == TDefaultPcbKind.dpkPrompt);

        optionsWriter.WriteString("Workspace Preferences", "Template Files", GetDefaultTemplateFilesCommaText());

        #region FileOwnershipOptions

        optionsWriter.WriteBoolean("Workspace Preferences", "FileOwnership_Enabled", fileOwnershipEnabled);
        optionsWriter.WriteBoolean("Workspace Preferences", "FileOwnership_EnabledOutputDirectory", fileOwnershipEnabledOutputDirectory);
        optionsWriter.WriteInteger("Workspace Preferences", "FileOwnership_WarningLevelSave", (int)fileOwnershipWarningLevelSave);
        optionsWriter.WriteInteger("Workspace Preferences", "FileOwnership_WarningLevelOpen", (int)fileOwnershipWarningLevelOpen);
        #endregion

        #region ProjectOptions

        // The enum's integer value indexes the string table, so the table order must match the
        // enum.
        optionsWriter.WriteString("Workspace Preferences", "LibrarySplit_OverwriteFile", WorkspacePreferencesUtils.COptionOverwriteFileStrings[(int)librarySplitOverwriteFile]);
        optionsWriter.WriteBoolean("Workspace Preferences", "LibrarySplit_RemoveParameter", librarySplitRemoveParameter);
        optionsWriter.WriteBoolean("Workspace Preferences", "LibrarySplit_RemoveModel", librarySplitRemoveModel);
        #endregion

        #region LibToSVNOption

        libToSVNOption.ExportToOptions(optionsWriter, "Workspace Preferences");
        #endregion

        #region ProjectOptions

        optionsWriter.WriteString("Workspace Preferences", "IntLibMaker_OutputDirPath", intLibMakerOutputDirPath);
        #endregion

        #region VariantOptions

        variantOption.ExportToOptions(optionsWriter);
        #endregion

        #region ReleaseOptions

        // The release location, the repository paths, the read-only flag and the
        // OpenFromRepository keys are written from constants or special folders; only the temp
        // folder and its cleanup flag come from fields.
        optionsWriter.WriteInteger("Workspace Preferences", "Release_StoreReleasesInRepository", (int)TReleaseLocation.eReleaseLocation_GlobalRepository);

        optionsWriter.WriteString("Workspace Preferences", "Release_ReleasesRepositoryPath", SettingsUtils.GetContractedEnvironmentPath(Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_AllUserDocuments(), "Releases"), false));
        optionsWriter.WriteString("Workspace Preferences", "Release_ReleasesVersionControlRepositoryPath", SettingsUtils.GetContractedEnvironmentPath(string.Empty, false));

        optionsWriter.WriteString("Workspace Preferences", "Release_ReleasesTempFolder", SettingsUtils.GetContractedEnvironmentPath(ReleasesTempFolderNotExpanded, false));
        optionsWriter.WriteBoolean("Workspace Preferences", "Release_ReleasesTempFolderCleanup", releasesTempFolderCleanup);

        optionsWriter.WriteBoolean("Workspace Preferences", "Release_MarkReleaseFilesReadOnly", true);
        #endregion

        #region OpenFromRepository

        optionsWriter.WriteString("Workspace Preferences", "OpenFromRepository_ExpandedNodes", string.Empty);

        optionsWriter.WriteString("Workspace Preferences", "OpenFromRepository_Repository", CDefaultOpenFromRepositoryRepository);

        // The destination folder comes from the product default document path, not from
        // defaultDocumentPath.
        optionsWriter.WriteString("Workspace Preferences", "OpenFromRepository_DestinationFolder", SettingsUtils.GetContractedEnvironmentPath(DefaultDefaultDocumentPath(), false));
        #endregion

        #region NavigationOptions

        // One boolean per set member, mirroring the keys Import_FromIni reads.
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "Zoom", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Zoom));
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "Select", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Select));
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "Filter", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Filter));
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "Graph", highlightMethodSet.ContainsValue(THighlightMethod.eHighlight_Graph));
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "IncludePower", includePowerParts);
        optionsWriter.WriteInteger("Workspace Preferences\\HighlightMethod", "ZoomPrecision", zoomPrecision);

        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Pin", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPin));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "NetLabel", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdNetLabel));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Port", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPort));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "CrossSheet", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdCrossSheet));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "SheetEntry", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdSheetEntry));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "SheetSymbol", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdSheetSymbol));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Part", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdPart));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Component", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdFullComponent));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Net", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdNet));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Bus", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdBus));
        optionsWriter.WriteBoolean("Workspace Preferences\\DisplayedObject", "Line", objectsToDisplay.ContainsValue(TWorkspaceObjectId.eIdLine));

        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectMode", crossSelectMode);
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectMasking", crossSelectMasking);
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectZooming", crossSelectZooming);
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectReposition", crossSelectReposition);
        optionsWriter.WriteBoolean("Workspace Preferences\\HighlightMethod", "CrossSelectFocusDocuments", crossSelectFocusDocuments);

        optionsWriter.WriteBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectComponents", crossSelectComponents);
        optionsWriter.WriteBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectNets", crossSelectNets);
        optionsWriter.WriteBoolean("Workspace Preferences\\CrossSelectMode", "CrossSelectPins", crossSelectPins);
        #endregion

        customPages.ExportToOptions(optionsWriter, "SysPref_PrinterSettings");
    }

    /// <summary>
    /// Win32 call used by CreateMissingFolders to link the system library into the working library
    /// folder; SetLastError lets Marshal.GetLastWin32Error read the failure code after a false
    /// result.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CreateSymbolicLink(
        string lpSymlinkFileName, string lpTargetFileName, SymbolicLinkFlag dwFlags);

    /// <summary>
    /// Values passed as dwFlags; Directory asks for a link to a folder, File for a link to a file.
    /// </summary>
    [Flags]
    private enum SymbolicLinkFlag
    {
        File = 0x0,
        Directory = 0x1
    }

    /// <summary>
    /// Called at the end of Import_FromIni. The document, output job and template folders go
    /// through CreateMissingFolder, which may prompt; the library folder is created silently by the
    /// local function; the recovery and backup folders are checked only when their options call for
    /// them.
    /// </summary>
    private void CreateMissingFolders()
    {
        // Unlike CreateMissingFolder, this shows no prompt and no error, and it uses the stored
        // library path without expanding it.
        void Create_DefaultLibraryPath()
        {
            if (!DXP.Utils.IsMelnotroViewer() && !string.IsNullOrEmpty(defaultLibraryPath) && !Directory.Exists(defaultLibraryPath))
            {
                try
                {
                    Directory.CreateDirectory(defaultLibraryPath);
                }
                catch { }
            }
        }

        CreateMissingFolder(GetDefaultDocumentPath(), "Default Document Path");
        Create_DefaultLibraryPath();
        CreateMissingFolder(GetDefaultOutputJobPath(), "Default OutputJob Path");
        CreateMissingFolder(GetTemplatePath(), "Template Path");

        // Create a link in the working library to the system library.
        string defaultSystemLibraryPath = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemLibrary();
        // The link is made only when the working library differs from the system library after
        // full-path normalisation, compared case-insensitively, and the working folder exists; an
        // existing link file is left alone.
        if (!string.IsNullOrEmpty(defaultSystemLibraryPath) && !string.IsNullOrEmpty(defaultLibraryPath) &&
            !string.Equals(Path.GetFullPath(defaultSystemLibraryPath), Path.GetFullPath(defaultLibraryPath), StringComparison.OrdinalIgnoreCase) &&
            Directory.Exists(defaultLibraryPath))
        {
            string systemLibraryLink = Path.Combine(defaultLibraryPath, "Melnotro System Library.lnk");
            if (!File.Exists(systemLibraryLink))
            {
                // Creates a file-type symbolic link named "Melnotro System Library.lnk" that
                // points at the system library folder.
                CreateSymbolicLink(systemLibraryLink, DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystemLibrary(), SymbolicLinkFlag.File);
            }
        }

        if (createRecovery)
        {
            CreateMissingFolder(GetDefaultRecoveryPath(), "Default Recovery Path");
        }

        // Checked only when backups are on and are not kept relative to the project.
        if (createBackups && backupRelativeToProject == false)
        {
            CreateMissingFolder(GetDefaultBackupPath(), "Default Backup Path");
        }
    }

    /// <summary>
    /// Passes the recovery flag, and the interval multiplied by 60 × 1000, to the workspace if one
    /// exists; the default 30 is passed as 1 800 000.
    /// </summary>
    private void UpdateRecoveryTimer()
    {
        if (!(EDP.GlobalVars.EDPWorkspace is null))
            EDP.GlobalVars.EDPWorkspace?.DM_SetRecoveryParameters(createRecovery, recoveryInterval * 60 * 1000);
    }

    /// <summary>
    /// Applies three text replacements to each stored template value; the keys of the map stay as
    /// they are.
    /// </summary>
    private void UpdatePCBTemplateDocKind()
    {
        foreach (KeyValuePair<string, string> kvp in defaultTemplateFiles)
        {
            string template = kvp.Value;
            template = template.Replace("PCBPROJECT:DefaultPcb", "PCBPROJECT:PCB");
            template = template.Replace("PCBPROJECT:DefaultPcbLib", "PCBPROJECT:PCBLIB");
            template = template.Replace("INTEGRATEDLIBRARY:DefaultPcbLib", "PCBPROJECT:PCBLIB");
            defaultTemplateFiles[kvp.Key] = template;
        }
    }

    /// <summary>
    /// Reloads only the variant options from the same source Import_FromIni uses, leaving every
    /// other field as it is.
    /// </summary>
    public void ImportVariantOption()
    {
        RT_ClientServerInterface.IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager()
            .GetOptionsReader("WorkspaceManager", "#" + GetIniFileName());

        variantOption.ImportFromOptions(optionsReader);
    }

    #endregion
}

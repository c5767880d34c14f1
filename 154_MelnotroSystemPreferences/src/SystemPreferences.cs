/*
 * Holds the client's user-interface preferences in memory, starting each one at a built-in default
 * and then overlaying what the options store holds under the "Client" name, so a missing key keeps
 * its default. Export_ToIniFile writes the same values back. SavePreferencesToFile runs that
 * export and then packs a registry export and a few data files into a zip archive. On a first
 * interactive run, the constructor first copies security files, DXP.RAF and three registry subkeys
 * from the earlier build that SettingsUtils reports, and only then reads the store. Two lists
 * travel as numbered keys: a sorted set of document kinds not to restore, and a most-recent-first
 * list of layouts.
 */
using Melnotro.Dxp.Classes;
using RT_ClientServerInterface;
using RT_NetworkActivityMonitor.Common;
using rt_basic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Melnotro.SystemPreferences;

/// <summary>
/// One instance serves both interfaces it declares. The public Get and Set methods are thin
/// wrappers over the auto-properties, so a value set through either route is the one
/// Export_ToIniFile writes.
/// </summary>
internal class SystemPreferences : RT_ClientServerInterface.ISystemPreferences, ISystemPreferencesCallbacks
{
    /// <summary>
    /// Same text the constructor assigns to CurrentLookAndFeel as its starting value.
    /// </summary>
    private const string Default = "Default";

    /// <summary>
    /// Same 96 by 72 size the constructor puts into FavoritesThumbnailSize; the import falls back
    /// to it when the size keys are absent.
    /// </summary>
    private const int DefThumbnailSizeX = 96;

    private const int DefThumbnailSizeY = 72;

    /// <summary>
    /// Store name; it matches the "Client" literal passed to GetOptionsWriter and GetOptionsReader.
    /// </summary>
    private const string KeyClientServerName = "Client";

    /// <summary>
    /// Section that holds nearly every value. Export_ToIniFile erases and rewrites this section and
    /// no other.
    /// </summary>
    private const string KeyClientPrefs = "Client Preferences";

    /// <summary>
    /// Section holding only the ClearRestoreOpenDocuments flag. It lies outside the erased section,
    /// so it survives each export's erase.
    /// </summary>
    private const string KeyClientUpdatePrefs = "WebUpdate";

    /// <summary>
    /// Section holding only the AccessFeaturesInDevelopment flag, also outside the erased section.
    /// </summary>
    private const string KeyClientAccess = "Access";

    private const string KeyVSStyleCtrlTab = "VSStyleCtrlTab";

    private const string KeyActivateLastActiveOnClose = "ActivateLastActiveOnClose";

    private const string KeyReloadDocumentsModifiedOutside = "ReloadDocumentsModifiedOutside";

    private const string KeyWin7TaskbarProgress = "Win7TaskbarProgress";

    private const string KeyWin7TaskbarJumpLists = "Win7TaskbarJumpLists";

    private const string KeyWin7TaskbarThumbnails = "Win7TaskbarThumbnails";

    private const string KeyCurrentLookAndFeel = "LookAndFeel";

    private const string KeyUIThemeName = "UIThemeName";

    private const string KeyClearRestoreOpenDocuments = "ClearRestoreOpenDocuments";

    /// <summary>
    /// Import and export both use this key text exactly as spelled. Altering it would stop the
    /// value already saved under it from being found, and the default would come back.
    /// </summary>
    private const string KeyEnableDocumentInsight = "DocumnetInsight";

    private const string KeyEnableProjectInsight = "ProjectInsight";

    private const string KeyEnableConnectivityInsight = "ConnectivityInsight";

    private const string KeyEnableHyperlinkInsight = "HyperlinkInsight";

    private const string KeyConnectivityInsightHoverDelay = "ConnectivityInsightHoverDelay";

    private const string KeyConnectivityInsightHoverTree = "ConnectivityInsightHoverTree";

    private const string KeyConnectivityInsightHoverPreview = "ConnectivityInsightHoverPreview";

    private const string KeyConnectivityInsightHoverTextHint = "ConnectivityInsightHoverTextHint";

    private const string KeyConnectivityInsightClickTree = "ConnectivityInsightClickTree";

    private const string KeyConnectivityInsightClickPreview = "ConnectivityInsightClickPreview";

    private const string KeyConnectivityInsightClickTextHint = "ConnectivityInsightClickTextHint";

    private const string KeyHyperlinkInsightHoverEnabled = "HyperlinkInsightHoverEnabled";

    private const string KeyHyperlinkInsightClickEnabled = "HyperlinkInsightClickEnabled";

    /// <summary>
    /// Key for AccessFeaturesInDevelopment under the Access section. Import and export spell it as
    /// a literal, so both must stay identical to this text.
    /// </summary>
    private const string KeyAccessFeaturesInDevelopment = "{45FBCCAE-DBD1-4EAB-8C8C-BD79DD3342F0}";

    /// <summary>
    /// Lowest and highest grouping values, the same bounds that StringToDocBarGrouping walks.
    /// </summary>
    private const TDocumentsBarGrouping DocumentsBarGroupingLow = TDocumentsBarGrouping.dbgNone;

    private const TDocumentsBarGrouping DocumentsBarGroupingHigh = TDocumentsBarGrouping.dbgGroups;

    /// <summary>
    /// Lowest and highest confirmation values, the same bounds that StringToConfirmationOption
    /// walks.
    /// </summary>
    private const TConfirmationOption ConfirmationOptionLow = TConfirmationOption.cfnNoConfirmation;

    private const TConfirmationOption ConfirmationOptionHigh = TConfirmationOption.cfnConfirmation;

    /// <summary>
    /// Document kinds excluded from restore, kept in case-insensitive sorted order so DoRestoreKind
    /// can binary-search it. It is saved as "No Restore Kind 0", "No Restore Kind 1" and so on.
    /// </summary>
    private List<string> noRestoreKinds;

    /// <summary>
    /// Layout paths with the most recent at index 0. AddRecentLayout holds the list at 5 entries,
    /// but the import loads whatever count is stored.
    /// </summary>
    private List<string> recentLayouts;

    /// <summary>
    /// One-shot flag read from the WebUpdate section. OpenDocumentsRestored consumes it by turning
    /// off RestoreOpenDocuments once.
    /// </summary>
    private bool clearRestoreOpenDocuments;

    /// <summary>
    /// Grouping names indexed by the enum's integer value. Both export and import index it
    /// directly, so it needs an entry for every value from dbgNone to dbgGroups.
    /// </summary>
    private static readonly string[] DocumentsBarGrouping;

    /// <summary>
    /// Confirmation option names indexed by the enum's integer value. Export indexes it with
    /// ReloadDocumentsModifiedOutside, so it must cover every value that property can hold,
    /// cfnAlwaysRequest included.
    /// </summary>
    private static readonly string[] ConfirmationOptionStrings;

    /// <summary>
    /// Area set whose string form is the read fallback when the AllowedNetworkActivity key is
    /// absent.
    /// </summary>
    private static readonly TAllowedNetworkAreas AllowedNetworkAreasDefault;

    /// <summary>
    /// Created on the first RegisterListener call and null until then. The code that walks it
    /// checks for null first.
    /// </summary>
    private List<ISystemPreferencesListener> listeners;

    /// <summary>
    /// Static, so it is shared by all instances in the process. Only a true result is ever cached
    /// here.
    /// </summary>
    private static bool firstTimeRun;

    public bool AccessFeaturesInDevelopment { get; set; }

    public bool ActivateLastActiveOnClose { get; set; }

    public bool AlwaysShowNavBarInTasks { get; set; }

    public int AnimationSpeed { get; set; }

    public bool AutoHideDocumentsBar { get; set; }

    public bool AutosaveToolsLayout { get; set; }

    public bool AutoShowComponentSymbols { get; set; }

    public bool AutoTransparentToolbars { get; set; }

    public int BorrowDurationInHours { get; set; }

    public bool BuiltInNavigationBar { get; set; }

    public bool CommandStatusBarVisible { get; set; }

    public bool ConnectivityInsightClickPreview { get; set; }

    public bool ConnectivityInsightClickTextHint { get; set; }

    public bool ConnectivityInsightClickTree { get; set; }

    public int ConnectivityInsightHoverDelay { get; set; }

    public bool ConnectivityInsightHoverPreview { get; set; }

    public bool ConnectivityInsightHoverTextHint { get; set; }

    public bool ConnectivityInsightHoverTree { get; set; }

    /// <summary>
    /// Assigned only by Import_FromIniFile. After SetUserAllowedNetworkAreas, this value and
    /// UserAllowedNetworkAreas can differ until the store is read again.
    /// </summary>
    public TAllowedNetworkAreas CurrentAllowedNetworkAreas { get; private set; }

    public string CurrentLookAndFeel { get; set; }

    public bool DynamicAutoTransparency { get; set; }

    public bool EnableConnectivityInsight { get; set; }

    public bool EnableDocumentInsight { get; set; }

    public bool EnableHyperlinkInsight { get; set; }

    public bool EnableProjectInsight { get; set; }

    public bool EqualButtonsInDocumentsBar { get; set; }

    /// <summary>
    /// TSize is a value type, so this property returns a copy. Its cx and cy fields can only be
    /// changed by assigning a whole new TSize.
    /// </summary>
    public TSize FavoritesThumbnailSize { get; set; }

    /// <summary>
    /// Persisted twice: as a legacy true/false and as a name under the "Ex" key.
    /// </summary>
    public TDocumentsBarGrouping GroupingInDocumentsBar { get; set; }

    /// <summary>
    /// No public setter. The value comes only from the store and is written back unchanged.
    /// </summary>
    public bool HelpTrace { get; private set; }

    public bool HideBinderViewTabs { get; set; }

    public int HideDelay { get; set; }

    public bool HideFloatingPanels { get; set; }

    public bool HyperlinkInsightClickEnabled { get; set; }

    public bool HyperlinkInsightHoverEnabled { get; set; }

    public bool IntegratedHelpSystem { get; set; }

    public bool MiddleClickClosesDocumentTab { get; set; }

    public bool MultilineDocumentsBar { get; set; }

    public bool OpenTasksIfNothingOpen { get; set; }

    public bool PathInTitleBar { get; set; }

    public int PopupDelay { get; set; }

    /// <summary>
    /// Persisted as the name taken from ConfirmationOptionStrings, not as a number.
    /// </summary>
    public TConfirmationOption ReloadDocumentsModifiedOutside { get; set; }

    public bool RememberFormForDocKind { get; set; }

    public bool RestoreOpenDocuments { get; set; }

    public bool StatusBarVisible { get; set; }

    public bool SuppressStartupScreen { get; set; }

    public int TransparencyForce { get; set; }

    public int TransparencyHighest { get; set; }

    public int TransparencyLowest { get; set; }

    public string UIThemeName { get; set; }

    public bool UseAnimatedPanels { get; set; }

    public bool UseExternalWebBrowser { get; set; }

    public bool UseLocalizedDialogs { get; set; }

    public bool UseLocalizedResources { get; set; }

    /// <summary>
    /// This is the set the export saves. CurrentAllowedNetworkAreas is refreshed from it only on
    /// the next import.
    /// </summary>
    public TAllowedNetworkAreas UserAllowedNetworkAreas { get; set; }

    public bool UseSystemLocaleLanguage { get; set; }

    public bool VSStyleCtrlTab { get; set; }

    public bool Win7TaskbarJumpLists { get; set; }

    public bool Win7TaskbarProgress { get; set; }

    public bool Win7TaskbarThumbnails { get; set; }

    /// <summary>
    /// Sets every preference to its default, runs the previous-build migration on a first run, then
    /// overlays stored values. Import_FromIniFile passes each current value as its read fallback,
    /// so these assignments take effect only for keys the store lacks.
    /// </summary>
    public SystemPreferences()
    {
        noRestoreKinds = new List<string>();
        recentLayouts = new List<string>();
        clearRestoreOpenDocuments = false;
        AccessFeaturesInDevelopment = false;
        ActivateLastActiveOnClose = true;
        AlwaysShowNavBarInTasks = false;
        AnimationSpeed = 25;
        AutoHideDocumentsBar = false;
        AutosaveToolsLayout = true;
        AutoShowComponentSymbols = false;
        AutoTransparentToolbars = true;
        BorrowDurationInHours = 48;
        BuiltInNavigationBar = false;
        CommandStatusBarVisible = false;
        ConnectivityInsightClickPreview = true;
        ConnectivityInsightClickTextHint = true;
        ConnectivityInsightClickTree = true;
        ConnectivityInsightHoverDelay = 1000;
        ConnectivityInsightHoverPreview = true;
        ConnectivityInsightHoverTextHint = true;
        ConnectivityInsightHoverTree = false;
        CurrentLookAndFeel = "Default";
        DynamicAutoTransparency = true;
        EnableConnectivityInsight = true;
        EnableDocumentInsight = false;
        EnableHyperlinkInsight = true;
        EnableProjectInsight = false;
        EqualButtonsInDocumentsBar = false;
        // The fields are filled on a local and the whole struct is assigned, because the property
        // hands back a copy.
        TSize thumbnailSize;
        thumbnailSize.cx = 96;
        thumbnailSize.cy = 72;
        FavoritesThumbnailSize = thumbnailSize;
        // dbgGroupsPage is also what the legacy true/false key maps to when it is true.
        GroupingInDocumentsBar = TDocumentsBarGrouping.dbgGroupsPage;
        HideBinderViewTabs = false;
        HideDelay = 25;
        HideFloatingPanels = false;
        HyperlinkInsightClickEnabled = true;
        HyperlinkInsightHoverEnabled = true;
        IntegratedHelpSystem = false;
        MiddleClickClosesDocumentTab = true;
        MultilineDocumentsBar = false;
        OpenTasksIfNothingOpen = true;
        PathInTitleBar = true;
        PopupDelay = 25;
        // cfnAlwaysRequest is also what StringToConfirmationOption returns for stored text it does
        // not recognise.
        ReloadDocumentsModifiedOutside = TConfirmationOption.cfnAlwaysRequest;
        RememberFormForDocKind = false;
        RestoreOpenDocuments = true;
        StatusBarVisible = true;
        SuppressStartupScreen = false;
        TransparencyForce = 25;
        TransparencyHighest = 90;
        TransparencyLowest = 10;
        UIThemeName = string.Empty;
        UseAnimatedPanels = true;
        UseExternalWebBrowser = true;
        UseLocalizedDialogs = true;
        UseLocalizedResources = true;
        UseSystemLocaleLanguage = false;
        VSStyleCtrlTab = false;
        Win7TaskbarJumpLists = true;
        Win7TaskbarProgress = true;
        Win7TaskbarThumbnails = true;
        // The migration runs before Import_FromIniFile, so earlier-build files and registry keys
        // are in place before the store is read. This test-mode check still applies when an
        // earlier call has already cached a true first-run result.
        if (IsFirstTimeRun() && !DXP.GlobalVars.ClientAPIAgile.InTestMode())
        {
            ImportBaseSettingsFromRecentVersionAtStartup();
        }
        // Runs on every construction, whether or not this is a first run.
        Import_FromIniFile();
    }

    /// <summary>
    /// Legacy boolean forms are checked first: exactly "1" or any casing of "True" gives
    /// dbgGroupsPage, and exactly "0" or any casing of "False" gives dbgNone. Otherwise the text is
    /// compared case-insensitively with each name in DocumentsBarGrouping. Text that matches
    /// nothing, null included, falls back to dbgNone. For example, "TRUE" gives dbgGroupsPage.
    /// </summary>
    private static TDocumentsBarGrouping StringToDocBarGrouping(string value)
    {
        if (string.Equals(value, "1") || string.Equals(value, "True", StringComparison.OrdinalIgnoreCase))
        {
            return TDocumentsBarGrouping.dbgGroupsPage;
        }
        if (string.Equals(value, "0") || string.Equals(value, "False", StringComparison.OrdinalIgnoreCase))
        {
            return TDocumentsBarGrouping.dbgNone;
        }
        // The loop steps through the enum as integers, and each integer value is the index into
        // the name table.
        for (TDocumentsBarGrouping grouping = TDocumentsBarGrouping.dbgNone; grouping <= TDocumentsBarGrouping.dbgGroups; grouping++)
        {
            if (string.Equals(value, DocumentsBarGrouping[(int)grouping], StringComparison.OrdinalIgnoreCase))
            {
                return grouping;
            }
        }
        return TDocumentsBarGrouping.dbgNone;
    }

    /// <summary>
    /// Compares the text case-insensitively with the names for cfnNoConfirmation through
    /// cfnConfirmation. Any text that matches none of them, null included, gives cfnAlwaysRequest.
    /// </summary>
    private static TConfirmationOption StringToConfirmationOption(string value)
    {
        for (TConfirmationOption option = TConfirmationOption.cfnNoConfirmation; option <= TConfirmationOption.cfnConfirmation; option++)
        {
            if (string.Equals(ConfirmationOptionStrings[(int)option], value, StringComparison.OrdinalIgnoreCase))
            {
                return option;
            }
        }
        return TConfirmationOption.cfnAlwaysRequest;
    }

    /// <summary>
    /// Runs reg.exe with the given arguments and waits briefly for it to finish. The migration and
    /// the preference dump both drive their registry export and import through here.
    /// </summary>
    private static bool RunRegExe(params string[] arguments)
    {
        // The Windows folder is tried first and System32 second. If neither holds reg.exe, the
        // method returns false without starting anything.
        string regExePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "reg.exe");
        if (!System.IO.File.Exists(regExePath))
        {
            regExePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "System32\\reg.exe");
        }
        if (!System.IO.File.Exists(regExePath))
        {
            return false;
        }
        using (Process process = new Process())
        {
            process.StartInfo = new ProcessStartInfo(regExePath);
            foreach (string argument in arguments)
            {
                // Builds a space-separated list with each argument quoted. For example, the
                // arguments Export, K and F become "Export" "K" "F".
                process.StartInfo.Arguments += (process.StartInfo.Arguments.Length == 0 ? "" : " ") + "\"" + argument + "\"";
            }
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            // Waits at most 5000 ms. True means only that the process exited within that time; the
            // exit code is not examined.
            return process.WaitForExit(5000);
        }
    }

    /// <summary>
    /// Inserts with the case-insensitive comparer so the list stays in the order DoRestoreKind's
    /// binary search expects.
    /// </summary>
    public void AddNoRestoreKind(string argDocumentKind)
    {
        noRestoreKinds.AddToSorted(argDocumentKind, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Moves an existing path to the front, or inserts a new path at the front and trims the list
    /// to 5. Example: with [A,B,C,D,E], adding F gives [F,A,B,C,D] and adding C gives [C,A,B,D,E].
    /// IndexOf uses default string equality, so paths that differ only in case count as different
    /// entries.
    /// </summary>
    public void AddRecentLayout(string argLayoutPath)
    {
        int index = recentLayouts.IndexOf(argLayoutPath);
        if (index >= 0)
        {
            recentLayouts.RemoveAt(index);
            recentLayouts.Insert(0, argLayoutPath);
            return;
        }
        recentLayouts.Insert(0, argLayoutPath);
        // Only a new entry can grow the list, so the cap of 5 is enforced only on this path.
        if (recentLayouts.Count > 5)
        {
            recentLayouts.RemoveAt(recentLayouts.Count - 1);
        }
    }

    public void ClearNoRestoreKinds()
    {
        noRestoreKinds.Clear();
    }

    /// <summary>
    /// argIndex must lie from 0 to count minus 1, or List.RemoveAt throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void DeleteRecentLayout(int argIndex)
    {
        recentLayouts.RemoveAt(argIndex);
    }

    /// <summary>
    /// BinarySearch returns a negative value when the kind is absent, so true means restore it. The
    /// search is valid only while the list stays sorted under the same case-insensitive comparer
    /// that AddNoRestoreKind uses.
    /// </summary>
    public bool DoRestoreKind(string argDocumentKind)
    {
        return noRestoreKinds.BinarySearch(argDocumentKind, StringComparer.OrdinalIgnoreCase) < 0;
    }

    /// <summary>
    /// Writes every preference to the "Client" store. When OptionsManager.Instance is null, nothing
    /// is written and the method returns quietly.
    /// </summary>
    public void Export_ToIniFile()
    {
        RT_ClientServerInterface.IOptionsManager instance = OptionsManager.Instance;
        if (instance == null)
        {
            return;
        }
        IOptionsWriter optionsWriter = instance.GetOptionsWriter("Client");
        // If the writer does not implement IDisposable, the cast yields null and the using block
        // disposes nothing.
        using (optionsWriter as IDisposable)
        {
            // Erasing first removes numbered keys left over from longer earlier lists. Otherwise
            // Import_FromIniFile, which reads until the first empty index, would load stale
            // entries that follow the shorter list written now.
            optionsWriter.EraseSection("Client Preferences");
            optionsWriter.WriteBoolean("Client Preferences", "Status Bar Visible", StatusBarVisible);
            optionsWriter.WriteBoolean("Client Preferences", "Command Status Bar Visible", CommandStatusBarVisible);
            optionsWriter.WriteBoolean("Client Preferences", "Suppress Startup Screen", SuppressStartupScreen);
            optionsWriter.WriteBoolean("Client Preferences", "Auto Transparent Toolbars", AutoTransparentToolbars);
            optionsWriter.WriteBoolean("Client Preferences", "Dynamic Auto Transparency", DynamicAutoTransparency);
            optionsWriter.WriteBoolean("Client Preferences", "Autosave Tools Layout", AutosaveToolsLayout);
            optionsWriter.WriteBoolean("Client Preferences", "Animated Panels", UseAnimatedPanels);
            optionsWriter.WriteInteger("Client Preferences", "Highest Transparency", TransparencyHighest);
            optionsWriter.WriteInteger("Client Preferences", "Lowest Transparency", TransparencyLowest);
            optionsWriter.WriteInteger("Client Preferences", "Transparency Force", TransparencyForce);
            optionsWriter.WriteInteger("Client Preferences", "Animation Speed", AnimationSpeed);
            optionsWriter.WriteInteger("Client Preferences", "Popup delay", PopupDelay);
            optionsWriter.WriteInteger("Client Preferences", "Hide delay", HideDelay);
            optionsWriter.WriteBoolean("Client Preferences", "Path In Title Bar", PathInTitleBar);
            optionsWriter.WriteBoolean("Client Preferences", "Hide floating panels", HideFloatingPanels);
            optionsWriter.WriteBoolean("Client Preferences", "Restore open documents", RestoreOpenDocuments);
            optionsWriter.WriteBoolean("Client Preferences", "Open tasks if no page open", OpenTasksIfNothingOpen);
            optionsWriter.WriteBoolean("Client Preferences", "Hide binder view tabs", HideBinderViewTabs);
            optionsWriter.WriteBoolean("Client Preferences", "Remember form for kin", RememberFormForDocKind);
            optionsWriter.WriteBoolean("Client Preferences", "Auto Show Component Symbols", AutoShowComponentSymbols);
            optionsWriter.WriteBoolean("Client Preferences", "Use external web browser", UseExternalWebBrowser);
            optionsWriter.WriteBoolean("Client Preferences", "Built-In Navigation Bar", BuiltInNavigationBar);
            optionsWriter.WriteBoolean("Client Preferences", "Always Show NavBar In Tasks", AlwaysShowNavBarInTasks);
            optionsWriter.WriteInteger("Client Preferences", "Favorites Thumbnail X-Size", FavoritesThumbnailSize.cx);
            optionsWriter.WriteInteger("Client Preferences", "Favorites Thumbnail Y-Size", FavoritesThumbnailSize.cy);
            // The legacy boolean is true for any grouping other than dbgNone. Import_FromIniFile
            // prefers the "Ex" name whenever that key exists.
            optionsWriter.WriteBoolean("Client Preferences", "Grouping In Documents Bar", GroupingInDocumentsBar != TDocumentsBarGrouping.dbgNone);
            // Indexes the name table by the enum's integer value, so an out-of-range grouping
            // would throw here.
            optionsWriter.WriteString("Client Preferences", "Grouping In Documents Bar Ex", DocumentsBarGrouping[(int)GroupingInDocumentsBar]);
            optionsWriter.WriteBoolean("Client Preferences", "Equal Buttons In Documents Bar", EqualButtonsInDocumentsBar);
            optionsWriter.WriteBoolean("Client Preferences", "Auto-Hide Documents Bar", AutoHideDocumentsBar);
            optionsWriter.WriteBoolean("Client Preferences", "Multiline Documents Bar", MultilineDocumentsBar);
            optionsWriter.WriteBoolean("Client Preferences", "Middle Click Closes Document Tab", MiddleClickClosesDocumentTab);
            optionsWriter.WriteBoolean("Client Preferences", "Integrated Help System", IntegratedHelpSystem);
            optionsWriter.WriteBoolean("Client Preferences", "Use System Locale Language", UseSystemLocaleLanguage);
            optionsWriter.WriteBoolean("Client Preferences", "Use Localized Dialogs", UseLocalizedDialogs);
            optionsWriter.WriteBoolean("Client Preferences", "Use Localized Resources", UseLocalizedResources);
            // Writes back whatever value was last read, since nothing else sets HelpTrace.
            optionsWriter.WriteBoolean("Client Preferences", "HelpTrace", HelpTrace);
            optionsWriter.WriteBoolean("Client Preferences", "VSStyleCtrlTab", VSStyleCtrlTab);
            optionsWriter.WriteBoolean("Client Preferences", "ActivateLastActiveOnClose", ActivateLastActiveOnClose);
            // Stored as a name, so StringToConfirmationOption can map it back on import.
            optionsWriter.WriteString("Client Preferences", "ReloadDocumentsModifiedOutside", ConfirmationOptionStrings[(int)ReloadDocumentsModifiedOutside]);
            optionsWriter.WriteBoolean("Client Preferences", "Win7TaskbarProgress", Win7TaskbarProgress);
            optionsWriter.WriteBoolean("Client Preferences", "Win7TaskbarJumpLists", Win7TaskbarJumpLists);
            optionsWriter.WriteBoolean("Client Preferences", "Win7TaskbarThumbnails", Win7TaskbarThumbnails);
            // Saves the user's chosen areas, not CurrentAllowedNetworkAreas.
            optionsWriter.WriteString("Client Preferences", "AllowedNetworkActivity", NetworkUtils.AllowedNetworkAreasToString(UserAllowedNetworkAreas));
            optionsWriter.WriteString("Client Preferences", "LookAndFeel", CurrentLookAndFeel);
            optionsWriter.WriteString("Client Preferences", "UIThemeName", UIThemeName);
            // Keys are numbered from 0 with no gaps, in sorted order, matching the import's
            // read-until-empty loop.
            int count = noRestoreKinds.Count;
            for (int i = 0; i < count; i++)
            {
                optionsWriter.WriteString("Client Preferences", $"No Restore Kind {i}", GetNoRestoreKind(i));
            }
            // Recent layouts are written with index 0, the most recent, first.
            count = recentLayouts.Count;
            for (int i = 0; i < count; i++)
            {
                optionsWriter.WriteString("Client Preferences", $"Recent Layout {i}", GetRecentLayouts(i));
            }
            // Goes to the WebUpdate section, which the EraseSection call above leaves untouched.
            optionsWriter.WriteBoolean("WebUpdate", "ClearRestoreOpenDocuments", clearRestoreOpenDocuments);
            optionsWriter.WriteBoolean("Client Preferences", KeyEnableDocumentInsight, EnableDocumentInsight);
            optionsWriter.WriteBoolean("Client Preferences", KeyEnableProjectInsight, EnableProjectInsight);
            optionsWriter.WriteBoolean("Client Preferences", KeyEnableConnectivityInsight, EnableConnectivityInsight);
            optionsWriter.WriteBoolean("Client Preferences", KeyEnableHyperlinkInsight, EnableHyperlinkInsight);
            optionsWriter.WriteInteger("Client Preferences", KeyConnectivityInsightHoverDelay, ConnectivityInsightHoverDelay);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightHoverTree, ConnectivityInsightHoverTree);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightHoverPreview, ConnectivityInsightHoverPreview);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightHoverTextHint, ConnectivityInsightHoverTextHint);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightClickTree, ConnectivityInsightClickTree);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightClickPreview, ConnectivityInsightClickPreview);
            optionsWriter.WriteBoolean("Client Preferences", KeyConnectivityInsightClickTextHint, ConnectivityInsightClickTextHint);
            optionsWriter.WriteBoolean("Client Preferences", KeyHyperlinkInsightHoverEnabled, HyperlinkInsightHoverEnabled);
            optionsWriter.WriteBoolean("Client Preferences", KeyHyperlinkInsightClickEnabled, HyperlinkInsightClickEnabled);
            // The Access section is likewise not erased before writing.
            optionsWriter.WriteBoolean("Access", "{45FBCCAE-DBD1-4EAB-8C8C-BD79DD3342F0}", AccessFeaturesInDevelopment);
            optionsWriter.WriteInteger("Client Preferences", "Borrow Duration in hours", BorrowDurationInHours);
        }
    }

    public bool GetAccessFeaturesInDevelopment()
    {
        return AccessFeaturesInDevelopment;
    }

    public bool GetActivateLastActiveOnClose()
    {
        return ActivateLastActiveOnClose;
    }

    public bool GetAlwaysShowNavBarInTasks()
    {
        return AlwaysShowNavBarInTasks;
    }

    public int GetAnimationSpeed()
    {
        return AnimationSpeed;
    }

    public bool GetAutoHideDocumentsBar()
    {
        return AutoHideDocumentsBar;
    }

    public bool GetAutosaveToolsLayout()
    {
        return AutosaveToolsLayout;
    }

    public bool GetAutoShowComponentSymbols()
    {
        return AutoShowComponentSymbols;
    }

    public bool GetAutoTransparentToolbars()
    {
        return AutoTransparentToolbars;
    }

    public int GetBorrowDurationInHours()
    {
        return BorrowDurationInHours;
    }

    public bool GetBuiltInNavigationBar()
    {
        return BuiltInNavigationBar;
    }

    public bool GetCommandStatusBarVisible()
    {
        return CommandStatusBarVisible;
    }

    public bool GetConnectivityInsightClickPreview()
    {
        return ConnectivityInsightClickPreview;
    }

    public bool GetConnectivityInsightClickTextHint()
    {
        return ConnectivityInsightClickTextHint;
    }

    public bool GetConnectivityInsightClickTree()
    {
        return ConnectivityInsightClickTree;
    }

    public int GetConnectivityInsightHoverDelay()
    {
        return ConnectivityInsightHoverDelay;
    }

    public bool GetConnectivityInsightHoverPreview()
    {
        return ConnectivityInsightHoverPreview;
    }

    public bool GetConnectivityInsightHoverTextHint()
    {
        return ConnectivityInsightHoverTextHint;
    }

    public bool GetConnectivityInsightHoverTree()
    {
        return ConnectivityInsightHoverTree;
    }

    public TAllowedNetworkAreas GetCurrentAllowedNetworkAreas()
    {
        return CurrentAllowedNetworkAreas;
    }

    public string GetCurrentLookAndFeel()
    {
        return CurrentLookAndFeel;
    }

    public bool GetDynamicAutoTransparency()
    {
        return DynamicAutoTransparency;
    }

    public bool GetEnableConnectivityInsight()
    {
        return EnableConnectivityInsight;
    }

    public bool GetEnableDocumentInsight()
    {
        return EnableDocumentInsight;
    }

    public bool GetEnableHyperlinkInsight()
    {
        return EnableHyperlinkInsight;
    }

    public bool GetEnableProjectInsight()
    {
        return EnableProjectInsight;
    }

    public bool GetEqualButtonsInDocumentsBar()
    {
        return EqualButtonsInDocumentsBar;
    }

    public TSize GetFavoritesThumbnailSize()
    {
        return FavoritesThumbnailSize;
    }

    public RT_ClientServerInterface.TDocumentsBarGrouping GetGroupingInDocumentsBar()
    {
        return GroupingInDocumentsBar;
    }

    public bool GetHelpTrace()
    {
        return HelpTrace;
    }

    public bool GetHideBinderViewTabs()
    {
        return HideBinderViewTabs;
    }

    public int GetHideDelay()
    {
        return HideDelay;
    }

    public bool GetHideFloatingPanels()
    {
        return HideFloatingPanels;
    }

    public bool GetHyperlinkInsightClickEnabled()
    {
        return HyperlinkInsightClickEnabled;
    }

    public bool GetHyperlinkInsightHoverEnabled()
    {
        return HyperlinkInsightHoverEnabled;
    }

    public bool GetIntegratedHelpSystem()
    {
        return IntegratedHelpSystem;
    }

    public bool GetMiddleClickClosesDocumentTab()
    {
        return MiddleClickClosesDocumentTab;
    }

    public bool GetMultilineDocumentsBar()
    {
        return MultilineDocumentsBar;
    }

    /// <summary>
    /// The index refers to the sorted order, not to the order in which kinds were added.
    /// </summary>
    public string GetNoRestoreKind(int argIndex)
    {
        return noRestoreKinds[argIndex];
    }

    public int GetNoRestoreKindCount()
    {
        return noRestoreKinds.Count;
    }

    public bool GetOpenTasksIfNothingOpen()
    {
        return OpenTasksIfNothingOpen;
    }

    public bool GetPathInTitleBar()
    {
        return PathInTitleBar;
    }

    public int GetPopupDelay()
    {
        return PopupDelay;
    }

    public int GetRecentLayoutCount()
    {
        return recentLayouts.Count;
    }

    /// <summary>
    /// Index 0 is the most recent layout.
    /// </summary>
    public string GetRecentLayouts(int argIndex)
    {
        return recentLayouts[argIndex];
    }

    public TConfirmationOption GetReloadDocumentsModifiedOutside()
    {
        return ReloadDocumentsModifiedOutside;
    }

    public bool GetRememberFormForDocKind()
    {
        return RememberFormForDocKind;
    }

    public bool GetRestoreOpenDocuments()
    {
        return RestoreOpenDocuments;
    }

    public bool GetStatusBarVisible()
    {
        return StatusBarVisible;
    }

    public bool GetSuppressStartupScreen()
    {
        return SuppressStartupScreen;
    }

    public int GetTransparencyForce()
    {
        return TransparencyForce;
    }

    public int GetTransparencyHighest()
    {
        return TransparencyHighest;
    }

    public int GetTransparencyLowest()
    {
        return TransparencyLowest;
    }

    public string GetUIThemeName()
    {
        return UIThemeName;
    }

    public bool GetUseAnimatedPanels()
    {
        return UseAnimatedPanels;
    }

    public bool GetUseExternalWebBrowser()
    {
        return UseExternalWebBrowser;
    }

    public bool GetUseLocalizedDialogs()
    {
        return UseLocalizedDialogs;
    }

    public bool GetUseLocalizedResources()
    {
        return UseLocalizedResources;
    }

    public TAllowedNetworkAreas GetUserAllowedNetworkAreas()
    {
        return UserAllowedNetworkAreas;
    }

    public bool GetUseSystemLocaleLanguage()
    {
        return UseSystemLocaleLanguage;
    }

    public bool GetVSStyleCtrlTab()
    {
        return VSStyleCtrlTab;
    }

    public bool GetWin7TaskbarJumpLists()
    {
        return Win7TaskbarJumpLists;
    }

    public bool GetWin7TaskbarProgress()
    {
        return Win7TaskbarProgress;
    }

    public bool GetWin7TaskbarThumbnails()
    {
        return Win7TaskbarThumbnails;
    }

    /// <summary>
    /// Switches preferences off when the product does not report support for a UI feature. It
    /// overwrites whatever the constructor loaded, so a later Export_ToIniFile saves these forced
    /// values in place of the stored ones.
    /// </summary>
    public void InitProductSpecifiedPrefs()
    {
        if (!DXP.GlobalVars.ProductInfo.SupportsUIFeature("RestoreDocuments", true))
        {
            RestoreOpenDocuments = false;
        }
        if (!DXP.GlobalVars.ProductInfo.SupportsUIFeature("ViewSettings", true))
        {
            // MiddleClickClosesDocumentTab is forced to true and ConnectivityInsightHoverDelay
            // goes back to 1000. Every other view setting in this block is switched off.
            PathInTitleBar = false;
            MiddleClickClosesDocumentTab = true;
            EnableDocumentInsight = false;
            EnableProjectInsight = false;
            EnableConnectivityInsight = false;
            EnableHyperlinkInsight = false;
            ConnectivityInsightHoverDelay = 1000;
            ConnectivityInsightHoverTree = false;
            ConnectivityInsightHoverPreview = false;
            ConnectivityInsightHoverTextHint = false;
            ConnectivityInsightClickTree = false;
            ConnectivityInsightClickPreview = false;
            ConnectivityInsightClickTextHint = false;
            HyperlinkInsightHoverEnabled = false;
            HyperlinkInsightClickEnabled = false;
        }
    }

    /// <summary>
    /// Consumes the one-shot flag: if it was set, restoring is turned off and the flag cleared.
    /// Both changes reach the store only at the next Export_ToIniFile.
    /// </summary>
    public void OpenDocumentsRestored()
    {
        if (clearRestoreOpenDocuments)
        {
            RestoreOpenDocuments = false;
            clearRestoreOpenDocuments = false;
        }
    }

    /// <summary>
    /// The export runs first so the store holds the current values before DumpPreferencesToFile
    /// exports the registry key and packs the files.
    /// </summary>
    public void SavePreferencesToFile(string argFileName)
    {
        Export_ToIniFile();
        DumpPreferencesToFile(argFileName, OptionsManagerUtils.GetPrefKeyRegRelPath(), OptionsManagerUtils.GetPrefKeyRegFullPath(), DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData());
    }

    public void SetAccessFeaturesInDevelopment(bool argValue)
    {
        AccessFeaturesInDevelopment = argValue;
    }

    public void SetActivateLastActiveOnClose(bool argValue)
    {
        ActivateLastActiveOnClose = argValue;
    }

    public void SetAlwaysShowNavBarInTasks(bool argValue)
    {
        AlwaysShowNavBarInTasks = argValue;
    }

    public void SetAnimationSpeed(int argValue)
    {
        AnimationSpeed = argValue;
    }

    public void SetAutoHideDocumentsBar(bool argValue)
    {
        AutoHideDocumentsBar = argValue;
    }

    public void SetAutosaveToolsLayout(bool argValue)
    {
        AutosaveToolsLayout = argValue;
    }

    public void SetAutoShowComponentSymbols(bool argValue)
    {
        AutoShowComponentSymbols = argValue;
    }

    public void SetAutoTransparentToolbars(bool argValue)
    {
        AutoTransparentToolbars = argValue;
    }

    public void SetBorrowDurationInHours(int argValue)
    {
        BorrowDurationInHours = argValue;
    }

    public void SetBuiltInNavigationBar(bool argValue)
    {
        BuiltInNavigationBar = argValue;
    }

    public void SetCommandStatusBarVisible(bool argValue)
    {
        CommandStatusBarVisible = argValue;
    }

    public void SetConnectivityInsightClickPreview(bool argValue)
    {
        ConnectivityInsightClickPreview = argValue;
    }

    public void SetConnectivityInsightClickTextHint(bool argValue)
    {
        ConnectivityInsightClickTextHint = argValue;
    }

    public void SetConnectivityInsightClickTree(bool argValue)
    {
        ConnectivityInsightClickTree = argValue;
    }

    public void SetConnectivityInsightHoverDelay(int argValue)
    {
        ConnectivityInsightHoverDelay = argValue;
    }

    public void SetConnectivityInsightHoverPreview(bool argValue)
    {
        ConnectivityInsightHoverPreview = argValue;
    }

    public void SetConnectivityInsightHoverTextHint(bool argValue)
    {
        ConnectivityInsightHoverTextHint = argValue;
    }

    public void SetConnectivityInsightHoverTree(bool argValue)
    {
        ConnectivityInsightHoverTree = argValue;
    }

    public void SetCurrentLookAndFeel(string argValue)
    {
        CurrentLookAndFeel = argValue;
    }

    public void SetDynamicAutoTransparency(bool argValue)
    {
        DynamicAutoTransparency = argValue;
    }

    public void SetEnableConnectivityInsight(bool argValue)
    {
        EnableConnectivityInsight = argValue;
    }

    public void SetEnableDocumentInsight(bool argValue)
    {
        EnableDocumentInsight = argValue;
    }

    public void SetEnableHyperlinkInsight(bool argValue)
    {
        EnableHyperlinkInsight = argValue;
    }

    public void SetEnableProjectInsight(bool argValue)
    {
        EnableProjectInsight = argValue;
    }

    public void SetEqualButtonsInDocumentsBar(bool argValue)
    {
        EqualButtonsInDocumentsBar = argValue;
    }

    public void SetFavoritesThumbnailSize(TSize argValue)
    {
        FavoritesThumbnailSize = argValue;
    }

    public void SetGroupingInDocumentsBar(RT_ClientServerInterface.TDocumentsBarGrouping argValue)
    {
        GroupingInDocumentsBar = argValue;
    }

    public void SetHideBinderViewTabs(bool argValue)
    {
        HideBinderViewTabs = argValue;
    }

    public void SetHideDelay(int argValue)
    {
        HideDelay = argValue;
    }

    /// <summary>
    /// This is the only setter that notifies listeners. Every registered listener is called, even
    /// when the value did not change. Assigning the property directly notifies no one.
    /// </summary>
    public void SetHideFloatingPanels(bool argValue)
    {
        HideFloatingPanels = argValue;
        if (listeners == null)
        {
            return;
        }
        foreach (ISystemPreferencesListener listener in listeners)
        {
            listener.HideFloatingPanelsChanged();
        }
    }

    public void SetHyperlinkInsightClickEnabled(bool argValue)
    {
        HyperlinkInsightClickEnabled = argValue;
    }

    public void SetHyperlinkInsightHoverEnabled(bool argValue)
    {
        HyperlinkInsightHoverEnabled = argValue;
    }

    public void SetIntegratedHelpSystem(bool argValue)
    {
        IntegratedHelpSystem = argValue;
    }

    public void SetMiddleClickClosesDocumentTab(bool argValue)
    {
        MiddleClickClosesDocumentTab = argValue;
    }

    public void SetMultilineDocumentsBar(bool argValue)
    {
        MultilineDocumentsBar = argValue;
    }

    public void SetOpenTasksIfNothingOpen(bool argValue)
    {
        OpenTasksIfNothingOpen = argValue;
    }

    public void SetPathInTitleBar(bool argValue)
    {
        PathInTitleBar = argValue;
    }

    public void SetPopupDelay(int argValue)
    {
        PopupDelay = argValue;
    }

    public void SetReloadDocumentsModifiedOutside(TConfirmationOption argValue)
    {
        ReloadDocumentsModifiedOutside = argValue;
    }

    public void SetRememberFormForDocKind(bool argValue)
    {
        RememberFormForDocKind = argValue;
    }

    public void SetRestoreOpenDocuments(bool argValue)
    {
        RestoreOpenDocuments = argValue;
    }

    public void SetStatusBarVisible(bool argValue)
    {
        StatusBarVisible = argValue;
    }

    public void SetSuppressStartupScreen(bool argValue)
    {
        SuppressStartupScreen = argValue;
    }

    public void SetTransparencyForce(int argValue)
    {
        TransparencyForce = argValue;
    }

    public void SetTransparencyHighest(int argValue)
    {
        TransparencyHighest = argValue;
    }

    public void SetTransparencyLowest(int argValue)
    {
        TransparencyLowest = argValue;
    }

    public void SetUIThemeName(string argValue)
    {
        UIThemeName = argValue;
    }

    public void SetUseAnimatedPanels(bool argValue)
    {
        UseAnimatedPanels = argValue;
    }

    public void SetUseExternalWebBrowser(bool argValue)
    {
        UseExternalWebBrowser = argValue;
    }

    public void SetUseLocalizedDialogs(bool argValue)
    {
        UseLocalizedDialogs = argValue;
    }

    public void SetUseLocalizedResources(bool argValue)
    {
        UseLocalizedResources = argValue;
    }

    public void SetUserAllowedNetworkAreas(TAllowedNetworkAreas argValue)
    {
        UserAllowedNetworkAreas = argValue;
    }

    public void SetUseSystemLocaleLanguage(bool argValue)
    {
        UseSystemLocaleLanguage = argValue;
    }

    public void SetVSStyleCtrlTab(bool argValue)
    {
        VSStyleCtrlTab = argValue;
    }

    public void SetWin7TaskbarJumpLists(bool argValue)
    {
        Win7TaskbarJumpLists = argValue;
    }

    public void SetWin7TaskbarProgress(bool argValue)
    {
        Win7TaskbarProgress = argValue;
    }

    public void SetWin7TaskbarThumbnails(bool argValue)
    {
        Win7TaskbarThumbnails = argValue;
    }

    /// <summary>
    /// Duplicates are not filtered, so a listener registered twice is called twice per change.
    /// </summary>
    public void RegisterListener(ISystemPreferencesListener argListener)
    {
        if (listeners == null)
        {
            listeners = new List<ISystemPreferencesListener>();
        }
        listeners.Add(argListener);
    }

    /// <summary>
    /// Removes one occurrence of the listener. Nothing happens if no listener was ever registered.
    /// </summary>
    public void UnregisterListener(ISystemPreferencesListener argListener)
    {
        listeners?.Remove(argListener);
    }

    /// <summary>
    /// Overlays stored values onto the current ones. Each read passes the current value as its
    /// fallback, so a missing key keeps the default set by the constructor.
    /// </summary>
    private void Import_FromIniFile()
    {
        // Adds naServerPortalAuthenticationService whenever naServerPortalDomain or
        // naServerPortalUpdateService appears in the set. Example: a set read as
        // {naServerPortalDomain} comes back as {naServerPortalDomain,
        // naServerPortalAuthenticationService}.
        TAllowedNetworkAreas CheckFixAreaDependencies(TAllowedNetworkAreas aReadAreas)
        {
            TAllowedNetworkAreas areas = aReadAreas;
            // A set equal to a freshly constructed TAllowedNetworkAreas skips the loop and is
            // returned unchanged.
            if (areas != new TAllowedNetworkAreas())
            {
                // Walks the enum from naServerPortalAuthenticationService through
                // naDesignPortalDomain as integers.
                for (TAllowedNetworkArea area = TAllowedNetworkArea.naServerPortalAuthenticationService; area <= TAllowedNetworkArea.naDesignPortalDomain; area++)
                {
                    if (areas.ContainsValue(area))
                    {
                        TAllowedNetworkArea requiredArea = TAllowedNetworkArea.naServerPortalAuthenticationService;
                        if (area == TAllowedNetworkArea.naServerPortalDomain || area == TAllowedNetworkArea.naServerPortalUpdateService)
                        {
                            areas.Set(requiredArea);
                        }
                    }
                }
            }
            return areas;
        }
        RT_ClientServerInterface.IOptionsManager instance = OptionsManager.Instance;
        // With no options manager, nothing is read and the constructor's defaults stand.
        if (instance == null)
        {
            return;
        }
        // Reads from the same "Client" store that the export writes to, with GetIniFileName
        // supplying the rest of the name.
        IOptionsReader optionsReader = instance.GetOptionsReader("Client", "#" + GetIniFileName());
        // If the reader does not implement IDisposable, the cast yields null and nothing is
        // disposed.
        using (optionsReader as IDisposable)
        {
            StatusBarVisible = optionsReader.ReadBoolean("Client Preferences", "Status Bar Visible", StatusBarVisible);
            CommandStatusBarVisible = optionsReader.ReadBoolean("Client Preferences", "Command Status Bar Visible", CommandStatusBarVisible);
            SuppressStartupScreen = optionsReader.ReadBoolean("Client Preferences", "Suppress Startup Screen", SuppressStartupScreen);
            AutoTransparentToolbars = optionsReader.ReadBoolean("Client Preferences", "Auto Transparent Toolbars", AutoTransparentToolbars);
            DynamicAutoTransparency = optionsReader.ReadBoolean("Client Preferences", "Dynamic Auto Transparency", DynamicAutoTransparency);
            AutosaveToolsLayout = optionsReader.ReadBoolean("Client Preferences", "Autosave Tools Layout", AutosaveToolsLayout);
            TransparencyHighest = optionsReader.ReadInteger("Client Preferences", "Highest Transparency", TransparencyHighest);
            TransparencyLowest = optionsReader.ReadInteger("Client Preferences", "Lowest Transparency", TransparencyLowest);
            TransparencyForce = optionsReader.ReadInteger("Client Preferences", "Transparency Force", TransparencyForce);
            UseAnimatedPanels = optionsReader.ReadBoolean("Client Preferences", "Animated Panels", UseAnimatedPanels);
            AnimationSpeed = optionsReader.ReadInteger("Client Preferences", "Animation Speed", AnimationSpeed);
            PopupDelay = optionsReader.ReadInteger("Client Preferences", "Popup delay", PopupDelay);
            HideDelay = optionsReader.ReadInteger("Client Preferences", "Hide delay", HideDelay);
            PathInTitleBar = optionsReader.ReadBoolean("Client Preferences", "Path In Title Bar", PathInTitleBar);
            RestoreOpenDocuments = optionsReader.ReadBoolean("Client Preferences", "Restore open documents", RestoreOpenDocuments);
            OpenTasksIfNothingOpen = optionsReader.ReadBoolean("Client Preferences", "Open tasks if no page open", OpenTasksIfNothingOpen);
            HideBinderViewTabs = optionsReader.ReadBoolean("Client Preferences", "Hide binder view tabs", HideBinderViewTabs);
            RememberFormForDocKind = optionsReader.ReadBoolean("Client Preferences", "Remember form for kin", RememberFormForDocKind);
            AutoShowComponentSymbols = optionsReader.ReadBoolean("Client Preferences", "Auto Show Component Symbols", AutoShowComponentSymbols);
            UseExternalWebBrowser = optionsReader.ReadBoolean("Client Preferences", "Use external web browser", UseExternalWebBrowser);
            BuiltInNavigationBar = optionsReader.ReadBoolean("Client Preferences", "Built-In Navigation Bar", BuiltInNavigationBar);
            AlwaysShowNavBarInTasks = optionsReader.ReadBoolean("Client Preferences", "Always Show NavBar In Tasks", AlwaysShowNavBarInTasks);
            // The size is assembled on a local because the property returns a copy of the struct.
            TSize thumbnailSize;
            thumbnailSize.cx = optionsReader.ReadInteger("Client Preferences", "Favorites Thumbnail X-Size", FavoritesThumbnailSize.cx);
            thumbnailSize.cy = optionsReader.ReadInteger("Client Preferences", "Favorites Thumbnail Y-Size", FavoritesThumbnailSize.cy);
            FavoritesThumbnailSize = thumbnailSize;
            // When the "Ex" key exists, its name decides the grouping. Otherwise the legacy
            // boolean decides: true gives dbgGroupsPage and false gives dbgNone. The legacy
            // fallback is true unless the current grouping is dbgNone, so with the default
            // dbgGroupsPage and no keys at all, dbgGroupsPage stays.
            if (optionsReader.ValueExists("Client Preferences", "Grouping In Documents Bar Ex"))
            {
                GroupingInDocumentsBar = StringToDocBarGrouping(optionsReader.ReadString("Client Preferences", "Grouping In Documents Bar Ex", DocumentsBarGrouping[(int)GroupingInDocumentsBar]));
            }
            else if (optionsReader.ReadBoolean("Client Preferences", "Grouping In Documents Bar", GroupingInDocumentsBar != TDocumentsBarGrouping.dbgNone))
            {
                GroupingInDocumentsBar = TDocumentsBarGrouping.dbgGroupsPage;
            }
            else
            {
                GroupingInDocumentsBar = TDocumentsBarGrouping.dbgNone;
            }
            EqualButtonsInDocumentsBar = optionsReader.ReadBoolean("Client Preferences", "Equal Buttons In Documents Bar", EqualButtonsInDocumentsBar);
            AutoHideDocumentsBar = optionsReader.ReadBoolean("Client Preferences", "Auto-Hide Documents Bar", AutoHideDocumentsBar);
            MultilineDocumentsBar = optionsReader.ReadBoolean("Client Preferences", "Multiline Documents Bar", MultilineDocumentsBar);
            MiddleClickClosesDocumentTab = optionsReader.ReadBoolean("Client Preferences", "Middle Click Closes Document Tab", MiddleClickClosesDocumentTab);
            IntegratedHelpSystem = optionsReader.ReadBoolean("Client Preferences", "Integrated Help System", IntegratedHelpSystem);
            UseSystemLocaleLanguage = optionsReader.ReadBoolean("Client Preferences", "Use System Locale Language", UseSystemLocaleLanguage);
            UseLocalizedDialogs = optionsReader.ReadBoolean("Client Preferences", "Use Localized Dialogs", UseLocalizedDialogs);
            UseLocalizedResources = optionsReader.ReadBoolean("Client Preferences", "Use Localized Resources", UseLocalizedResources);
            HelpTrace = optionsReader.ReadBoolean("Client Preferences", "HelpTrace", HelpTrace);
            VSStyleCtrlTab = optionsReader.ReadBoolean("Client Preferences", "VSStyleCtrlTab", VSStyleCtrlTab);
            ActivateLastActiveOnClose = optionsReader.ReadBoolean("Client Preferences", "ActivateLastActiveOnClose", ActivateLastActiveOnClose);
            CurrentLookAndFeel = optionsReader.ReadString("Client Preferences", "LookAndFeel", CurrentLookAndFeel);
            UIThemeName = optionsReader.ReadString("Client Preferences", "UIThemeName", UIThemeName);
            // The fallback string matters only when the key is absent. Stored text that is present
            // but unrecognised becomes cfnAlwaysRequest rather than the current value.
            ReloadDocumentsModifiedOutside = StringToConfirmationOption(optionsReader.ReadString("Client Preferences", "ReloadDocumentsModifiedOutside", ConfirmationOptionStrings[(int)ReloadDocumentsModifiedOutside]));
            Win7TaskbarProgress = optionsReader.ReadBoolean("Client Preferences", "Win7TaskbarProgress", Win7TaskbarProgress);
            Win7TaskbarJumpLists = optionsReader.ReadBoolean("Client Preferences", "Win7TaskbarJumpLists", Win7TaskbarJumpLists);
            Win7TaskbarThumbnails = optionsReader.ReadBoolean("Client Preferences", "Win7TaskbarThumbnails", Win7TaskbarThumbnails);
            // When the key is absent, the default set is converted to a string and back. The
            // dependency fill then runs, and the result is copied to UserAllowedNetworkAreas so
            // both sets start out equal.
            CurrentAllowedNetworkAreas = CheckFixAreaDependencies(NetworkUtils.StringToAllowedNetworkAreas(optionsReader.ReadString("Client Preferences", "AllowedNetworkActivity", NetworkUtils.AllowedNetworkAreasToString(AllowedNetworkAreasDefault))));
            UserAllowedNetworkAreas = CurrentAllowedNetworkAreas;
            // Both lists are cleared before reading so that a repeated import does not append to
            // earlier entries.
            ClearNoRestoreKinds();
            int i = 0;
            // Reads "No Restore Kind 0", 1, 2 and so on, and stops at the first missing or empty
            // value. Stored keys 0, 1 and 3 load only 0 and 1.
            string noRestoreKind = optionsReader.ReadString("Client Preferences", $"No Restore Kind {i}", string.Empty);
            while (!string.IsNullOrEmpty(noRestoreKind))
            {
                // Goes through AddNoRestoreKind so the list is sorted whatever order the store
                // holds.
                AddNoRestoreKind(noRestoreKind);
                i++;
                noRestoreKind = optionsReader.ReadString("Client Preferences", $"No Restore Kind {i}", string.Empty);
            }
            recentLayouts.Clear();
            i = 0;
            string recentLayout = optionsReader.ReadString("Client Preferences", $"Recent Layout {i}", string.Empty);
            while (!string.IsNullOrEmpty(recentLayout))
            {
                // Added directly instead of through AddRecentLayout, so the stored order,
                // duplicates and count are all kept as they are.
                recentLayouts.Add(recentLayout);
                i++;
                recentLayout = optionsReader.ReadString("Client Preferences", $"Recent Layout {i}", string.Empty);
            }
            // Assigned through the property, not SetHideFloatingPanels, so no listener is
            // notified.
            HideFloatingPanels = optionsReader.ReadBoolean("Client Preferences", "Hide floating panels", HideFloatingPanels);
            clearRestoreOpenDocuments = optionsReader.ReadBoolean("WebUpdate", "ClearRestoreOpenDocuments", clearRestoreOpenDocuments);
            // The Access section and its key must match the export exactly, or the flag keeps its
            // false default.
            AccessFeaturesInDevelopment = optionsReader.ReadBoolean("Access", "{45FBCCAE-DBD1-4EAB-8C8C-BD79DD3342F0}", AccessFeaturesInDevelopment);
            EnableDocumentInsight = optionsReader.ReadBoolean("Client Preferences", KeyEnableDocumentInsight, EnableDocumentInsight);
            EnableProjectInsight = optionsReader.ReadBoolean("Client Preferences", KeyEnableProjectInsight, EnableProjectInsight);
            EnableConnectivityInsight = optionsReader.ReadBoolean("Client Preferences", KeyEnableConnectivityInsight, EnableConnectivityInsight);
            EnableHyperlinkInsight = optionsReader.ReadBoolean("Client Preferences", KeyEnableHyperlinkInsight, EnableHyperlinkInsight);
            ConnectivityInsightHoverDelay = optionsReader.ReadInteger("Client Preferences", KeyConnectivityInsightHoverDelay, ConnectivityInsightHoverDelay);
            ConnectivityInsightHoverTree = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightHoverTree, ConnectivityInsightHoverTree);
            ConnectivityInsightHoverPreview = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightHoverPreview, ConnectivityInsightHoverPreview);
            ConnectivityInsightHoverTextHint = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightHoverTextHint, ConnectivityInsightHoverTextHint);
            ConnectivityInsightClickTree = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightClickTree, ConnectivityInsightClickTree);
            ConnectivityInsightClickPreview = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightClickPreview, ConnectivityInsightClickPreview);
            ConnectivityInsightClickTextHint = optionsReader.ReadBoolean("Client Preferences", KeyConnectivityInsightClickTextHint, ConnectivityInsightClickTextHint);
            HyperlinkInsightHoverEnabled = optionsReader.ReadBoolean("Client Preferences", KeyHyperlinkInsightHoverEnabled, HyperlinkInsightHoverEnabled);
            HyperlinkInsightClickEnabled = optionsReader.ReadBoolean("Client Preferences", KeyHyperlinkInsightClickEnabled, HyperlinkInsightClickEnabled);
            BorrowDurationInHours = optionsReader.ReadInteger("Client Preferences", "Borrow Duration in hours", BorrowDurationInHours);
        }
    }

    /// <summary>
    /// Exports the preference registry key to a temporary .reg file and records its full path in
    /// the preference-location file. It then packs those two files and a fixed set of data files
    /// from the application data folder into a new zip at aFilePath, and deletes the temporary
    /// files.
    /// </summary>
    private void DumpPreferencesToFile(string aFilePath, string aPrefKeyRegRelPath, string aPrefKeyRegFullPath, string aMelnotroAppDataPath)
    {
        // Only files that exist go into the list. An empty path fails File.Exists and is skipped.
        void AddFileIfExists(List<string> aFilesToPack, string aFileToPack)
        {
            if (System.IO.File.Exists(aFileToPack))
            {
                aFilesToPack.Add(aFileToPack);
            }
        }
        string prefKeyFilePath = string.Empty;
        // The portal username and password are saved so the finally block can put them back after
        // being blanked for the export.
        string savedUsername = PortalPreferencesUtils.Username();
        string savedPassword = PortalPreferencesUtils.Password();
        List<string> filesToPack;
        try
        {
            PortalPreferencesUtils.SetUsername(string.Empty);
            PortalPreferencesUtils.SetPassword(string.Empty);
            // The key is opened only to test that it exists, and is closed at once. If it is
            // missing, no .reg export or location entry is written and prefKeyFilePath stays
            // empty.
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPrefKeyRegRelPath, System.Security.AccessControl.RegistryRights.FullControl);
            if (registryKey != null)
            {
                registryKey.Close();
                prefKeyFilePath = OptionsManagerUtils.GetPrefKeyFilePath();
                if (System.IO.File.Exists(prefKeyFilePath))
                {
                    // Any earlier export is removed first so that reg.exe writes a fresh file.
                    System.IO.File.Delete(prefKeyFilePath);
                }
                RunRegExe("Export", aPrefKeyRegFullPath, prefKeyFilePath);
                IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter_ForIniFile(OptionsManagerUtils.GetPrefLocFilePath());
                using (optionsWriter as IDisposable)
                {
                    // Records the full key path in the preference-location file, which is then
                    // packed alongside the export.
                    optionsWriter.WriteString("Preference Key", "KeyFullPath", aPrefKeyRegFullPath);
                }
            }
        }
        finally
        {
            // Runs even if the export throws, so the saved credentials always come back.
            PortalPreferencesUtils.SetUsername(savedUsername);
            PortalPreferencesUtils.SetPassword(savedPassword);
        }
        // ZipFile.Open in Create mode refuses to open a file that already exists, so any earlier
        // archive at that path is deleted first.
        if (System.IO.File.Exists(aFilePath))
        {
            System.IO.File.Delete(aFilePath);
        }
        filesToPack = new List<string>();
        // When no registry key existed, this empty path is skipped and only the files that are
        // present are packed.
        AddFileIfExists(filesToPack, prefKeyFilePath);
        AddFileIfExists(filesToPack, OptionsManagerUtils.GetPrefLocFilePath());
        AddFileIfExists(filesToPack, Path.Combine(aMelnotroAppDataPath, "AdvPCB.dft"));
        AddFileIfExists(filesToPack, Path.Combine(aMelnotroAppDataPath, "AdvSCH.dft"));
        AddFileIfExists(filesToPack, Path.Combine(aMelnotroAppDataPath, "AdvSCH.MMsdft"));
        AddFileIfExists(filesToPack, Path.Combine(aMelnotroAppDataPath, "DXP.RAF"));
        AddFileIfExists(filesToPack, Path.Combine(aMelnotroAppDataPath, "DXP.RCS"));
        using (ZipArchive zipArchive = ZipFile.Open(aFilePath, ZipArchiveMode.Create))
        {
            foreach (string item in filesToPack)
            {
                // Each entry is named by file name alone, with no folder.
                zipArchive.CreateEntryFromFile(item, Path.GetFileName(item));
            }
        }
        // Checked for empty because File.Delete rejects an empty path.
        if (!string.IsNullOrEmpty(prefKeyFilePath))
        {
            System.IO.File.Delete(prefKeyFilePath);
        }
        // File.Delete does not throw when the location file is absent.
        System.IO.File.Delete(OptionsManagerUtils.GetPrefLocFilePath());
    }

    private string GetIniFileName()
    {
        // The client API's registry key name serves as the store name handed to the options
        // reader.
        return DXP.GlobalVars.ClientAPI.SpecialKey_SoftwareMelnotroAppDXP();
    }

    /// <summary>
    /// Reports a first run when the application data folder is missing or has no top-level files.
    /// In test mode or no-GUI mode it returns false without caching, unless a true result is
    /// already cached.
    /// </summary>
    private static bool IsFirstTimeRun()
    {
        bool result = firstTimeRun;
        if (!result)
        {
            if (DXP.GlobalVars.ClientAPIAgile.InTestMode())
            {
                return result;
            }
            if (DXP.ProductFeatures.IsNoGUIMode)
            {
                return result;
            }
            string[] files = Array.Empty<string>();
            // Each argument is quoted on its own, so paths that contain spaces reach reg.exe as
            // single arguments.
            if (Directory.Exists(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData()))
            {
                // Only the top level is listed, so files inside subfolders do not count.
                files = Directory.GetFiles(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "*.*", SearchOption.TopDirectoryOnly);
            }
            // A missing folder and an empty one both count as a first run. Any top-level file,
            // whatever its name, means it is not.
            result = files.Length == 0;
            // A cached true keeps later calls answering true even after the migration adds files,
            // so a second instance built in the same process also runs the migration. A false
            // result is recomputed on each call.
            firstTimeRun = result;
        }
        return result;
    }

    /// <summary>
    /// An index of -1 means SettingsUtils found no earlier build, and nothing is migrated.
    /// </summary>
    private void ImportBaseSettingsFromRecentVersionAtStartup()
    {
        int prevVersionIndex = SettingsUtils.GetPrevSettings_IndexOfMostRecentBuild();
        if (prevVersionIndex != -1)
        {
            // Security files are copied first, then DXP.RAF, then the three registry subkeys.
            CopySecuritySettingsFromPreviousVersion(prevVersionIndex);
            CopyRAFFileFromPreviousVersion(prevVersionIndex);
            ImportBaseRegistrySettings(prevVersionIndex);
        }
    }

    /// <summary>
    /// Copies security data files from the earlier build without overwriting. A file whose name
    /// already exists in the destination is skipped.
    /// </summary>
    private void CopySecuritySettingsFromPreviousVersion(int aPrevVersionIndex)
    {
        string currentProductName = SettingsUtils.GetCurrentProductName();
        string prevName = SettingsUtils.GetPrevSettings_Name(aPrevVersionIndex);
        // .ALF files are excluded only when the earlier and current product names differ, ignoring
        // case. With equal names, every file is eligible. With different names, a file ending
        // ".alf" is skipped.
        bool IsExcludedFileType(string aFileExtension)
        {
            if (!string.Equals(currentProductName, prevName, StringComparison.OrdinalIgnoreCase))
            {
                return string.Equals(aFileExtension, ".ALF", StringComparison.OrdinalIgnoreCase);
            }
            return false;
        }
        string prevSecurityDataPath = SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroSecurityData(aPrevVersionIndex);
        string securityDataPath = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSecurityAllUserApplicationData();
        string[] files = Array.Empty<string>();
        // A missing folder in the earlier build leaves the file list empty, so nothing is copied.
        if (Directory.Exists(prevSecurityDataPath))
        {
            files = Directory.GetFiles(prevSecurityDataPath, "*.*", SearchOption.TopDirectoryOnly);
        }
        foreach (string file in files)
        {
            string destinationPath = Path.Combine(securityDataPath, Path.GetFileName(file));
            // Files that already exist at the destination are left alone, so only names the
            // current build lacks are copied.
            if (!IsExcludedFileType(Path.GetExtension(file)) && !System.IO.File.Exists(destinationPath))
            {
                System.IO.File.Copy(file, destinationPath, overwrite: false);
            }
        }
    }

    /// <summary>
    /// Unlike the security files, DXP.RAF replaces any copy already in the current application data
    /// folder. It is copied only when the earlier build has one.
    /// </summary>
    private void CopyRAFFileFromPreviousVersion(int aPrevVersionIndex)
    {
        string prevAppDataPath = SettingsUtils.GetPrevSettings_SpecialFolder_MelnotroApplicationData(aPrevVersionIndex);
        string appDataPath = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData();
        string prevRafFilePath = Path.Combine(prevAppDataPath, "DXP.RAF");
        if (System.IO.File.Exists(prevRafFilePath))
        {
            System.IO.File.Copy(prevRafFilePath, Path.Combine(appDataPath, "DXP.RAF"), overwrite: true);
        }
    }

    /// <summary>
    /// Copies the Forms, NetworkLicenseUsage and "Recent Documents" subkeys of the earlier build's
    /// registry key into the current build's key. Each one takes a .reg file round trip through
    /// reg.exe.
    /// </summary>
    private void ImportBaseRegistrySettings(int aPrevVersionIndex)
    {
        // Exports the old subkey to a file, rewrites its key headers to the current key and
        // imports the result. A subkey missing from the earlier build is skipped.
        void DoCopyRegistry(string aPrevRelDXPRegistryKey, string aSubKey, string aFilePath)
        {
            // The key is opened only to check that it exists, and is closed straight away.
            Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(aPrevRelDXPRegistryKey + "\\" + aSubKey, System.Security.AccessControl.RegistryRights.FullControl);
            if (registryKey != null)
            {
                registryKey.Close();
                // Any earlier temporary file is deleted so that reg.exe writes a fresh export.
                if (System.IO.File.Exists(aFilePath))
                {
                    System.IO.File.Delete(aFilePath);
                }
                string prevKeyFullPath = "HKEY_CURRENT_USER\\" + aPrevRelDXPRegistryKey + "\\" + aSubKey;
                RunRegExe("Export", prevKeyFullPath, aFilePath);
                // Path.Combine joins the parts with backslashes on Windows. For a current key K
                // and the Forms subkey, the new header path is HKEY_CURRENT_USER\K\Forms.
                PrepareRegFileForImport(prevKeyFullPath, Path.Combine("HKEY_CURRENT_USER", DXP.GlobalVars.ClientAPI.SpecialKey_SoftwareMelnotroAppDXP(), aSubKey), aFilePath);
                RunRegExe("Import", aFilePath);
                // The temporary file is removed once it has been imported.
                System.IO.File.Delete(aFilePath);
            }
        }
        string prevRegistryKey = SettingsUtils.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(aPrevVersionIndex);
        DoCopyRegistry(prevRegistryKey, "Forms", GetPrefKeyFilePath_Forms());
        DoCopyRegistry(prevRegistryKey, "NetworkLicenseUsage", GetPrefKeyFilePath_NetworkLicenseUsage());
        DoCopyRegistry(prevRegistryKey, "Recent Documents", GetPrefKeyFilePath_RecentDocuments());
    }

    /// <summary>
    /// Each subkey has its own temporary file in the application data folder, so the three copies
    /// do not overwrite one another.
    /// </summary>
    private string GetPrefKeyFilePath_Forms()
    {
        return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "OptionsBackup_Forms.Reg");
    }

    private string GetPrefKeyFilePath_NetworkLicenseUsage()
    {
        return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "OptionsBackup_NetworkLicenseUsage.Reg");
    }

    private string GetPrefKeyFilePath_RecentDocuments()
    {
        return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "OptionsBackup_RecentDocuments.Reg");
    }

    /// <summary>
    /// Rewrites every line of a .reg file that starts with "[" plus the old key path, replacing
    /// that prefix with "[" plus the new path and keeping the rest of the line. Old P and new N
    /// turn "[P\Sub]" into "[N\Sub]". Value lines are copied unchanged.
    /// </summary>
    public void PrepareRegFileForImport(string aOldPrefKeyRegFullPath, string aNewPrefKeyRegFullPath, string aFilePath)
    {
        // Ordinal comparison: an identical path needs no rewrite, and the file is left untouched.
        if (string.Equals(aOldPrefKeyRegFullPath, aNewPrefKeyRegFullPath))
        {
            return;
        }
        // Length of the bracketed old path, used to cut the prefix that is compared on each line.
        int length = ("[" + aOldPrefKeyRegFullPath).Length;
        Encoding currentEncoding;
        List<string> lines = new List<string>();
        using (StreamReader streamReader = new StreamReader(aFilePath, detectEncodingFromByteOrderMarks: true))
        {
            while (!streamReader.EndOfStream)
            {
                string line = streamReader.ReadLine();
                // Math.Min keeps Substring within short lines. A line shorter than the bracketed
                // path cannot equal it and passes through unchanged.
                int prefixLength = Math.Min(line.Length, length);
                // The prefix match ignores case.
                if (string.Equals("[" + aOldPrefKeyRegFullPath, line.Substring(0, prefixLength), StringComparison.OrdinalIgnoreCase))
                {
                    line = "[" + aNewPrefKeyRegFullPath + line.Substring(prefixLength);
                }
                lines.Add(line);
            }
            // The encoding is captured from the reader, which detects it from the byte-order mark.
            // The file is written back in that encoding once the reader has closed, so the
            // rewritten file keeps the format reg.exe produced for the import that follows.
            currentEncoding = streamReader.CurrentEncoding;
        }
        using StreamWriter streamWriter = new StreamWriter(aFilePath, append: false, currentEncoding);
        foreach (string item in lines)
        {
            streamWriter.WriteLine(item);
        }
    }
}

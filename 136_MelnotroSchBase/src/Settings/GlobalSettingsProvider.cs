/*
 * Owns the IGlobalSettings instance the rest of the code reads and decides how it is filled. An
 * ark process gets ArkGlobalSettings once and keeps it. Otherwise an empty AdGlobalSettings serves
 * until Init succeeds. From then on, Init and Refresh build a fresh AdGlobalSettings from
 * IPreferences, the workspace preferences and the device sheet manager, and replace GlobalSettings
 * with it. A failed load leaves the previous instance in place, and readers holding an older
 * reference keep seeing the older snapshot.
 */
namespace Melnotro.Sch.Base.Settings;

using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.Base.Utils;
using NLog;
using Rt_Schematic;
using RT_IntegratedLibrary;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using SCHInterfaces;

public class GlobalSettingsProvider : IGlobalSettingsProvider
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Computed once here and passed into each snapshot built by LoadAdGlobalSettings.
    /// </summary>
    private readonly string revisionsTemporaryFolderPath;
    private readonly bool arkProcess;
    /// <summary>
    /// Set only after the first load that returns settings, so Init keeps retrying until
    /// preferences can be resolved.
    /// </summary>
    private bool initialized;

    public IGlobalSettings GlobalSettings { get; private set; }

    public GlobalSettingsProvider(bool arkProcess)
    {
        this.arkProcess = arkProcess;

        revisionsTemporaryFolderPath = Path.Combine(Path.GetTempPath(), "Revisions");

        GlobalSettings = arkProcess
            ? new ArkGlobalSettings()
            : new AdGlobalSettings();
    }

    /// <summary>
    /// Does nothing once a load has succeeded; before that it behaves exactly like Refresh.
    /// </summary>
    public void Init()
    {
        if (initialized)
        {
            return;
        }

        Refresh();
    }

    /// <summary>
    /// Reloads on every call for a non-ark process. The log line tells the first successful load
    /// apart from later ones.
    /// </summary>
    public void Refresh()
    {
        if (arkProcess)
        {
            return;
        }

        AdGlobalSettings settings = LoadAdGlobalSettings();
        if (settings == null)
        {
            return;
        }

        GlobalSettings = settings;
        if (initialized)
        {
            Logger.Info("Global settings refreshed");
        }
        else
        {
            initialized = true;
            Logger.Info("Global settings initialized");
        }
    }

    private AdGlobalSettings LoadAdGlobalSettings()
    {
        IPreferences preferences = IoCProvider.Resolve<IPreferences>();
        // Without preferences nothing can be read; the null return tells Refresh to keep the
        // current settings.
        if (preferences == null)
        {
            return null;
        }

        // Only the metric and imperial slots are filled below; any other TUnitSystem slot stays
        // null.
        var grids = new IReadOnlyList<Grid>[typeof(TUnitSystem).GetEnumNames().Length];
        foreach (var unitSystem in new[] {TUnitSystem.eMetric, TUnitSystem.eImperial})
        {
            var gridsList = new List<Grid>();
            for (int i = 0, n = preferences.GridPresetsCount(unitSystem); i < n; i++)
            {
                using ComWrapperExt<IGridSetting> gridSetting = new ComWrapperExt<IGridSetting>(preferences.GridPresetAt(unitSystem, i), preferences, false);
                // Each preset's wrapper is disposed at the end of the iteration, so only the
                // copied On and Size values outlive the loop.
                gridsList.Add(new Grid { On = gridSetting.Value.GetState_SnapGridOn(), Size = gridSetting.Value.GetState_SnapGridSize() });
            }

            grids[(int)unitSystem] = gridsList;
        }

        // Maps the preference to a numeric MultiPartNaming. The dot-notation method gives 0. Any
        // other method gives 1 when the separator is exactly "." and 2 otherwise, so a "-"
        // separator yields 2.
        MultiPartNaming multiPartNaming = (MultiPartNaming)(preferences.Get_MultiPartNamingMethod() == TMultiPartNamingMethod.eMultiPartNaming_DotNotation
            ? 0
            // ReSharper disable once StringCompareToIsCultureSpecific, PlatformSpecifics.StringCompareSpecific
            : preferences.Get_MultiPartSeparator().Equals(".")
                ? 1
                : 2);

        var sheetStyles = new SheetStyle[typeof(TSheetStyle).GetEnumNames().Length];
        // Each TSheetStyle value fills the slot at its integer value with the five size, zone and
        // margin preferences.
        foreach (TSheetStyle sheetStyle in (TSheetStyle[])Enum.GetValues(typeof(TSheetStyle)))
        {
            sheetStyles[(int)sheetStyle].XSize = preferences.Get_SheetStyle_XSize(sheetStyle);
            sheetStyles[(int)sheetStyle].YSize = preferences.Get_SheetStyle_YSize(sheetStyle);
            sheetStyles[(int)sheetStyle].XZones = preferences.Get_SheetStyle_XZones(sheetStyle);
            sheetStyles[(int)sheetStyle].YZones = preferences.Get_SheetStyle_YZones(sheetStyle);
            sheetStyles[(int)sheetStyle].MarginWidth = preferences.Get_SheetStyle_MarginWidth(sheetStyle);
        }

        // The workspace is optional. When it is missing the wrapper holds null, and each workspace
        // value falls back to an empty path, eUseTemplateFilePath or a new THighlightMethodSet.
        IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
        string defaultLibraryPath;
        string defaultRecoveryPath;
        string releaseTemporaryFolderPath;
        TTemplateSource templateSource;
        THighlightMethodSet highlightMethods;
        using (ComWrapperExt<IWorkspacePreferences> workspacePreferences =
            new ComWrapperExt<IWorkspacePreferences>(workspace?.DM_Preferences(), workspace, false))
        {
            var workspacePrefs = workspacePreferences.Value;
            defaultLibraryPath = workspacePrefs?.GetDefaultLibraryPath() ?? string.Empty;
            defaultRecoveryPath = workspacePrefs?.GetDefaultRecoveryPath() ?? string.Empty;
            releaseTemporaryFolderPath = workspacePrefs?.GetReleasesTemporaryFolder() ?? string.Empty;
            templateSource = workspacePrefs?.GetTemplateSource() ?? TTemplateSource.eUseTemplateFilePath;
            highlightMethods = workspacePrefs?.GetHighlightMethodSet() ?? new THighlightMethodSet();
        }

        return new AdGlobalSettings(revisionsTemporaryFolderPath, grids, sheetStyles,
            ClientUtils.Instance.SpecialFolder_MelnotroSystem(), ClientUtils.Instance.SpecialFolder_DesignTemplates(),
            ClientUtils.Instance.SpecialFolder_MelnotroAllUserApplicationDataPath(), defaultLibraryPath, defaultRecoveryPath, releaseTemporaryFolderPath, multiPartNaming,
            preferences.Get_AllowDeviceSheetEditing(), preferences.Get_CrossRefSheetStyle(), preferences.Get_CrossRefLocationStyle(), preferences.Get_DefaultPrimOverridesLibraryComment(),
            preferences.Get_DefaultPrimOverridesLibraryDesignator(), preferences.Get_DefaultPrimsPermanent(), preferences.Get_GraphicsCursorStyle(),
            preferences.Get_DisableFileFormatReportBackward(), preferences.Get_DisableFileFormatReportForward(), GetDeviceSheetsFolders(), templateSource, highlightMethods);
    }

    /// <summary>
    /// Returns an empty list when no device sheet manager is registered. Otherwise it returns one
    /// entry per folder index, with that folder's path and subfolder flag.
    /// </summary>
    private IReadOnlyList<SheetFolderInfo> GetDeviceSheetsFolders()
    {
        var result = new List<SheetFolderInfo>();
        IDeviceSheetManager dsm = IoCProvider.ResolveOptional<IDeviceSheetManager>();
        if (dsm == null)
        {
            return result;
        }

        int count = dsm.GetFoldersCount();
        for (int i = 0; i < count; i++)
        {
            result.Add(new SheetFolderInfo(dsm.GetFolders_FolderPath(i), dsm.GetFolders_SearchSubFolders(i)));
        }

        return result;
    }

}

/// <summary>
/// Immutable folder entry. A null path is stored as an empty string, so readers need not check for
/// null.
/// </summary>
public class SheetFolderInfo
{
    public string Path { get; }
    public bool SearchSubFolders { get; }

    public SheetFolderInfo(string path, bool searchSubFolders)
    {
        Path = path ?? string.Empty;
        SearchSubFolders = searchSubFolders;
    }
}

/*
 * Holds one fixed snapshot of schematic global settings and serves it through IGlobalSettings
 * getters that return the stored values unchanged. GlobalSettingsProvider builds a filled instance
 * from user and workspace preferences. On each refresh it swaps in a whole new instance, so there
 * are no setters and nothing here changes after construction. The parameterless constructor gives
 * the placeholder used before the first load: its grid slots are null, its paths are null, its
 * flags are false and its device sheet folder list is empty. Only the constraints manager check
 * reads live state on each call.
 */
namespace Melnotro.Sch.Base.Settings;

using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using SCHInterfaces;
using RT_Workspace;

public class AdGlobalSettings : IGlobalSettings
{
    private readonly string revisionsTemporaryFolderPath;

    /// <summary>
    /// Sized by the number of TUnitSystem names so that GetGrids can index it with (int)unitSystem.
    /// This lines up only while the enum values run from zero without gaps. The full constructor
    /// replaces the array, so this size matters only for the parameterless instance.
    /// </summary>
    private readonly IReadOnlyList<Grid>[] grids = new IReadOnlyList<Grid>[typeof(TUnitSystem).GetEnumNames().Length];
    /// <summary>
    /// Same scheme as the grids: one slot per TSheetStyle value, read by GetSheetStyle through
    /// (int)sheetStyle.
    /// </summary>
    private readonly SheetStyle[] sheetStyles = new SheetStyle[typeof(TSheetStyle).GetEnumNames().Length];

    private readonly string melnotroSystemFolderPath;
    private readonly string melnotroTemplatesFolderPath;
    private readonly string melnotroAllUserApplicationDataPath;
    private readonly string defaultLibraryPath;
    private readonly string defaultRecoveryPath;
    private readonly string releaseTemporaryFolderPath;

    private readonly MultiPartNaming multiPartNaming;
    private readonly bool allowDeviceSheetEditing;
    private readonly TCrossRefSheetStyle crossRefSheetStyle;
    private readonly TCrossRefLocationStyle crossRefLocationStyle;
    private readonly bool defaultPrimOverridesLibraryComment;
    private readonly bool defaultPrimOverridesLibraryDesignator;
    private readonly bool defaultPrimsPermanent;
    private readonly TCursorShape graphicsCursorStyle;
    private readonly bool disableFileFormatReportBackward;
    private readonly bool disableFileFormatReportForward;
    private readonly TTemplateSource templateSource;
    private readonly THighlightMethodSet highlightMethods;

    /// <summary>
    /// Starts as an empty list for the parameterless instance. The full constructor overwrites it
    /// with whatever list it is given, null included.
    /// </summary>
    public IReadOnlyList<SheetFolderInfo> DeviceSheetsFolders { get; } = new List<SheetFolderInfo>();

    public AdGlobalSettings()
    {
    }

    /// <summary>
    /// Stores every argument as given. The grid and sheet style arrays and the folder list are kept
    /// by reference, so a caller that changes them afterwards changes what the getters return.
    /// </summary>
    public AdGlobalSettings(string revisionsTemporaryFolderPath, IReadOnlyList<Grid>[] grids, SheetStyle[] sheetStyles,
        string melnotroSystemFolderPath, string melnotroTemplatesFolderPath, string melnotroAllUserApplicationDataPath, string defaultLibraryPath, string defaultRecoveryPath, string releaseTemporaryFolderPath,
        MultiPartNaming multiPartNaming, bool allowDeviceSheetEditing, TCrossRefSheetStyle crossRefSheetStyle, TCrossRefLocationStyle crossRefLocationStyle,
         bool defaultPrimOverridesLibraryComment, bool defaultPrimOverridesLibraryDesignator, bool defaultPrimsPermanent, TCursorShape graphicsCursorStyle,
        bool disableFileFormatReportBackward, bool disableFileFormatReportForward, IReadOnlyList<SheetFolderInfo> deviceSheetsFolders, TTemplateSource templateSource,
        THighlightMethodSet highlightMethods)
    {
        this.revisionsTemporaryFolderPath = revisionsTemporaryFolderPath;
        this.grids = grids;
        this.sheetStyles = sheetStyles;
        this.melnotroSystemFolderPath = melnotroSystemFolderPath;
        this.melnotroTemplatesFolderPath = melnotroTemplatesFolderPath;
        this.melnotroAllUserApplicationDataPath = melnotroAllUserApplicationDataPath;
        this.defaultLibraryPath = defaultLibraryPath;
        this.defaultRecoveryPath = defaultRecoveryPath;
        this.releaseTemporaryFolderPath = releaseTemporaryFolderPath;

        this.multiPartNaming = multiPartNaming;
        this.allowDeviceSheetEditing = allowDeviceSheetEditing;
        this.crossRefSheetStyle = crossRefSheetStyle;
        this.crossRefLocationStyle = crossRefLocationStyle;
        this.defaultPrimOverridesLibraryComment = defaultPrimOverridesLibraryComment;
        this.defaultPrimOverridesLibraryDesignator = defaultPrimOverridesLibraryDesignator;
        this.defaultPrimsPermanent = defaultPrimsPermanent;
        this.graphicsCursorStyle = graphicsCursorStyle;
        this.disableFileFormatReportBackward = disableFileFormatReportBackward;
        this.disableFileFormatReportForward = disableFileFormatReportForward;
        DeviceSheetsFolders = deviceSheetsFolders;
        this.templateSource = templateSource;
        this.highlightMethods = highlightMethods;
    }

    /// <summary>
    /// Fixed to false, whereas ArkGlobalSettings reports true.
    /// </summary>
    public bool IsNoGUIMode()
    {
        return false;
    }

    public bool IsSheetsCacheEnabled()
    {
        return true;
    }

    /// <summary>
    /// Returns the list stored for that unit system. A value past the end of the array throws
    /// IndexOutOfRangeException, and on the parameterless instance every slot is null.
    /// </summary>
    public IReadOnlyList<Grid> GetGrids(TUnitSystem unitSystem)
    {
        return grids[(int)unitSystem];
    }

    public SheetStyle GetSheetStyle(TSheetStyle sheetStyle)
    {
        return sheetStyles[(int)sheetStyle];
    }

    public string GetMelnotroSystemFolderPath()
    {
        return melnotroSystemFolderPath;
    }

    public string GetMelnotroSystemTemplatesPath()
    {
        return melnotroTemplatesFolderPath;
    }

    public string GetMelnotroAllUserApplicationDataPath()
    {
        return melnotroAllUserApplicationDataPath;
    }

    public string GetDefaultLibraryPath()
    {
        return defaultLibraryPath;
    }

    public string GetDefaultRecoveryPath()
    {
        return defaultRecoveryPath;
    }

    public string GetReleaseTemporaryFolderPath()
    {
        return releaseTemporaryFolderPath;
    }

    public string GetRevisionsTemporaryFolderPath()
    {
        return revisionsTemporaryFolderPath;
    }

    public bool GetDefaultPrimOverridesLibraryComment()
    {
        return defaultPrimOverridesLibraryComment;
    }

    public bool GetDefaultPrimOverridesLibraryDesignator()
    {
        return defaultPrimOverridesLibraryDesignator;
    }

    public MultiPartNaming GetMultiPartNaming()
    {
        return multiPartNaming;
    }

    public TCrossRefSheetStyle GetCrossRefSheetStyle()
    {
        return crossRefSheetStyle;
    }

    public TCrossRefLocationStyle GetCrossRefLocationStyle()
    {
        return crossRefLocationStyle;
    }

    public bool GetAllowDeviceSheetEditing()
    {
        return allowDeviceSheetEditing;
    }

    public bool GetDefaultPrimsPermanent()
    {
        return defaultPrimsPermanent;
    }

    public TCursorShape GetGraphicsCursorStyle()
    {
        return graphicsCursorStyle;
    }

    public bool GetDisableFileFormatReportBackward()
    {
        return disableFileFormatReportBackward;
    }

    public bool GetDisableFileFormatReportForward()
    {
        return disableFileFormatReportForward;
    }

    public bool IsNewConstraintsManagerModeEnabled()
    {
        // Unlike the other getters this is not part of the snapshot. It resolves ISystemFeatures
        // on every call and gives false when no such service is registered.
        return IoCProvider.ResolveOptional<RT_ProductFeatureInterfaces.ISystemFeatures>()?.IsConstraintManagerAvailable() ?? false;
    }

    public TTemplateSource GetTemplateSource()
    {
        return templateSource;
    }

    public THighlightMethodSet GetHighlightMethods()
    {
        return highlightMethods;
    }
}

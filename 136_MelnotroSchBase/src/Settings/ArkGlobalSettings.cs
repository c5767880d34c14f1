/*
 * Supplies fixed settings for the ark process; GlobalSettingsProvider selects this class when
 * constructed with arkProcess set and never reloads it from preferences. Folder getters return a
 * placeholder string, flags are hard-coded, and grids and sheet styles come from built-in tables
 * indexed by enum value. Three members are virtual, so a subclass can change the GUI mode, sheet
 * cache or multi-part naming answers.
 */
namespace Melnotro.Sch.Base.Settings;

using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using SCHInterfaces;
using RT_Workspace;

public class ArkGlobalSettings : IGlobalSettings
{
    /// <summary>
    /// Returned by each of the six folder path getters in place of a real directory.
    /// </summary>
    private const string FakeDirectoryPath = "___fake_directory_path";
    private readonly THighlightMethodSet highlightMethods;

    public virtual bool IsNoGUIMode()
    {
        return true;
    }

    public virtual bool IsSheetsCacheEnabled()
    {
        return true;
    }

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
        return FakeDirectoryPath;
    }

    public string GetMelnotroSystemTemplatesPath()
    {
        return FakeDirectoryPath;
    }

    public string GetMelnotroAllUserApplicationDataPath()
    {
        return FakeDirectoryPath;
    }

    public string GetDefaultLibraryPath()
    {
        return FakeDirectoryPath;
    }

    public string GetDefaultRecoveryPath()
    {
        return FakeDirectoryPath;
    }

    public string GetReleaseTemporaryFolderPath()
    {
        return FakeDirectoryPath;
    }

    public virtual MultiPartNaming GetMultiPartNaming()
    {
        return MultiPartNaming.eAlpha;
    }

    public TCrossRefSheetStyle GetCrossRefSheetStyle()
    {
        return TCrossRefSheetStyle.eDesignatorOnly;
    }

    public TCrossRefLocationStyle GetCrossRefLocationStyle()
    {
        return TCrossRefLocationStyle.eLocationBeforeDesignator;
    }

    public bool GetAllowDeviceSheetEditing()
    {
        return false;
    }

    public bool GetDefaultPrimsPermanent()
    {
        return false;
    }

    public TCursorShape GetGraphicsCursorStyle()
    {
        return TCursorShape.eCursorInternational;
    }

    public bool GetDisableFileFormatReportBackward()
    {
        return true;
    }

    public bool GetDisableFileFormatReportForward()
    {
        return true;
    }

    /// <summary>
    /// Built on every call from the system temp folder. GlobalSettingsProvider computes the same
    /// path once for its own snapshots.
    /// </summary>
    public string GetRevisionsTemporaryFolderPath()
    {
        return Path.Combine(Path.GetTempPath(), "Revisions");
    }

    public bool GetDefaultPrimOverridesLibraryComment()
    {
        return false;
    }

    public bool GetDefaultPrimOverridesLibraryDesignator()
    {
        return false;
    }

    public IReadOnlyList<SheetFolderInfo> DeviceSheetsFolders { get; } = new List<SheetFolderInfo>();

    /// <summary>
    /// GetGrids indexes this by (int)TUnitSystem, so the first list serves enum value 0, the second
    /// serves value 1, and any other value throws. The second list's sizes are rounded with
    /// RoundStd before the int cast, so they are not simply truncated.
    /// </summary>
    private readonly IReadOnlyList<Grid>[] grids = new IReadOnlyList<Grid>[]
    {
        new List<Grid>()
        {
            new Grid() { On = true, Size = 100000 },  // 0.1mm
            new Grid() { On = true, Size = 500000 },  // 0.5mm
            new Grid() { On = true, Size = 1000000 }  // 1mm
        },
        new List<Grid>()
        {
            new Grid() { On = true, Size = (int)393700.7874015748.RoundStd() },
            new Grid() { On = true, Size = (int)984251.968503937.RoundStd() },
            new Grid() { On = true, Size = (int)1.968503937007874e+06.RoundStd() }

        }
    };

    /// <summary>
    /// A private copy of the shared default table, indexed by (int)TSheetStyle, so its entry order
    /// must match the enum.
    /// </summary>
    private readonly SheetStyle[] sheetStyles = DefaultSheetStyles.GetDefaults();

    public bool IsNewConstraintsManagerModeEnabled()
    {
        return false;
    }

    public TTemplateSource GetTemplateSource()
    {
        return TTemplateSource.eUseTemplateFilePath;
    }

    public THighlightMethodSet GetHighlightMethods()
    {
        return highlightMethods;
    }
}

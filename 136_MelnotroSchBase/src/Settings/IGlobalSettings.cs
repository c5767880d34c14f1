/*
 * Read-only view of application-wide schematic settings. It covers device sheet folders, GUI and
 * sheet cache modes, grids per unit system, sheet styles, and system, template, library, recovery
 * and temporary folder paths. It also covers multi-part naming, cross-reference styles, primitive
 * defaults, file format report switches, and highlight and cursor options. Every member is a
 * getter, and nothing here changes a setting.
 */
using System.Collections.Generic;

using Melnotro.Edp.Interfaces.Settings;
using Rt_Schematic;
using SCHInterfaces;

using RT_Workspace;

namespace Melnotro.Sch.Base.Settings
{
    #region IGlobalSettings interface

    public interface IGlobalSettings
    {
        IReadOnlyList<SheetFolderInfo> DeviceSheetsFolders { get; }
        bool IsNoGUIMode();
        bool IsSheetsCacheEnabled();
        /// <summary>
        /// Returns a list of Grid values, each with a size and an on flag, for the given unit
        /// system.
        /// </summary>
        IReadOnlyList<Grid> GetGrids(TUnitSystem unitSystem);
        /// <summary>
        /// Maps a sheet style enum value to its SheetStyle struct of sizes, zone counts and margin.
        /// </summary>
        SheetStyle GetSheetStyle(TSheetStyle sheetStyle);
        string GetMelnotroSystemFolderPath();
        string GetMelnotroSystemTemplatesPath();
        string GetMelnotroAllUserApplicationDataPath();
        string GetDefaultLibraryPath();
        string GetDefaultRecoveryPath();
        string GetReleaseTemporaryFolderPath();
        MultiPartNaming GetMultiPartNaming();
        TCrossRefSheetStyle GetCrossRefSheetStyle();
        TCrossRefLocationStyle GetCrossRefLocationStyle();
        bool GetAllowDeviceSheetEditing();
        string GetRevisionsTemporaryFolderPath();

        bool GetDefaultPrimOverridesLibraryComment();
        bool GetDefaultPrimOverridesLibraryDesignator();
        bool GetDefaultPrimsPermanent();
        TCursorShape GetGraphicsCursorStyle();

        /// <summary>
        /// Backward and forward file format reports are switched by separate flags.
        /// </summary>
        bool GetDisableFileFormatReportBackward();
        bool GetDisableFileFormatReportForward();

        bool IsNewConstraintsManagerModeEnabled();
        TTemplateSource GetTemplateSource();
        THighlightMethodSet GetHighlightMethods();
    }

    #endregion
}

using RT_UIThemes;

namespace DXP
{
    /// <summary>
    /// The host's UI theme manager and the folder its theme files are in.
    /// </summary>
    public static class DxpThemeManager
    {
        public static IUIThemeManager ThemeManager => GlobalVars.UIThemeManager;

        /// <summary>
        /// The Themes folder of the system folder, ending with a separator like the system folder.
        /// </summary>
        /// <summary>
        /// The background of a panel's body; the theme's attributes name no panel colour that the
        /// tree reads, so it is the system's control colour.
        /// </summary>
        public static System.Drawing.Color ColorPanelBody => System.Drawing.SystemColors.Control;

        public static string SpecialFolderMelnotroTheme => GlobalVars.ClientAPI?.SpecialFolder_MelnotroSystem() + @"Themes\";
    }
}

using RT_UIThemes;

namespace DXP
{
    /// <summary>
    /// Calls on the host's UI theme manager given as an argument: none when the client is no theme
    /// manager.
    /// </summary>
    public static class IUIThemeManagerHelper
    {
        public static IUITheme CurrentUITheme(IUIThemeManager manager) => manager?.CurrentUITheme();
    }
}

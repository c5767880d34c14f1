/*
 * Saves and restores a window's screen position under the current user's registry hive.
 * GetRegKeyNameForWindow builds the key path. LoadWindowSettings and SaveWindowSettings read and
 * write Left and Top under that path, so both should be given the same key.
 */
using Melnotro.Controls.Wpf;
using Microsoft.Win32;
namespace Melnotro.Sch.SchematicDialogs.UI.Utils;

public static class WindowSettingsUtils
{
    private const string LeftKey = nameof(Window.Left);
    private const string TopKey = nameof(Window.Top);
    /// <summary>
    /// With application root R and window name W the key becomes HKEY_CURRENT_USER\R\Forms\W.
    /// </summary>
    private const string RegSettingKeyFormat = @"HKEY_CURRENT_USER\{0}\Forms\{1}";

    public static string GetRegKeyNameForWindow(string windowName)
    {
        var softwareMelnotroAppDxp = DXP.GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();
        if (string.IsNullOrEmpty(softwareMelnotroAppDxp) || string.IsNullOrEmpty(windowName))
        {
            // An empty result means no key path could be built.
            return string.Empty;
        }

        return string.Format(RegSettingKeyFormat, softwareMelnotroAppDxp, windowName);
    }

    public static void LoadWindowSettings(this Window window, string regKeyName)
    {
        var savedLeftString = Registry.GetValue(regKeyName, LeftKey, string.Empty) as string;
        var savedTopString = Registry.GetValue(regKeyName, TopKey, string.Empty) as string;
        // Both values must exist and parse as doubles, otherwise the window falls back to being
        // centred on screen.
        if (!string.IsNullOrEmpty(savedLeftString) && !string.IsNullOrEmpty(savedTopString)
            && double.TryParse(savedLeftString, out var savedLeft)
            && double.TryParse(savedTopString, out var savedTop))
        {
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            window.Left = savedLeft;
            window.Top = savedTop;
        }
        else
        {
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }
    }

    public static void SaveWindowSettings(this Window window, string regKeyName)
    {
        // Registry.SetValue stores a double as a string value, which LoadWindowSettings reads back
        // as a string and parses.
        Registry.SetValue(regKeyName, LeftKey, window.Left);
        Registry.SetValue(regKeyName, TopKey, window.Top);
    }
}

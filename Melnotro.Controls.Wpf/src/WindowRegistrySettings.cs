using System.Globalization;
using Microsoft.Win32;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A window's place and size kept under a registry key (e.g. the PCB dialogs'
    /// HKEY_CURRENT_USER\...\Preferences\AdvPcb\PrintPreview): saved when it closes, put back when it
    /// opens again.
    /// </summary>
    public static class WindowRegistrySettings
    {
        private static readonly string[] Names = { "Left", "Top", "Width", "Height" };

        /// <summary>
        /// Puts back the saved place and size; a size not saved takes the given default. False
        /// (nothing changed) without a key or a saved place.
        /// </summary>
        public static bool TryApplyRegistrySettingsToTheWindow(this System.Windows.Window window, string regKeyName, double? defaultHeight, double? defaultWidth)
        {
            if (string.IsNullOrEmpty(regKeyName))
                return false;
            var values = new double?[Names.Length];
            for (int i = 0; i < Names.Length; i++)
            {
                if (double.TryParse(Registry.GetValue(regKeyName, Names[i], null) as string, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    values[i] = value;
            }
            if (values[0] == null || values[1] == null)
                return false;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            window.Left = values[0].Value;
            window.Top = values[1].Value;
            var width = values[2] ?? defaultWidth;
            var height = values[3] ?? defaultHeight;
            if (width != null)
                window.Width = width.Value;
            if (height != null)
                window.Height = height.Value;
            return true;
        }

        public static void SaveWindowSettings(this System.Windows.Window window, string regKeyName)
        {
            if (string.IsNullOrEmpty(regKeyName))
                return;
            double[] values = { window.Left, window.Top, window.Width, window.Height };
            for (int i = 0; i < Names.Length; i++)
                Registry.SetValue(regKeyName, Names[i], values[i].ToString(CultureInfo.InvariantCulture));
        }
    }
}

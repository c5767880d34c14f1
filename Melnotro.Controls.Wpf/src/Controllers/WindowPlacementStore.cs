using Microsoft.Win32;
using Melnotro.Controls.Wpf.WindowPlacement;

namespace Melnotro.Controls.Wpf.Controllers
{
    /// <summary>
    /// Keeps window placements in the current user's registry, each under its settings key (a path
    /// below HKEY_CURRENT_USER), in device-independent units.
    /// </summary>
    public class WindowPlacementStore
    {
        private const string LeftName = "WindowLeft";
        private const string TopName = "WindowTop";
        private const string RightName = "WindowRight";
        private const string BottomName = "WindowBottom";

        /// <summary>The placement saved under <paramref name="settingsKey"/>; null when none was saved or it is incomplete.</summary>
        public virtual Rect? Load(string settingsKey)
        {
            if (string.IsNullOrEmpty(settingsKey))
                return null;
            using (var key = Registry.CurrentUser.OpenSubKey(settingsKey))
            {
                if (key?.GetValue(LeftName) is int left && key.GetValue(TopName) is int top
                    && key.GetValue(RightName) is int right && key.GetValue(BottomName) is int bottom)
                    return new Rect(left, top, right, bottom);
                return null;
            }
        }

        public virtual void Save(string settingsKey, Rect placement)
        {
            if (string.IsNullOrEmpty(settingsKey))
                return;
            using (var key = Registry.CurrentUser.CreateSubKey(settingsKey))
            {
                key.SetValue(LeftName, placement.Left, RegistryValueKind.DWord);
                key.SetValue(TopName, placement.Top, RegistryValueKind.DWord);
                key.SetValue(RightName, placement.Right, RegistryValueKind.DWord);
                key.SetValue(BottomName, placement.Bottom, RegistryValueKind.DWord);
            }
        }
    }
}

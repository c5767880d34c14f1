using Microsoft.Win32;

namespace Melnotro.Controls.Wpf.Settings
{
    /// <summary>One named setting of a component, as a settings manager caches and stores it.</summary>
    public interface ISetting
    {
        object SettingValue { get; set; }

        string SettingName { get; }

        /// <summary>True once the value changed since it was loaded.</summary>
        bool NeedsSaving { get; }

        string SettingValueStringForRegistry { get; }

        RegistryValueKind RegistryType { get; }
    }
}

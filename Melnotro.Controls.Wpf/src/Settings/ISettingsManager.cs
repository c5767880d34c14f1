namespace Melnotro.Controls.Wpf.Settings
{
    /// <summary>The settings of one component: read, created with a default, and saved.</summary>
    public interface ISettingsManager
    {
        ISetting GetOrCreateSetting<T>(string settingName, T defaultValue);

        ISetting FindExisitingOrCachedSetting<T>(string settingName, T defaultValue);

        bool SettingExists(string settingName);

        void SaveSettings();
    }
}

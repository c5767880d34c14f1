/*
 * Persists the height of a compact details layout through a settings manager chosen by view and
 * module name. The args class carries those names and a default height of 400. The settings class
 * fetches a "Height" setting on first access, reads it back as a double, and writes new values to
 * the setting object until Save asks the manager to store them.
 */
using Melnotro.Controls.Wpf.Settings;

namespace Melnotro.Edp.Search.Common.View.Views.Details
{
    public class CompactDetailsLayoutSettingsArgs
    {
        public CompactDetailsLayoutSettingsArgs(string viewName, string moduleName, string elementName)
        {
            ViewName = viewName;
            ModuleName = moduleName;
            ElementName = elementName;
        }

        public double DefaultHeight { get; set; } = 400;
        public string ViewName { get; }
        public string ModuleName { get; }
        public string ElementName { get; }
    }

    public class CompactDetailsLayoutSettings
    {
        private readonly string elementName;
        private readonly ISettingsManager settingsManager;
        private readonly double defaultHeight;

        public CompactDetailsLayoutSettings(CompactDetailsLayoutSettingsArgs args)
        {
            elementName = args.ElementName;
            defaultHeight = args.DefaultHeight;

            settingsManager = SettingsService.SettingsFactory.GetSettingsManager(args.ViewName, args.ModuleName);
        }

        private ISetting heightSetting;

        /// <summary>
        /// Fetched once and cached; the default height is passed for when no stored setting exists
        /// yet.
        /// </summary>
        private ISetting HeightSetting => heightSetting ?? (heightSetting = this.LoadSetting("Height", defaultHeight));

        public double Height
        {
            get
            {
                // A stored value may be a double or something else, such as text; a non-double is
                // parsed from its string form, and an unparseable one falls back to the default,
                // e.g. "250" gives 250, "abc" gives 400.
                return HeightSetting.SettingValue is double value ? value :
                    (double.TryParse(HeightSetting.SettingValue.ToString(), out value) ? value : defaultHeight);
            }
            set { HeightSetting.SettingValue = value; }
        }

        public void Save()
        {
            settingsManager.SaveSettings();
        }

        protected ISetting LoadSetting<T>(string settingName, T defaultValue)
        {
            return  settingsManager.GetOrCreateSetting(settingName, defaultValue);
        }
    }
}

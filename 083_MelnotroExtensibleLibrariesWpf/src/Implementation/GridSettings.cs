using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Settings;
using System;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class GridSettings
    {
        public static SettingsSection<GridSettings> CreateSettingsSection(SettingsSectionId sectionId)
        {
            SettingsSection<GridSettings> result = new SettingsSection<GridSettings>(sectionId);
            result.Version = new Version("1.0.0.0");
            result.Data = new GridSettings();
            return result;
        }

        ObservableDictionary<String, ColumnSettings> columnSettings;
        /// <summary>
        /// Created on first read, so it is never null; the mapping profile's merge writes into it
        /// directly.
        /// </summary>
        public ObservableDictionary<String, ColumnSettings> ColumnSettings => columnSettings ?? (columnSettings = new ObservableDictionary<String, ColumnSettings>());
    }
}

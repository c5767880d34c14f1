/*
 * Keeps an in-memory cache of typed settings for one component, and reads and writes them through
 * the client options manager for a named server. With preloading on, the constructor reads every
 * stored value once as name=value text, and later lookups parse from that snapshot. Otherwise each
 * lookup reads storage directly. GetOrCreateSetting tries the cache, then storage, then the
 * default. SaveSettings writes only dirty settings, using each setting's registry kind to choose
 * the writer method.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf.Settings;
using System.Globalization;
using Microsoft.Win32;
using RT_ClientServerInterface;

namespace Melnotro.Edp.UI.Settings
{
    class SettingsManager : ISettingsManager
    {
        private IOptionsReader optionsReader;
        private IOptionsWriter optionsWriter;
        private readonly IOptionsManager optionsManager;
        private readonly string serverName;

        private readonly string componentName;
        private readonly Dictionary<string, ISetting> settings = new Dictionary<string, ISetting>();

        /// <summary>
        /// The snapshot is taken once in the constructor and is not updated by SaveSettings.
        /// </summary>
        private readonly IDictionary<string, string> preloadedValues;
        private readonly bool usePreload;

        public SettingsManager(string componentName, string serverName, bool usePreload)
        {
            this.componentName = componentName;
            this.serverName = serverName;
            // The null-conditional chain leaves optionsManager null when there is no client.
            // Stored lookups then return null, and the preload map is empty.
            optionsManager = DXP.GlobalVars.Client?.GetClientAPI()?.GetOptionsManager();
            this.usePreload = usePreload;
            if (usePreload) preloadedValues = LoadAllSettingsValues();
        }

        public void AddNewSetting<T>(string settingName, T settingValue)
        {
            // Replaces any cached setting of the same name with a new one marked as needing
            // saving.
            settings[settingName] = new Setting<T>(settingName, settingValue);
        }

        public ISetting FindCachedSetting(string settingName)
        {
            return settings.TryGetValue(settingName, out var setting) ? setting : null;
        }

        public ISetting FindExisitingOrCachedSetting<T>(string settingName, T defaultValue)
        {
            ISetting setting = FindCachedSetting(settingName);
            // Unlike GetOrCreateSetting, a setting read from storage here is not added to the
            // cache, and null comes back when nothing is stored.
            return setting ?? FindExistingSetting(settingName, defaultValue);
        }

        public Setting<T> GetOrCreateSetting<T>(string settingName, T defaultValue)
        {
            // A cached setting of a different T does not match this pattern, so storage is read
            // again and the cache entry is replaced.
            if (FindCachedSetting(settingName) is Setting<T> setting)
                return setting;
            // The stored value can parse to another setting type. For example, a stored string
            // without the Boolean: prefix becomes a Setting<string>, which fails this cast for
            // T=bool, so the default is used instead.
            setting = FindExistingSetting(settingName, defaultValue) as Setting<T>;
            if (setting != null)
            {
                settings[settingName] = setting;
                return setting;
            }
            setting = new Setting<T>(settingName, defaultValue);
            settings[settingName] = setting;
            return setting;
        }

        public void SaveSettings()
        {
            optionsWriter = optionsWriter ?? optionsManager.GetOptionsWriter(serverName);
            foreach (var setting in settings.Values)
            {
                if (setting.NeedsSaving)
                {
                    RegistryValueKind regValueKind = setting.RegistryType;
                    // Binary means double and DWord means int. The as-casts write 0 if the boxed
                    // value is of another type. Every other kind is written as a prefixed string.
                    if (regValueKind == RegistryValueKind.Binary)
                        optionsWriter.WriteDouble(componentName, setting.SettingName, setting.SettingValue as double? ?? default);
                    else if (regValueKind == RegistryValueKind.DWord)
                        optionsWriter.WriteInteger(componentName, setting.SettingName, setting.SettingValue as int? ?? default);
                    else
                        optionsWriter.WriteString(componentName, setting.SettingName, setting.SettingValueStringForRegistry);
                }
            }
        }

        private ISetting FindExistingSetting<T>(string settingName, T defaultValue)
        {
            // Text with the Boolean: prefix becomes a bool setting, or null if the rest does not
            // parse. Any other text becomes a string setting with a leading String: prefix
            // removed.
            ISetting GetSettingFromStringValue(string str)
            {
                if (SettingNamingHelper.IsBoolParameter(str))
                {
                    if (bool.TryParse(SettingNamingHelper.GetRegistryParameterValue(str).ToString(), out bool v))
                        return new Setting<bool>(settingName, v, false);
                    return null;
                }
                return new Setting<string>(settingName, SettingNamingHelper.GetRegistryParameterValue(str).ToString(), false);
            }

            // "NAN" is matched case-insensitively before parsing. Other text is parsed with the
            // invariant culture, and text that does not parse gives null.
            ISetting GetSettingFromDoubleValue(string str)
            {
                if (string.Equals(str, "NAN", StringComparison.OrdinalIgnoreCase))
                    return new Setting<double>(settingName, double.NaN, false);
                else if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out double r))
                    return new Setting<double>(settingName, r, false);
                return null;
            }

            Setting<int> GetSettingFromIntValue(string str)
            {
                // NumberStyles.Float accepts a decimal point and an exponent, but the result must
                // still be a whole number. For example, "3.0" gives 3, while "3.5" gives null.
                if (int.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out int i))
                    return new Setting<int>(settingName, i, false);
                return null;
            }

            if (optionsManager == null)
                return null;
            // The type code of T picks the parser. Int32 and Double have their own parsers, and
            // every other type, bool included, takes the string path.
            if (usePreload)
            {
                if (!preloadedValues.ContainsKey(settingName))
                    return null;
                if (Type.GetTypeCode(typeof(T)) == TypeCode.Int32)
                    return GetSettingFromIntValue(preloadedValues[settingName]);
                else if (Type.GetTypeCode(typeof(T)) == TypeCode.Double)
                    return GetSettingFromDoubleValue(preloadedValues[settingName]);
                else
                    return GetSettingFromStringValue(preloadedValues[settingName]);
            }
            else
            {
                optionsReader = optionsReader ?? optionsManager.GetOptionsReader(serverName, null);
                if (!optionsReader.ValueExists(componentName, settingName))
                    return null;
                if (Type.GetTypeCode(typeof(T)) == TypeCode.Int32)
                {
                    int v = optionsReader.ReadInteger(componentName, settingName, defaultValue as int? ?? default);
                    return new Setting<int>(settingName, v, false);
                }
                else if (Type.GetTypeCode(typeof(T)) == TypeCode.Double)
                {
                    double v = optionsReader.ReadDouble(componentName, settingName, defaultValue as double? ?? default);
                    return new Setting<double>(settingName, v, false);
                }
                else
                {
                    return GetSettingFromStringValue(optionsReader.ReadString(componentName, settingName, defaultValue as string));
                }
            }
        }

        public bool SettingExists(string settingName)
        {
            // T=object always takes the string path, so any stored value counts as existing,
            // except a Boolean:-prefixed value whose text does not parse.
            return FindExistingSetting<object>(settingName, null) != null;
        }

        ISetting ISettingsManager.GetOrCreateSetting<T>(string settingName, T defaultValue)
        {
            return GetOrCreateSetting(settingName, defaultValue);
        }

        private IDictionary<string, string> LoadAllSettingsValues()
        {
            var ret = new Dictionary<string, string>();
            if (optionsManager == null)
                return ret;
            optionsReader = optionsReader ?? optionsManager.GetOptionsReader(serverName, null);
            var values = optionsReader.ReadAllValues(componentName);
            for (int i = 0; i < values.GetCount(); i++)
            {
                // Each item is split at its first '=' only, so values may contain '='. For
                // example, "Width=a=b" stores Width as "a=b". Items without '=' are skipped, and
                // later duplicates overwrite earlier ones.
                var pairs = values.GetItem(i).Split(new[] { '=' }, 2);
                if (pairs.Length == 2)
                {
                    string name = pairs[0];
                    string val = pairs[1];
                    ret[name] = val;
                }
            }
            return ret;
        }
    }
}

using System;
using Microsoft.Win32;
using Melnotro.Controls.Wpf.Settings;

namespace Melnotro.Edp.UI.Settings
{
    public class Setting<T> : Melnotro.Controls.Wpf.Settings.ISetting
    {
        private object settingValue;

        // useful if you'd like to store this setting in a generic way without worrying about type
        public object SettingValue
        {
            get { return settingValue; }
            // A cast fails unless both values are T. Setting the value to null once it is non-null
            // throws, and an equal value does not mark the setting dirty.
            set
            {
                // check if value is actually different first
                if (settingValue == null || !((T)settingValue).Equals((T)value))
                {
                    // assign new value
                    settingValue = value;

                    // make dirty to be saved
                    NeedsSaving = true;
                }
            }
        }

        // useful to gurantee you're getting the right type
        public T TypedValue
        {
            get { return (T)SettingValue; }
        }

        /// <summary>
        /// Int32 is stored as DWord and Double as Binary. Everything else is stored as a string,
        /// with prefixes only for bool and string.
        /// </summary>
        private TypeCode ThisTypeCode => Type.GetTypeCode(typeof(T));

        public string SettingValueStringForRegistry => SettingNamingHelper.GetStringForRegistry(ThisTypeCode, SettingValue);

        // turns true every time the value is changed
        // used by SettingsManager to decide if we need to save settings
        public bool NeedsSaving { get; private set; }

        // name used in registry, must be unique within plugin only
        public string SettingName { get; }


        // used by SettingsManager when saving to registry
        public RegistryValueKind RegistryType
        {
            get
            {
                switch (ThisTypeCode)
                {
                    case TypeCode.Int32:
                        return RegistryValueKind.DWord;
                    case TypeCode.Double:
                        return RegistryValueKind.Binary;
                    default:
                        return RegistryValueKind.String;
                }
            }
        }

        /// <summary>
        /// The constructor sets SettingValue, which marks the setting dirty. NeedsSaving is then
        /// reset from isNewSetting, so values loaded from storage start clean.
        /// </summary>
        public Setting(string settingName, T settingValue, bool isNewSetting = true)
        {
            SettingName = settingName;
            SettingValue = settingValue;
            NeedsSaving = isNewSetting;
        }
    }
}

/*
 * Data for UserSettings.UserSettingChanged: the setting's name, its value already turned into a
 * string, and whether to save it on the server.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class UserSettingChangedEventArgs : EventArgs
    {
        public UserSettingChangedEventArgs(string settingName, string value, bool saveOnServer)
        {
            SettingName = settingName;
            Value = value;
            SaveOnServer = saveOnServer;
        }

        public string SettingName { get; }
        public string Value { get; }
        public bool SaveOnServer { get; }
    }
}

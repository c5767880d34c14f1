/*
 * Data for the FilterChanged event: the whole UserSettings object plus the name of the one setting
 * that changed.
 */
using System;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Events
{
    public class FilterChangedEventArgs : EventArgs
    {
        public FilterChangedEventArgs(UserSettings settings, string settingNameChanged)
        {
            Settings = settings;
            SettingNameChanged = settingNameChanged;
        }

        public UserSettings Settings { get; }

        public string SettingNameChanged { get; }
    }
}

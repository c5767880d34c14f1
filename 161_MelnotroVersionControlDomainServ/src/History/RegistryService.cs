using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Models.History;
using System.IO;

namespace Melnotro.VersionControl.DomainServices.History
{
    /// <summary>
    /// Reads, writes and deletes named values under HKEY_CURRENT_USER, in subkeys formed by
    /// combining RootSubKey with a caller's key. RootSubKey must be set before the first call,
    /// because every path is built from it.
    /// </summary>
    public class RegistryService : IRegistryService
    {
        public string RootSubKey { get; set; }

        private RegistryKey BaseKey => Registry.CurrentUser;

        public IEnumerable<RegistryValue> GetRegistryValues(string key)
        {
            var subKey = GetSubKey(key);
            if (subKey == null)
            {
                return Enumerable.Empty<RegistryValue>();
            }

            var subKeys = subKey.GetValueNames();
            // Pairs each value name with its current value; the values are read lazily while the
            // caller enumerates.
            return Enumerable
                .Cast<int>(Enumerable.Range(0, subKeys.Length))
                .Select(i => new
                {
                    i,
                    keyName = subKeys[i]
                })
                .Select(c => new RegistryValue(c.keyName, subKey.GetValue(c.keyName)));
        }

        public void RemoveValue(string key, string valueName)
        {
            // Does nothing when the subkey does not exist.
            GetSubKey(key)?.DeleteValue(valueName);
        }

        public void AddValue(string key, string valueName, object value)
        {
            // Creates the subkey on first write, so reads before any write simply return no
            // values.
            var subKey = GetSubKey(key) ?? CreateSubKey(key);
            subKey.SetValue(valueName, value);
        }

        private RegistryKey GetSubKey(string key)
        {
            // Opened writable so that RemoveValue and AddValue can use the same key; returns null
            // when the subkey is absent.
            return BaseKey.OpenSubKey(Path.Combine(RootSubKey, key), true);
        }

        private RegistryKey CreateSubKey(string key)
        {
            return BaseKey.CreateSubKey(Path.Combine(RootSubKey, key));
        }
    }
}

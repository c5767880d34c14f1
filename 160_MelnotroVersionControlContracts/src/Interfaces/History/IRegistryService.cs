/*
 * Declares listing, removing and adding named registry values under a key, relative to a settable
 * root subkey.
 */
using Melnotro.VersionControl.Contracts.Models.History;
using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces.History
{
    public interface IRegistryService
    {
        string RootSubKey { get; set; }

        IEnumerable<RegistryValue> GetRegistryValues(string key);

        void RemoveValue(string key, string valueName);

        void AddValue(string key, string valueName, object value);
    }
}

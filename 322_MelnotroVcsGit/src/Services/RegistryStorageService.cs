/*
 * Persists typed values in the current user's registry under <root>\GitProvider\<key>, one named
 * value per entry. The root is the given one, or else a key path from the DXP client API;
 * Path.Combine throws if neither yields a path, so construction fails. Save and Clear turn
 * exceptions into false, while Get lets them through.
 */
using System;
using System.IO;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;
using DXP;
using Microsoft.Win32;
using MicrosoftRegistry = Microsoft.Win32.Registry;

#nullable enable
namespace Melnotro.Vcs.Git.Services
{
    public class RegistryStorageService<T> : IStorageService<T>
    {
        private readonly string gitRoot;

        public RegistryStorageService(string? root = null)
        {
            // The global client is consulted only when no root is given.
            var client = !string.IsNullOrEmpty(root) ? null : DXP.GlobalVars.Client;
            var baseRoot = !string.IsNullOrEmpty(root) ? root : (client is null ? null : IClientHelper.GetClientAPI(client)?.SpecialKey_SoftwareMelnotroAppDXP());

            gitRoot = Path.Combine(baseRoot, "GitProvider");
        }

        private RegistryKey BaseKey => MicrosoftRegistry.CurrentUser;

        public KeyValue<T>? Get(string key, string valueName)
        {
            var container = GetSubKey(key);
            if (container == null)
            {
                return null;
            }

            var value = container.GetValue(valueName);
            // A missing value reads as null, which equals default(T) for reference types and so
            // yields null.
            if (object.Equals(value, default(T)))
            {
                return null;
            }

            return new KeyValue<T>()
                {
                    Key = key,
                    Value = (T)value
                };
        }

        public bool Save(KeyValue<T> keyValue)
        {
            try
            {
                var container = GetSubKey(keyValue.Key) ?? CreateSubKey(keyValue.Key);
                // SetValue picks the registry kind from the runtime type, such as string or
                // binary.
                container.SetValue(keyValue.ValueName, keyValue.Value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Clear(string key)
        {
            try
            {
                return DeleteSubKey(key);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private RegistryKey? GetSubKey(string key)
        {
            // Opened writable so Save can set values; null when the key does not exist.
            return BaseKey.OpenSubKey(Path.Combine(gitRoot, key), true);
        }

        private RegistryKey CreateSubKey(string key)
        {
            return BaseKey.CreateSubKey(Path.Combine(gitRoot, key));
        }

        private bool DeleteSubKey(string key)
        {
            var subKey = GetSubKey(key);
            if (subKey is not null)
            {
                // DeleteSubKey throws when the key has subkeys, and Clear then reports false.
                BaseKey.DeleteSubKey(Path.Combine(gitRoot, key));
                return true;
            }

            return false;
        }
    }
}

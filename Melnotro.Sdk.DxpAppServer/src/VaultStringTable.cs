using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A vault object's string table: the texts its keys (stage names, parameter values) stand for.
    /// </summary>
    public class VaultStringTable
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <param name="entries">Each entry written "Key=Text".</param>
        public VaultStringTable(IEnumerable<string> entries)
        {
            foreach (var entry in entries ?? new string[0])
            {
                var separator = entry.IndexOf('=');
                if (separator > 0)
                    texts[entry.Substring(0, separator)] = entry.Substring(separator + 1);
            }
        }

        /// <summary>The text of the key; the key itself when the table holds none.</summary>
        public string GetString(string key) => key != null && texts.TryGetValue(key, out var text) ? text : key;
    }
}

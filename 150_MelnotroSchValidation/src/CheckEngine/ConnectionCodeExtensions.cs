using System;
using RT_Workspace;

namespace Melnotro.Sch.Validation.CheckEngine
{
    internal static class ConnectionCodeExtensions
    {
        /// <summary>
        /// The connection code of a no-ERC's pair text half ("PNI", "SEO" ...): the code whose short
        /// name (the workspace's cConnectionCodeShortStrings) it is, ignoring case; false for any other text.
        /// </summary>
        public static bool TryGetConnectionCode(this string shortName, out TConnectionCode connectionCode)
        {
            foreach (var entry in Consts.cConnectionCodeShortStrings)
            {
                if (string.Equals(entry.Value, shortName?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    connectionCode = entry.Key;
                    return true;
                }
            }

            connectionCode = default;
            return false;
        }
    }
}

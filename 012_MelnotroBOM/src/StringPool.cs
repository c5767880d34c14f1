using System.Collections.Concurrent;

namespace Melnotro.BOM
{
    /// <summary>
    /// One shared instance per distinct text, so the many repeated values of a BOM (manufacturers,
    /// suppliers, packagings) are held once. Unlike string.Intern, nothing is kept in the runtime's
    /// own pool.
    /// </summary>
    internal static class StringPool
    {
        private static readonly ConcurrentDictionary<string, string> Pool = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Null stays null.
        /// </summary>
        public static string Intern(string value) => value == null ? null : Pool.GetOrAdd(value, value);

        public static void Clear() => Pool.Clear();
    }
}

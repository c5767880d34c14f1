using Rt_Schematic;

namespace VaultExplorer.Common.RevisionAspects.Utils
{
    /// <summary>
    /// The revision aspects' helpers: the host's schematic server and the letters that name a
    /// component's parts.
    /// </summary>
    public static class Helpers
    {
        public static ISch_ServerInterface SchServer => SCH.GlobalVars.SchServer;

        /// <summary>
        /// The letter of a part by its index from 0: A to Z, then AA, AB ... as columns are named.
        /// </summary>
        public static string IndexToLetter(int index)
        {
            var letters = string.Empty;
            for (var n = index + 1; n > 0; n = (n - 1) / 26)
            {
                letters = (char)('A' + (n - 1) % 26) + letters;
            }

            return letters;
        }
    }
}

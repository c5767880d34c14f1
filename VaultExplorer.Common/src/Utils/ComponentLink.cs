using System.Text.RegularExpressions;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// A component's links as its parameters hold them: "ComponentLink{n}Description" (the link's
    /// text) and "ComponentLink{n}URL" (its address).
    /// </summary>
    public static class ComponentLink
    {
        private static readonly Regex description = new Regex(@"^ComponentLink\d*Description$", RegexOptions.IgnoreCase);
        private static readonly Regex url = new Regex(@"^ComponentLink\d*URL$", RegexOptions.IgnoreCase);

        public static bool IsDescription(string parameterName) => parameterName != null && description.IsMatch(parameterName);

        public static bool IsUrl(string parameterName) => parameterName != null && url.IsMatch(parameterName);
    }
}

using System.Collections.Generic;

namespace Melnotro.BOM.Validation
{
    /// <summary>
    /// Alternative extension methods for the <c>Melnotro.Bom.Validation.Enums</c> types.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Gives readable names for the known levels. A level missing from this table falls back to
        /// the enum member name in DisplayName.
        /// </summary>
        private static IReadOnlyDictionary<IssueLevel, string> IssueLevelDisplayName { get; } = new Dictionary<IssueLevel, string>
        {
            [IssueLevel.FatalError] = "Fatal error",
            [IssueLevel.Error] = "Error",
            [IssueLevel.Warning] = "Warning",
            [IssueLevel.Clear] = "Clear",
            [IssueLevel.Undefined] = "Unknown"
        };

        /// <summary>
        /// Gets the issue level display name.
        /// </summary>
        /// <param name="issueLevel">Issue level.</param>
        /// <returns>Issue level display name.</returns>
        public static string DisplayName(this IssueLevel issueLevel)
        {
            // Values not listed in the table, including casts of undefined integers, return
            // ToString(), so the result is never null.
            return IssueLevelDisplayName.TryGetValue(issueLevel, out string displayName) ? displayName : issueLevel.ToString();
        }
    }
}

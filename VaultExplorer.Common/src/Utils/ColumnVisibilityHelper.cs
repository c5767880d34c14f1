using System;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The grid columns a user is not shown: the vault's ids (GUIDs) of an item, its folder, content
    /// type, state and naming scheme, which only the program reads.
    /// </summary>
    public static class ColumnVisibilityHelper
    {
        public static bool IsHiddenForUser(string fieldName) =>
            fieldName != null && fieldName.EndsWith("GUID", StringComparison.OrdinalIgnoreCase);

        public static bool IsVisibleForUser(string fieldName) => !IsHiddenForUser(fieldName);
    }
}

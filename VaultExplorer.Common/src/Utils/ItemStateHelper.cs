using System;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// A revision's lifecycle state by its name: the initial, planned state is one the folders may hide.
    /// </summary>
    public static class ItemStateHelper
    {
        public const string PlannedStateName = "Planned";

        public static bool IsPlannedStateName(string stateName) => string.Equals(stateName?.Trim(), PlannedStateName, StringComparison.OrdinalIgnoreCase);
    }
}

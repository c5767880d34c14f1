/*
 * Parses a compare mode name case-insensitively, so "latest" or "LATEST" gives Latest. Any
 * unrecognised text gives None.
 */
using CollaborativeEditing.Enums;
using System;

namespace CollaborativeEditing.Helpers
{
    public static class CompareModeHelper
    {
        /// <summary>
        /// value must not be null, because Equals is called on it.
        /// </summary>
        public static CompareMode FromString(string value)
        {
            if (value.Equals(nameof(CompareMode.Latest), StringComparison.OrdinalIgnoreCase))
            {
                return CompareMode.Latest;
            }

            if (value.Equals(nameof(CompareMode.Base), StringComparison.OrdinalIgnoreCase))
            {
                return CompareMode.Base;
            }

            if (value.Equals(nameof(CompareMode.Local), StringComparison.OrdinalIgnoreCase))
            {
                return CompareMode.Local;
            }

            return CompareMode.None;
        }
    }
}

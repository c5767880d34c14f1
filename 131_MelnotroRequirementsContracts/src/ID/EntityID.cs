namespace Melnotro.Requirements.Contracts.ID
{
    using System;
    using System.Collections.Generic;
    using Interfaces;
    using Helpers;

    /// <summary>
    /// Contains structured entity ID - string based.
    /// </summary>
    #pragma warning disable CA1815 // Override equals and operator equals on value types
    public struct EntityID : IStrictID<string>
    #pragma warning restore CA1815 // Override equals and operator equals on value types
    {
        /// <summary>
        /// Gets or sets adapter value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Value contains a non-empty string.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equal only to another EntityID whose Value matches ordinally, ignoring case; two
            // null Values are equal, but null and empty are not.
            return obj is EntityID id && Value.SameText(id.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Adds a fixed seed to the ordinal case-insensitive string hash; a null Value hashes to the seed alone,
            // and int overflow wraps.
            return -1937169414 + (Value == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }
    }
}

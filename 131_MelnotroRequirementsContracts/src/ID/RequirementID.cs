using Melnotro.Requirements.Contracts.Helpers;

namespace Melnotro.Requirements.Contracts.ID
{
    using System;
    using System.Collections.Generic;
    using Interfaces;

    /// <summary>
    /// Contains structured requirement ID - string based.
    /// </summary>
    #pragma warning disable CA1815 // Override equals and operator equals on value types
    public struct RequirementID : IStrictID<string>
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
            // Equal only to another RequirementID with the same Value ignoring case; null and
            // empty Values are not equal even though HasValue is false for both.
            return obj is RequirementID id && Value.SameText(id.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Seed plus case-insensitive string hash; null Value yields the seed, and the addition wraps on
            // overflow.
            return -1937169414 + (Value == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }
    }
}

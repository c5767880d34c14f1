namespace Melnotro.Requirements.Contracts.ID
{
    using System.Collections.Generic;
    using Interfaces;
    using Helpers;

    /// <summary>
    /// Contains structured project ID - string based.
    /// </summary>
    #pragma warning disable CA1815 // Override equals and operator equals on value types
    public struct ProjectID : IStrictID<string>
    #pragma warning restore CA1815 // Override equals and operator equals on value types
    {
        /// <summary>
        /// Gets or sets server value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Value contains a non-empty string.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Case-insensitive ordinal match on Value; an EntityID with the same text is never
            // equal, because the type must also be ProjectID.
            return obj is ProjectID id && Value.SameText(id.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Fixed seed plus a case-insensitive ordinal string hash; a null Value gives the seed itself, and
            // overflow wraps silently.
            return -1937169414 + (Value == null ? 0 : System.StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }
    }
}

namespace Melnotro.Requirements.Contracts.ID
{
    using Interfaces;
    using System.Collections.Generic;
    using Helpers;

    /// <summary>
    /// String-based ID for a vault or server; equality ignores case like the other strict IDs.
    /// </summary>
    public struct VaultID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Value contains a non-empty string.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Ordinal, case-insensitive comparison of Value; null equals only null.
            return obj is VaultID id && Value.SameText(id.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return -1937169414 + (Value == null ? 0 : System.StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }
    }
}

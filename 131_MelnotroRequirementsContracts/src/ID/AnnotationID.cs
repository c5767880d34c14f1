namespace Melnotro.Requirements.Contracts.ID
{
    using System.Collections.Generic;
    using Interfaces;
    using Helpers;

    /// <summary>
    /// Contains Annotation ID value structure - string based.
    /// </summary>
    #pragma warning disable CA1815 // Override equals and operator equals on value types
    public struct AnnotationID : IStrictID<string>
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
            // Matches another AnnotationID by Value, ignoring case ordinally; null equals null,
            // while null and empty differ, though HasValue is false for both.
            return obj is AnnotationID id && Value.SameText(id.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Ordinal case-insensitive string hash offset by a fixed seed; null Value contributes zero, so the
            // result is the seed.
            return -1937169414 + (Value == null ? 0 : System.StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }
    }
}

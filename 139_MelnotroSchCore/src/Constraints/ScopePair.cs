using System;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    /// <summary>
    /// Defines One to One Scope relations pair.
    /// </summary>
    public readonly record struct ScopePair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopePair"/> struct.
        /// </summary>
        /// <param name="FromScope">From scope.</param>
        /// <param name="ToScope">To scope.</param>
        public ScopePair(string FromScope, string ToScope)
            => (this.FromScope, this.ToScope) = (FromScope, ToScope);

        /// <summary>
        /// Gets the from scope of the pair.
        /// </summary>
        public string FromScope { get; init; }
        /// <summary>
        /// Gets the to scope of the pair.
        /// </summary>
        public string ToScope { get; init; }

        /// <summary>
        /// Performs an implicit conversion from <see cref="System.ValueTuple{T1, T2}"/> to <see cref="ScopePair"/>.
        /// </summary>
        /// <param name="pair">Tuple to be converted.</param>
        public static implicit operator ScopePair((string FromScope, string ToScope) pair)
        {
            // The first element becomes FromScope and the second ToScope, whatever the tuple names
            // are; this is the reverse of the (To, From) order the rule types describe. Nulls pass
            // through unchecked. Equality is ordinal on both strings, so ("A", "B") differs from
            // ("B", "A").
            return new(pair.FromScope, pair.ToScope);
        }

        /// <summary>
        /// Deconstructs the pair into its from and to scopes.
        /// </summary>
        /// <param name="FromScope">From scope.</param>
        /// <param name="ToScope">To scope.</param>
        public void Deconstruct(out string FromScope, out string ToScope)
            => (FromScope, ToScope) = (this.FromScope, this.ToScope);
    }
}

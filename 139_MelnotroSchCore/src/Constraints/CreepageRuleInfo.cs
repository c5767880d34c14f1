using System;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    /// <summary>
    /// Defines a Creepage rule by the Scope and Distance.
    /// "To" scope of bracket is maintained as the (One to many, Many to Many) Scope relations.
    /// For one-to-one scope relations, ScopePair struct is used.
    /// </summary>
    public readonly record struct CreepageRuleInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreepageRuleInfo"/> struct.
        /// </summary>
        /// <param name="ToScope">To scope as in (To, From) scope pair.</param>
        /// <param name="Distance">Distance constraint.</param>
        public CreepageRuleInfo(string ToScope, string Distance)
            => (this.ToScope, this.Distance) = (ToScope, Distance);

        /// <summary>
        /// Gets the "To" scope (as in (To, From) scope pair).
        /// </summary>
        public string ToScope { get; init; }
        /// <summary>
        /// Gets the distance object (in string format. Can be deconstructured
        ///     into an Melnotro.Dll.Database.Core.ValueType with 
        ///     valueHelper.GetDistanceUnitAndValue(Distance)).
        /// </summary>
        public string Distance { get; init; }

        /// <summary>
        /// Performs an implicit conversion from <see cref="System.ValueTuple{T1, T2}"/> to <see cref="CreepageRuleInfo"/>.
        /// </summary>
        /// <param name="pair">Scope pair to be converted.</param>
        public static implicit operator CreepageRuleInfo((string ToScope, string Distance) pair)
        {
            // Any two-string tuple converts, with the first element becoming ToScope and the
            // second Distance, whatever the element names are. Null strings are stored as given.
            // The generated equality compares both strings ordinally and case-sensitively, so
            // ("A", "0.5mm") and ("A", "0.5 mm") count as different rules and a default instance
            // equals one built from two nulls.
            return new(pair.ToScope, pair.Distance);
        }

        /// <summary>
        /// Deconstructs the rule into its scope and distance.
        /// </summary>
        /// <param name="ToScope">To scope as in (To, From) scope pair.</param>
        /// <param name="Distance">Distance constraint.</param>
        public void Deconstruct(out string ToScope, out string Distance)
            => (ToScope, Distance) = (this.ToScope, this.Distance);
    }
}

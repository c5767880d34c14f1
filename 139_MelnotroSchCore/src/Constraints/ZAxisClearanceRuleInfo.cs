using System;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    /// <summary>
    /// Defines a Z-Axis Clearance rule by the Scope and Distance.
    /// "To" scope of bracket is maintained as the (One to many, Many to Many) Scope relations.
    /// For one-to-one scope relations, ScopePair struct is used.
    /// </summary>
    public readonly record struct ZAxisClearanceRuleInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZAxisClearanceRuleInfo"/> struct.
        /// </summary>
        /// <param name="ToScope">To scope as in (To, From) scope pair.</param>
        /// <param name="Distance">Distance constraint.</param>
        public ZAxisClearanceRuleInfo(string ToScope, string Distance)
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
        /// Performs an implicit conversion from <see cref="System.ValueTuple{T1, T2}"/> to <see cref="ZAxisClearanceRuleInfo"/>.
        /// </summary>
        /// <param name="pair">Scope pair to be converted.</param>
        public static implicit operator ZAxisClearanceRuleInfo((string ToScope, string Distance) pair)
        {
            // Conversion is positional: the first tuple element becomes ToScope and the second
            // Distance, regardless of element names, so swapped tuples still compile. No value is
            // checked, so nulls pass through. Equality and hashing use both strings ordinally, so
            // the same distance written in two forms, such as "1mm" and "1 mm", gives two unequal
            // rules.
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

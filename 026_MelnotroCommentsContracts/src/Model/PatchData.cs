using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Provides data to represent a patch
    /// </summary>
    /// <remarks>
    /// a patch is a collection of add/change/remove operations to apply
    /// </remarks>
    public class PatchData
    {
        /// <summary>
        /// The lists are created once and exposed only through getters. Callers fill them in place
        /// and cannot replace them with null.
        /// </summary>
        private readonly List<PatchValue> _toReplace = new List<PatchValue>();
        private readonly List<PatchValue> _toAdd = new List<PatchValue>();
        private readonly List<PatchValue> _toRemove = new List<PatchValue>();

        /// <summary>
        /// Path values to replace
        /// </summary>
        public List<PatchValue> ToReplace => _toReplace;

        /// <summary>
        /// Path values to add
        /// </summary>
        public List<PatchValue> ToAdd => _toAdd;

        /// <summary>
        /// Path values to remove
        /// </summary>
        public List<PatchValue> ToRemove => _toRemove;
    }

    /// <summary>
    /// Provides data for a patch change operation
    /// </summary>
    public struct PatchValue
    {
        /// <summary>
        /// Factory method
        /// </summary>
        /// <param name="path">A property name</param>
        /// <param name="value">The value to store</param>
        /// <returns>Immutable</returns>
        public static PatchValue Create(string path, string value)
        {
            // Setters are private, so Create is the only way to fill a PatchValue. A null value
            // becomes string.Empty, so Value is never null here. Path is kept as given, even when
            // null.
            return new PatchValue
            {
                Path = path,
                Value = value ?? string.Empty
            };
        }

        /// <summary>
        /// The path value.
        /// </summary>
        /// <remarks>
        /// This is a property name
        /// </remarks>
        public string Path { get; private set; }

        /// <summary>
        /// The value for the field
        /// </summary>
        public string Value { get; private set; }
    }

}

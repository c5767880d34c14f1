/*
 * A string ID for an annotation. Equality defers to a shared text comparison, and the hash ignores
 * case through OrdinalIgnoreCase.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// ID of the associated Annotation
    /// </summary>
    public struct AnnotationID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// Null and empty both count as no value, so a default struct and a StrictIDFactory.Empty
        /// result both report false.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);

        /// <inherits />
        public override bool Equals(object obj)
        {
            if (obj is AnnotationID)
            {
                var other = (AnnotationID) obj;
                return Comments.Helpers.CommonHelper.SameText(Value, other.Value);
            }

            // Other ID structs holding the same Value are unequal.
            return false;
        }

        /// <inherits />
        public override int GetHashCode()
        {
            // A null Value hashes to the constant alone, -1521134295.
            return -1521134295 + (Value == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Value));
        }

        public static bool operator ==(AnnotationID left, AnnotationID right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(AnnotationID left, AnnotationID right)
        {
            return !(left == right);
        }
    }
}

/*
 * Pairs a display string with an attention level and an optional comment, and compares instances
 * by value. Equality and hashing both use all three fields, so equal instances always produce
 * equal hash codes.
 */
using System;


namespace Melnotro.SupplyChain.Views
{
    public class AttentionedValue
    {
        /// <summary>
        /// A valid value maps to Neutral and an invalid one to Critical, with no comment.
        /// </summary>
        public AttentionedValue(string valueText, bool isValueValid)
            : this(valueText, isValueValid ? AttentionLevel.Neutral : AttentionLevel.Critical)
        {
        }

        public AttentionedValue(string valueText, AttentionLevel attentionLevel, string comment = null)
        {
            AttentionLevel = attentionLevel;
            Comment = comment;
            ValueText = valueText;
        }

        public string ValueText { get; }
        public AttentionLevel AttentionLevel { get; }
        public string Comment { get; }


        public override string ToString() => ValueText;

        /// <summary>
        /// Strings are compared ordinally. Two null texts or two null comments count as equal.
        /// </summary>
        public bool Equals(AttentionedValue other)
        {
            return other != null 
                && string.Equals(ValueText, other.ValueText)
                && AttentionLevel == other.AttentionLevel 
                && string.Equals(Comment, other.Comment);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type match is required, so a subclass instance never equals a base
            // instance, even when all fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((AttentionedValue) obj);
        }

        /// <summary>
        /// Each null string contributes 0. The unchecked block lets the multiply-by-397 steps wrap
        /// on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = ValueText != null ? ValueText.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (int) AttentionLevel;
                hashCode = (hashCode * 397) ^ (Comment != null ? Comment.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}

/*
 * Orders and equates parameters only by their StrValue strings, using a wrapped string comparer,
 * so parameters of different value types or with different value comparers can still be compared.
 * BomParameter.CompareTo falls back to the Default instance when two parameters do not share a
 * comparer. Lazily created shared instances cover the common string comparers, and Default is the
 * Bom instance.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    // NOTE This comparer can be safely used to compare parameters from different assemblies.
    public sealed class BomParameterStrValueComparer : IComparer<IBomParameter>, IEqualityComparer<IBomParameter>
    {
        /// <summary>
        /// Each instance is created on first access and then shared by all callers.
        /// </summary>
        private static readonly System.Lazy<BomParameterStrValueComparer> CurrentCultureComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.CurrentCulture));

        private static readonly System.Lazy<BomParameterStrValueComparer> CurrentCultureIgnoreCaseComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.CurrentCultureIgnoreCase));

        private static readonly System.Lazy<BomParameterStrValueComparer> InvariantCultureComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.InvariantCulture));

        private static readonly System.Lazy<BomParameterStrValueComparer> InvariantCultureIgnoreCaseComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.InvariantCultureIgnoreCase));

        private static readonly System.Lazy<BomParameterStrValueComparer> OrdinalComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.Ordinal));

        private static readonly System.Lazy<BomParameterStrValueComparer> OrdinalIgnoreCaseComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(StringComparer.OrdinalIgnoreCase));

        private static readonly System.Lazy<BomParameterStrValueComparer> NaturalComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(BOM.NaturalStringComparer.Default));

        private static readonly System.Lazy<BomParameterStrValueComparer> BomComparer =
            new System.Lazy<BomParameterStrValueComparer>(() => new BomParameterStrValueComparer(BOM.BomStringComparer.Default));

        private readonly IComparer<string> comparer;
        private readonly IEqualityComparer<string> equalityComparer;

        /// <summary>
        /// Compare uses the comparer directly; Equals and GetHashCode use the same object through
        /// IEqualityComparer&lt;string&gt;, which the StringComparer instances above implement.
        /// </summary>
        public BomParameterStrValueComparer(IComparer<string> comparer)
        {
            this.comparer = comparer;

            equalityComparer = comparer as IEqualityComparer<string>;
        }

        /// <summary>
        /// Default and Bom return the same shared instance.
        /// </summary>
        public static BomParameterStrValueComparer Default => Bom;

        // Default .NET default culture comparer
        public static BomParameterStrValueComparer CurrentCulture => CurrentCultureComparer.Value;

        // Default .NET culture-aware case-insensitive comparer
        public static BomParameterStrValueComparer CurrentCultureIgnoreCase => CurrentCultureIgnoreCaseComparer.Value;

        // Invariant .NET culture comparer
        public static BomParameterStrValueComparer InvariantCulture => InvariantCultureComparer.Value;

        // Invariant .NET culture case-insensitive comparer
        public static BomParameterStrValueComparer InvariantCultureIgnoreCase => InvariantCultureIgnoreCaseComparer.Value;

        // Handles null values first, then performs a byte-to-byte comparison ignoring cultures; this is .NET default behavior
        public static BomParameterStrValueComparer Ordinal => OrdinalComparer.Value;

        // Handles null values first, then performs a case-insensitive byte-to-byte comparison ignoring cultures
        public static BomParameterStrValueComparer OrdinalIgnoreCase => OrdinalIgnoreCaseComparer.Value;

        // Natural, smart alpha-numeric comparer
        public static BomParameterStrValueComparer Natural => NaturalComparer.Value;

        // Natural, BOM-tailored alpha-numeric comparer
        public static BomParameterStrValueComparer Bom => BomComparer.Value;

        /// <summary>
        /// Null sorts before any parameter; otherwise the result is the string comparer's result on
        /// StrValue. For BomParameter, a null value or a string "*" reads as "", so both sort
        /// alongside empty strings.
        /// </summary>
        public int Compare(IBomParameter x, IBomParameter y)
        {
            // The same reference, including both null, compares equal.
            if (x == y)
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }
            
            return comparer.Compare(x.StrValue, y.StrValue);
        }

        /// <summary>
        /// Two parameters are equal when their string values are equal under the wrapped comparer,
        /// whatever their names or types.
        /// </summary>
        public bool Equals(IBomParameter x, IBomParameter y)
        {
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return equalityComparer.Equals(x.StrValue, y.StrValue);
        }

        /// <summary>
        /// The hash uses the same string comparer as Equals, so equal parameters hash alike; null
        /// hashes to 0.
        /// </summary>
        public int GetHashCode(IBomParameter obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return equalityComparer.GetHashCode(obj.StrValue);
        }
    }
}

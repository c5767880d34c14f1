using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// Compares and if necessary converts and compares the values of the two parameters.
    /// </summary>
    /// <remarks>
    /// With this comparer numerical parameters with values such as <c>10 nF</c> and <c>0.01 uF</c> are equal.
    /// </remarks>
    /// <typeparam name="TParamType">The type of parameter value.</typeparam>
    internal sealed class BomParameterValueComparer<TParamType> :
        IComparer<IBomParameter>,
        IEqualityComparer<IBomParameter>
    {
        /// <summary>
        /// Created on first use through Lazy, whose default mode is thread-safe, so every caller
        /// shares one instance per closed generic type.
        /// </summary>
        private static readonly Lazy<BomParameterValueComparer<TParamType>> defaultComparer = new Lazy<BomParameterValueComparer<TParamType>>(
            () => new BomParameterValueComparer<TParamType>()
        );
        private static readonly IComparer<TParamType> defaultValueComparer = Comparer<TParamType>.Default;
        private static readonly IEqualityComparer<TParamType> defaultValueEqualityComparer = EqualityComparer<TParamType>.Default;

        /// <summary>
        /// Gets default comparer singleton instance.
        /// </summary>
        public static BomParameterValueComparer<TParamType> Default
        {
            get { return defaultComparer.Value; }
        }

        /// <inheritdoc />
        public int Compare(IBomParameter x, IBomParameter y)
        {
            // Identical references, including two nulls, are equal; after this at most one side is
            // null, and null sorts first.
            if (x == y) return 0;
            if (x == null) return -1;
            if (y == null) return 1;

            // Use string comparer if type not compatible
            if (typeof(TParamType) == typeof(string) || x.Type != y.Type)
                return BomParameterStrValueComparer.Default.Compare(x, y);

            // Missing or unconvertible values fall back to default(TParamType), so a missing
            // Double compares as 0.0 and a missing Boolean as false.
            return CompareValues(
                x.GetValue<TParamType>(default(TParamType)), y.GetValue<TParamType>(default(TParamType)), defaultValueComparer
                );
        }

        /// <inheritdoc />
        public bool Equals(IBomParameter x, IBomParameter y)
        {
            // Two nulls are equal here; one null against a non-null is never equal.
            if (x == y) return true;
            if (x == null || y == null) return false;

            // Use string equality comparer if type not compatible
            if (typeof(TParamType) == typeof(string) || x.Type != y.Type)
                return BomParameterStrValueComparer.OrdinalIgnoreCase.Equals(x, y);

            // Values of the same type are compared after conversion to TParamType, which is how
            // "10 nF" and "0.01 uF" can compare equal when both give the same double.
            return defaultValueEqualityComparer.Equals(x.GetValue<TParamType>(default(TParamType)), y.GetValue<TParamType>(default(TParamType)));
        }

        /// <inheritdoc />
        public int GetHashCode(IBomParameter obj)
        {
            if (obj == null)
                return 0;

            // String parameters hash case-insensitively to stay consistent with the
            // OrdinalIgnoreCase equality above.
            if (typeof(TParamType) == typeof(string))
                return BomParameterStrValueComparer.OrdinalIgnoreCase.GetHashCode(obj);

            // Parameters of different types fall back to string equality in Equals but are hashed
            // by their converted value here, so equal strings can give different hashes.
            return defaultValueEqualityComparer.GetHashCode(obj.GetValue<TParamType>(default(TParamType)));
        }

        private int CompareValues<T>(T x, T y, IComparer<T> comparer)
        {
            // ReferenceEquals on boxed value types is false, so for int or double this only
            // short-cuts two nulls or the same reference object.
            if (ReferenceEquals(x, y))
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            return comparer.Compare(x, y);
        }
    }
}

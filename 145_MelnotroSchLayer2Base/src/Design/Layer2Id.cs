/*
 * Wraps a non-empty string as an immutable identifier with ordinal ordering and value equality,
 * where the default value stands for an empty identifier holding a null string. The string's hash
 * is computed once at construction, returned by GetHashCode and checked before the string in
 * equality.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Melnotro.Sch.Layer2Base.Design
{
    #region Identifier

    [DebuggerDisplay("{id,nq}")]
    public readonly struct Layer2Id : IComparable, IComparable<Layer2Id>, IEquatable<Layer2Id>
    {
        private const string EmptyStr = "--------";

        private readonly string id;
        /// <summary>
        /// Cached at construction; stays 0 for the default value.
        /// </summary>
        private readonly int hashCodeValue;

        public static Layer2Id Empty => default(Layer2Id);

        public Layer2Id(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Rejecting null and "" keeps the default value as the only empty identifier.
                throw new ArgumentException();
            }

            this.id = value;
            hashCodeValue = id.GetHashCode();
        }

        public static Layer2Id Create()
        {
            return new Layer2Id(Guid.NewGuid().ToString());
        }

        public static bool operator ==(Layer2Id a, Layer2Id b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Layer2Id a, Layer2Id b)
        {
            return !(a == b);
        }

        public bool IsEmpty => id == null;

        int IComparable.CompareTo(object obj)
        {
            if (obj is Layer2Id id)
                return CompareTo(id);

            throw new ArgumentException("obj must be Layer2Id");
        }

        public int CompareTo(Layer2Id other)
        {
            // An empty identifier has a null id, so it sorts before every non-empty one.
            return string.Compare(id, other.id, CultureInfo.InvariantCulture, CompareOptions.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (obj is Layer2Id id)
                return Equals(id);

            return false;
        }

        public override string ToString()
        {
            // An identifier whose text equals EmptyStr prints the same as Empty.
            return id ?? EmptyStr;
        }

        public override int GetHashCode()
        {
            return hashCodeValue;
        }

        public bool Equals(Layer2Id other)
        {
            // Differing hashes reject quickly; the strings are compared only when the hashes
            // match.
            return hashCodeValue == other.hashCodeValue && id == other.id;
        }
    }

    #endregion Identifier
}

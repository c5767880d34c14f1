/*
 * A value type that keeps a set of TStartupProcKind values as packed bytes in RawData. Building
 * the set, the union, difference and intersection operators, and Set and Unset all pass RawData to
 * SetConverter, which does the bit work. The struct compares and hashes the bytes itself. When
 * RawData is null, as in a default instance, Allocated is false and Equals returns false, even
 * against another default.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_ScriptingSystem
{
    public struct TStartupProcKinds
    {
        /// <summary>
        /// Marshalled inline as a single byte, so the native layout is fixed at one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TStartupProcKinds(params TStartupProcKind[] values)
        {
            RawData = SetConverter<TStartupProcKind>.SetToByteArray(values);
        }

        /// <summary>
        /// Adopts the wrapper's RawData directly, without going through SetConverter.
        /// </summary>
        public static implicit operator TStartupProcKinds(SetWrapper<TStartupProcKind> source)
        {
            TStartupProcKinds result = default;
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// The operators defer to Equals, so an unallocated operand always makes == false and !=
        /// true.
        /// </summary>
        public static bool operator ==(TStartupProcKinds left, TStartupProcKinds right) => left.Equals(right);

        public static bool operator !=(TStartupProcKinds left, TStartupProcKinds right) => !left.Equals(right);

        /// <summary>
        /// The + operator is union, - is difference and * is intersection. Each result begins with
        /// null RawData, which SetConverter fills through the ref.
        /// </summary>
        public static TStartupProcKinds operator +(TStartupProcKinds left, TStartupProcKinds right)
        {
            TStartupProcKinds result = default;
            SetConverter<TStartupProcKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TStartupProcKinds operator -(TStartupProcKinds left, TStartupProcKinds right)
        {
            TStartupProcKinds result = default;
            SetConverter<TStartupProcKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TStartupProcKinds operator *(TStartupProcKinds left, TStartupProcKinds right)
        {
            TStartupProcKinds result = default;
            SetConverter<TStartupProcKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TStartupProcKind value)
        {
            SetConverter<TStartupProcKind>.SetValue(value, ref RawData);
        }

        public void Unset(TStartupProcKind value)
        {
            SetConverter<TStartupProcKind>.UnsetValue(value, ref RawData);
        }

        public TStartupProcKind[] GetValues() => SetConverter<TStartupProcKind>.ByteArrayToSet(RawData);

        /// <summary>
        /// SetConverter receives the enum's byte value.
        /// </summary>
        public bool ContainsValue(TStartupProcKind value) => SetConverter<TStartupProcKind>.ContainsValue(( byte )value, RawData);

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TStartupProcKinds set && Equals(set);
        }

        public bool Equals(TStartupProcKinds value)
        {
            // Either side being unallocated returns false.
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // Unallocated gives 0. Otherwise the fold starts at 495 and wraps on overflow.
            // Example: one byte {3} gives (495*397)^3 = 196515^3 = 196512.
            return !Allocated
                ? 0
                : RawData.Aggregate(495, (current, item) => unchecked(( current * 397 ) ^ item));
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            // Lengths are compared before indexing, so value[index] stays in range. Any mismatched
            // byte makes the result false.
            return RawData.Length == value.Length
                   && !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}

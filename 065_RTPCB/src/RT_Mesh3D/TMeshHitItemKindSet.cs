/*
 * Wraps a set of TMeshHitItemKind values in a struct whose RawData byte array holds the encoding,
 * and hands every operation to Basic.SetConverter<TMeshHitItemKind>. The +, - and * operators give
 * union, difference and intersection by creating an empty result and letting the converter fill
 * its array by ref. A default instance has null RawData, so Allocated is false; equality then
 * fails when either side is unallocated, and the hash code is 0. Set and Unset update this
 * instance's RawData through a ref, while the operators always return a new set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_Mesh3D
{
    public struct TMeshHitItemKindSet
    {
        /// <summary>
        /// When marshaled, RawData is laid out inline as a fixed one-byte array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;
        
        public TMeshHitItemKindSet(params TMeshHitItemKind[] values)
        {
            RawData = Basic.SetConverter<TMeshHitItemKind>.SetToByteArray(values);
        }

        /// <summary>
        /// Assigns source.RawData directly, with no conversion step here.
        /// </summary>
        public static implicit operator TMeshHitItemKindSet(Basic.SetWrapper<TMeshHitItemKind> source)
        {
            return new TMeshHitItemKindSet
            {
                RawData = source.RawData
            };
        }

        public static bool operator ==(TMeshHitItemKindSet left, TMeshHitItemKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TMeshHitItemKindSet left, TMeshHitItemKindSet right)
        {
            return !left.Equals(right);
        }

        public static TMeshHitItemKindSet operator +(TMeshHitItemKindSet left, TMeshHitItemKindSet right)
        {
            var result = new TMeshHitItemKindSet();
            // result.RawData starts null; passing it by ref lets Union assign the combined array.
            Basic.SetConverter<TMeshHitItemKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMeshHitItemKindSet operator -(TMeshHitItemKindSet left, TMeshHitItemKindSet right)
        {
            var result = new TMeshHitItemKindSet();
            Basic.SetConverter<TMeshHitItemKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMeshHitItemKindSet operator *(TMeshHitItemKindSet left, TMeshHitItemKindSet right)
        {
            var result = new TMeshHitItemKindSet();
            Basic.SetConverter<TMeshHitItemKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Because this is a struct, calling Set on a copy leaves the original unchanged.
        /// </summary>
        public void Set(TMeshHitItemKind value)
        {
            Basic.SetConverter<TMeshHitItemKind>.SetValue(value, ref this.RawData);
        }

        public void Unset(TMeshHitItemKind value)
        {
            Basic.SetConverter<TMeshHitItemKind>.UnsetValue(value, ref this.RawData);
        }

        public TMeshHitItemKind[] GetValues()
        {
            return Basic.SetConverter<TMeshHitItemKind>.ByteArrayToSet(this.RawData);
        }

        public bool ContainsValue(TMeshHitItemKind value)
        {
            return Basic.SetConverter<TMeshHitItemKind>.ContainsValue((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return (obj is TMeshHitItemKindSet && Equals((TMeshHitItemKindSet)obj));
        }

        /// <summary>
        /// Any two sets compare unequal unless both have RawData, even two default ones; == and !=
        /// inherit this.
        /// </summary>
        public bool Equals(TMeshHitItemKindSet value)
        {
            // Can't process uninitialized sets.
            if (!Allocated || !value.Allocated) return false;
            else return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0; // Safeguard against invocation in uninitialized sets
            else
            {
                // Folds each byte into a seed of 495: for RawData {1}, 495 * 397 = 196515, then
                // 196515 ^ 1 = 196514.
                return this.RawData.Aggregate(495, (current, item) => ((current * 397) ^ item));
            }
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Called only after Equals has confirmed both arrays exist; arrays of different length are
        /// never equal, even when the extra bytes are zero.
        /// </summary>
        bool RawDataEquals(byte[] value)
        {
            // Compare the set lengths first
            if (this.RawData.Length != value.Length) return false;

            // Check each byte-element for match
            return !this.RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}

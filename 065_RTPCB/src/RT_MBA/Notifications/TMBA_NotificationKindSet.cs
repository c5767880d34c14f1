/*
 * Holds a set of TMBA_NotificationKind values as a raw byte array of flags and gives it set
 * arithmetic and value equality. Building, combining, testing and listing members are all passed
 * to Basic.SetConverter, while equality and hashing work on the bytes directly. A default instance
 * has a null RawData, which Allocated reports, and such a set never equals anything, not even
 * itself.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_MBA.Notifications
{
    public struct TMBA_NotificationKindSet
    {
        /// <summary>
        /// Marshalled as a fixed array of two bytes, so interop sees exactly two bytes of flags (sixteen kinds).
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] RawData;
        
        /// <summary>
        /// The array is built once from the given kinds; with no arguments it is whatever
        /// SetToByteArray returns for an empty list.
        /// </summary>
        public TMBA_NotificationKindSet(params TMBA_NotificationKind[] values)
        {
            RawData = Basic.SetConverter<TMBA_NotificationKind>.SetToByteArray(values);
        }

        public static implicit operator TMBA_NotificationKindSet(Basic.SetWrapper<TMBA_NotificationKind> source)
        {
            return new TMBA_NotificationKindSet
            {
                RawData = source.RawData
            };
        }

        public static bool operator ==(TMBA_NotificationKindSet left, TMBA_NotificationKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TMBA_NotificationKindSet left, TMBA_NotificationKindSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Each operator starts from a default result whose RawData is null and passes it by ref,
        /// so the converter supplies the array; + is the union, - removes right's kinds from
        /// left's, * keeps the shared ones.
        /// </summary>
        public static TMBA_NotificationKindSet operator +(TMBA_NotificationKindSet left, TMBA_NotificationKindSet right)
        {
            var result = new TMBA_NotificationKindSet();
            Basic.SetConverter<TMBA_NotificationKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMBA_NotificationKindSet operator -(TMBA_NotificationKindSet left, TMBA_NotificationKindSet right)
        {
            var result = new TMBA_NotificationKindSet();
            Basic.SetConverter<TMBA_NotificationKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TMBA_NotificationKindSet operator *(TMBA_NotificationKindSet left, TMBA_NotificationKindSet right)
        {
            var result = new TMBA_NotificationKindSet();
            Basic.SetConverter<TMBA_NotificationKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// RawData goes by ref so the converter can replace the array. As this is a struct, Set and
        /// Unset change only the copy they are called on; a set read from a collection or a
        /// readonly field keeps its old flags.
        /// </summary>
        public void Set(TMBA_NotificationKind value)
        {
            Basic.SetConverter<TMBA_NotificationKind>.SetValue(value, ref this.RawData);
        }

        public void Unset(TMBA_NotificationKind value)
        {
            Basic.SetConverter<TMBA_NotificationKind>.UnsetValue(value, ref this.RawData);
        }

        public TMBA_NotificationKind[] GetValues()
        {
            return Basic.SetConverter<TMBA_NotificationKind>.ByteArrayToSet(this.RawData);
        }

        public bool ContainsValue(TMBA_NotificationKind value)
        {
            return Basic.SetConverter<TMBA_NotificationKind>.ContainsValue((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return (obj is TMBA_NotificationKindSet && Equals((TMBA_NotificationKindSet)obj));
        }

        /// <summary>
        /// An unallocated side always gives false, so default(TMBA_NotificationKindSet) ==
        /// default(TMBA_NotificationKindSet) is false.
        /// </summary>
        public bool Equals(TMBA_NotificationKindSet value)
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
                // Folds the bytes from a seed of 495: for RawData {1, 0}, 495 * 397 = 196515, xor
                // 1 gives 196514, then 196514 * 397 = 78016058, xor 0 leaves 78016058.
                return this.RawData.Aggregate(495, (current, item) => ((current * 397) ^ item));
            }
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Called only after Equals has checked that both arrays exist; arrays of different lengths
        /// are unequal even when the extra bytes are zero.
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

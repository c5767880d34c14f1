/*
 * Defines two set structs for violation reports, TReportOptionSet and TViolationReportOptionsSet.
 * Each stores its enum values in a byte array marshaled inline as one byte. Both have the same
 * shape: constructors and mutators hand RawData to SetConverter, while equality, the operators and
 * GetHashCode compare or fold those bytes.
 */
using System.Runtime.InteropServices;
using System.Linq;
using Basic;

namespace ViolationReportDefs
{
    /// <summary>
    /// This is a mutable value type. Copies made by assignment carry the same RawData reference, so
    /// whether Set on one copy shows in another depends on whether SetConverter edits the array in
    /// place or replaces it.
    /// </summary>
    public struct TReportOptionSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TReportOptionSet(params TReportOption[] values)
        {
            RawData = SetConverter<TReportOption>.SetToByteArray(values);
        }

        public static implicit operator TReportOptionSet(SetWrapper<TReportOption> source)
        {
            TReportOptionSet result = new TReportOptionSet();
            result.RawData = source.RawData;
            return result;
        }

        public static bool operator ==(TReportOptionSet left, TReportOptionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TReportOptionSet left, TReportOptionSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Set and Unset pass RawData by ref without allocating it first, so a null array is left
        /// for SetConverter to handle.
        /// </summary>
        public void Set(TReportOption value)
        {
            SetConverter<TReportOption>.SetValue(value, ref RawData);
        }

        public void Unset(TReportOption value)
        {
            SetConverter<TReportOption>.UnsetValue(value, ref RawData);
        }

        public TReportOption[] GetValues()
        {
            return SetConverter<TReportOption>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TReportOption value)
        {
            return SetConverter<TReportOption>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is TReportOptionSet) && Equals((TReportOptionSet)obj);
        }

        /// <summary>
        /// Requires both sides to be allocated and then compares bytes, so x.Equals(x) is false
        /// when x is a default instance.
        /// </summary>
        public bool Equals(TReportOptionSet value)
        {
            if (!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
            {
                return 0;
            }
            // Folds the bytes from first to last, so order matters: {1,2} gives 78016056 after the
            // loop while {2,1} gives 78015660.
            return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ (byte)item));
        }

        public bool Allocated { get { return (RawData != null); } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => !Equals(item, (value[index]))).Any();
        }
    }

    public struct TViolationReportOptionsSet
    {
        /// <summary>
        /// Only the unmanaged layout is fixed at one byte; nothing in this struct limits how many
        /// bytes RawData holds in managed code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TViolationReportOptionsSet(params TViolationReportOptions[] values)
        {
            RawData = SetConverter<TViolationReportOptions>.SetToByteArray(values);
        }

        /// <summary>
        /// Makes a SetWrapper&lt;TViolationReportOptions&gt; usable wherever this struct is
        /// expected, such as a method argument, without an explicit cast.
        /// </summary>
        public static implicit operator TViolationReportOptionsSet(SetWrapper<TViolationReportOptions> source)
        {
            TViolationReportOptionsSet result = new TViolationReportOptionsSet();
            result.RawData = source.RawData;
            return result;
        }

        public static bool operator ==(TViolationReportOptionsSet left, TViolationReportOptionsSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TViolationReportOptionsSet left, TViolationReportOptionsSet right)
        {
            return !left.Equals(right);
        }

        public void Set(TViolationReportOptions value)
        {
            SetConverter<TViolationReportOptions>.SetValue(value, ref RawData);
        }

        public void Unset(TViolationReportOptions value)
        {
            SetConverter<TViolationReportOptions>.UnsetValue(value, ref RawData);
        }

        public TViolationReportOptions[] GetValues()
        {
            // Returns whatever ByteArrayToSet yields for RawData, even when RawData is null, since
            // no Allocated check is made here.
            return SetConverter<TViolationReportOptions>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TViolationReportOptions value)
        {
            return SetConverter<TViolationReportOptions>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Unboxes before comparing so that the typed overload, not this one, deals with null
            // arrays.
            return (obj is TViolationReportOptionsSet) && Equals((TViolationReportOptionsSet)obj);
        }

        public bool Equals(TViolationReportOptionsSet value)
        {
            if (!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
            {
                return 0;
            }
            // This is the same fold as in TReportOptionSet, so sets of the two types with equal
            // bytes share a hash; Equals still tells them apart by type.
            return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ (byte)item));
        }

        public bool Allocated { get { return (RawData != null); } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Compares index by index; the lengths already match, so value[index] stays in range.
            return !RawData.Where((item, index) => !Equals(item, (value[index]))).Any();
        }
    }

}

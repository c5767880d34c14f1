/*
 * Represents sets of TTaskUserActionType, TTaskStateType and TBrowseItemsOption members as a byte
 * array, RawData, which the Basic.SetConverter helpers build, read and combine. All three structs
 * have the same shape. Constructors and an implicit conversion from Basic.SetWrapper fill RawData.
 * The +, - and * operators hand a fresh result's RawData by ref to the converter's Union, Except
 * and Intersect. Set, Unset, GetValues and ContainsValue forward single-member work to the
 * converter. Equality and hashing work on the raw bytes, and a value whose RawData is null counts
 * as unallocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
namespace Rt_EDMS
{
    public struct TTaskUserActionTypes
    {
        /// <summary>
        /// For interop the array is marshaled inline as a fixed block of one byte. RawData stays
        /// null until a constructor, conversion or operator assigns it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;
        /// <summary>
        /// params lets callers list members directly, as in new TTaskUserActionTypes(a, b), and
        /// SetToByteArray turns that list into RawData.
        /// </summary>
        public TTaskUserActionTypes(params TTaskUserActionType[] values)
        {
            RawData = Basic.SetConverter<TTaskUserActionType>.SetToByteArray(values);
        }
        /// <summary>
        /// Takes the wrapper's RawData as it is, without passing through the converter.
        /// </summary>
        public static implicit operator TTaskUserActionTypes(Basic.SetWrapper<TTaskUserActionType> source)
        {
            return new TTaskUserActionTypes {RawData = source.RawData};
        }
        /// <summary>
        /// Both operators defer to Equals(TTaskUserActionTypes), so if either operand is
        /// unallocated, == yields false and != yields true.
        /// </summary>
        public static bool operator == (TTaskUserActionTypes left, TTaskUserActionTypes right)
        {
            return left.Equals(right);
        }
        public static bool operator != (TTaskUserActionTypes left, TTaskUserActionTypes right)
        {
            return !left.Equals(right);
        }
        public static TTaskUserActionTypes operator + (TTaskUserActionTypes left, TTaskUserActionTypes right)
        {
            // result starts as the default value with RawData null. Union receives that field by
            // ref, so the returned set holds whatever array Union stores there.
            TTaskUserActionTypes result = new TTaskUserActionTypes();
            Basic.SetConverter<TTaskUserActionType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TTaskUserActionTypes operator - (TTaskUserActionTypes left, TTaskUserActionTypes right)
        {
            TTaskUserActionTypes result = new TTaskUserActionTypes();
            // Same pattern as +, except that left is passed before right, so operand order reaches
            // Except unchanged.
            Basic.SetConverter<TTaskUserActionType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TTaskUserActionTypes operator * (TTaskUserActionTypes left, TTaskUserActionTypes right)
        {
            TTaskUserActionTypes result = new TTaskUserActionTypes();
            Basic.SetConverter<TTaskUserActionType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        /// <summary>
        /// RawData goes by ref, so the converter may replace the array. Because this is a struct, a
        /// replacement array lands only in this copy's field.
        /// </summary>
        public void Set(TTaskUserActionType value)
        {
            Basic.SetConverter<TTaskUserActionType>.SetValue(value, ref RawData);
        }
        public void Unset(TTaskUserActionType value)
        {
            Basic.SetConverter<TTaskUserActionType>.UnsetValue(value, ref RawData);
        }
        public TTaskUserActionType[] GetValues()
        {
            return Basic.SetConverter<TTaskUserActionType>.ByteArrayToSet(RawData);
        }
        public bool ContainsValue(TTaskUserActionType value)
        {
            // The member is given to the converter as its value cast to byte.
            return Basic.SetConverter<TTaskUserActionType>.ContainsValue((byte) value, RawData);
        }
        /// <summary>
        /// Returns false for null or any other type. A boxed value of this struct is unboxed and
        /// handled by the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TTaskUserActionTypes && Equals((TTaskUserActionTypes) obj);
        }
        public bool Equals(TTaskUserActionTypes value)
        {
            // An unallocated value equals nothing, not even another unallocated value or itself.
            if (!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }
        public override int GetHashCode()
        {
            // With no bytes to fold, an unallocated set hashes to 0.
            if (!Allocated)
            {
                return 0;
            }
            // Folds the bytes from seed 495, multiplying before the XOR because * binds tighter
            // than ^. For RawData {5}: 495*397 = 196515, and 196515 ^ 5 = 196518. unchecked lets
            // the product wrap on longer arrays.
            return unchecked(RawData.Aggregate(495, (current, item) => current*397 ^ item));
        }
        /// <summary>
        /// False for the default value, such as the fresh result inside each operator, until an
        /// array is assigned.
        /// </summary>
        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }
        /// <summary>
        /// Reached only once both sides are allocated. Lengths must match first, then bytes are
        /// compared by position: {1,2} vs {1,3} differs at index 1, while {1} vs {1,0} fails on
        /// length alone.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => (item != value[index])).Any();
        }
    }
    public struct TTaskStateTypes
    {
        /// <summary>
        /// Marshaled inline as one byte, as in TTaskUserActionTypes, and null until assigned.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;
        /// <summary>
        /// SetToByteArray builds RawData from any number of TTaskStateType members, including none.
        /// </summary>
        public TTaskStateTypes(params TTaskStateType[] values)
        {
            RawData = Basic.SetConverter<TTaskStateType>.SetToByteArray(values);
        }
        public static implicit operator TTaskStateTypes(Basic.SetWrapper<TTaskStateType> source)
        {
            return new TTaskStateTypes {RawData = source.RawData};
        }
        /// <summary>
        /// Inherits the Equals rule that an unallocated operand never compares equal.
        /// </summary>
        public static bool operator == (TTaskStateTypes left, TTaskStateTypes right)
        {
            return left.Equals(right);
        }
        public static bool operator != (TTaskStateTypes left, TTaskStateTypes right)
        {
            return !left.Equals(right);
        }
        public static TTaskStateTypes operator + (TTaskStateTypes left, TTaskStateTypes right)
        {
            TTaskStateTypes result = new TTaskStateTypes();
            // The converter writes the union into the default result's RawData through the ref
            // argument.
            Basic.SetConverter<TTaskStateType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TTaskStateTypes operator - (TTaskStateTypes left, TTaskStateTypes right)
        {
            TTaskStateTypes result = new TTaskStateTypes();
            Basic.SetConverter<TTaskStateType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TTaskStateTypes operator * (TTaskStateTypes left, TTaskStateTypes right)
        {
            TTaskStateTypes result = new TTaskStateTypes();
            Basic.SetConverter<TTaskStateType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        /// <summary>
        /// Set and Unset pass RawData by ref, so either may swap the array held by this copy of the
        /// struct.
        /// </summary>
        public void Set(TTaskStateType value)
        {
            Basic.SetConverter<TTaskStateType>.SetValue(value, ref RawData);
        }
        public void Unset(TTaskStateType value)
        {
            Basic.SetConverter<TTaskStateType>.UnsetValue(value, ref RawData);
        }
        public TTaskStateType[] GetValues()
        {
            return Basic.SetConverter<TTaskStateType>.ByteArrayToSet(RawData);
        }
        public bool ContainsValue(TTaskStateType value)
        {
            // The TTaskStateType is cast to byte before the lookup.
            return Basic.SetConverter<TTaskStateType>.ContainsValue((byte) value, RawData);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TTaskStateTypes && Equals((TTaskStateTypes) obj);
        }
        public bool Equals(TTaskStateTypes value)
        {
            // Unallocated on either side means unequal, so default(TTaskStateTypes) ==
            // default(TTaskStateTypes) is false.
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
            // Same fold as the other structs: seed 495, then current*397 ^ item for each byte,
            // wrapping unchecked.
            return unchecked(RawData.Aggregate(495, (current, item) => current*397 ^ item));
        }
        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }
        /// <summary>
        /// Positional byte comparison after a length check. The Where/Any pair stops at the first
        /// mismatching index.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => (item != value[index])).Any();
        }
    }
    public struct TBrowseItemsOptionSet
    {
        /// <summary>
        /// RawData follows the same one-byte inline marshaling and null-until-assigned rule as the
        /// other set types.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1)]
        public byte[] RawData;
        public TBrowseItemsOptionSet(params TBrowseItemsOption[] values)
        {
            // Builds RawData from the listed TBrowseItemsOption members through SetToByteArray.
            RawData = Basic.SetConverter<TBrowseItemsOption>.SetToByteArray(values);
        }
        /// <summary>
        /// Accepts a Basic.SetWrapper of TBrowseItemsOption and keeps its RawData without
        /// conversion.
        /// </summary>
        public static implicit operator TBrowseItemsOptionSet(Basic.SetWrapper<TBrowseItemsOption> source)
        {
            return new TBrowseItemsOptionSet {RawData = source.RawData};
        }
        /// <summary>
        /// Uses the typed Equals, so two unallocated option sets are unequal here as well.
        /// </summary>
        public static bool operator == (TBrowseItemsOptionSet left, TBrowseItemsOptionSet right)
        {
            return left.Equals(right);
        }
        public static bool operator != (TBrowseItemsOptionSet left, TBrowseItemsOptionSet right)
        {
            return !left.Equals(right);
        }
        public static TBrowseItemsOptionSet operator + (TBrowseItemsOptionSet left, TBrowseItemsOptionSet right)
        {
            TBrowseItemsOptionSet result = new TBrowseItemsOptionSet();
            Basic.SetConverter<TBrowseItemsOption>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TBrowseItemsOptionSet operator - (TBrowseItemsOptionSet left, TBrowseItemsOptionSet right)
        {
            TBrowseItemsOptionSet result = new TBrowseItemsOptionSet();
            Basic.SetConverter<TBrowseItemsOption>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public static TBrowseItemsOptionSet operator * (TBrowseItemsOptionSet left, TBrowseItemsOptionSet right)
        {
            TBrowseItemsOptionSet result = new TBrowseItemsOptionSet();
            // Intersect fills the new result's RawData from left and right, passed in that order.
            Basic.SetConverter<TBrowseItemsOption>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
        public void Set(TBrowseItemsOption value)
        {
            Basic.SetConverter<TBrowseItemsOption>.SetValue(value, ref RawData);
        }
        public void Unset(TBrowseItemsOption value)
        {
            Basic.SetConverter<TBrowseItemsOption>.UnsetValue(value, ref RawData);
        }
        public TBrowseItemsOption[] GetValues()
        {
            // Whatever the converter decodes from RawData is returned as a TBrowseItemsOption
            // array.
            return Basic.SetConverter<TBrowseItemsOption>.ByteArrayToSet(RawData);
        }
        public bool ContainsValue(TBrowseItemsOption value)
        {
            // The option's value reaches the converter as a byte.
            return Basic.SetConverter<TBrowseItemsOption>.ContainsValue((byte) value, RawData);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TBrowseItemsOptionSet && Equals((TBrowseItemsOptionSet) obj);
        }
        public bool Equals(TBrowseItemsOptionSet value)
        {
            // Both sides must be allocated before any bytes are compared.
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
            // An option set holding bytes {5} hashes to 196518, matching the same bytes in the
            // other set types.
            return unchecked(RawData.Aggregate(495, (current, item) => current*397 ^ item));
        }
        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }
        /// <summary>
        /// Unequal lengths return false at once, and otherwise the first differing byte decides.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => (item != value[index])).Any();
        }
    }
}

/*
 * Each struct here is a fixed-size bit-flag set over one enum, with its bits kept in a byte array
 * that the marshaller lays out inline, so the set can cross into native code. Each struct hands
 * the bit work to SetConverter for its enum: building from values, the +, - and * operators,
 * adding or removing one member, listing the members and testing one. Equality and hashing are
 * done locally by comparing raw bytes. A set whose array is still null counts as unallocated and
 * equals nothing. TRuleSetReference instead exposes a rule set through a pointer, wrapped in a
 * pointer-only Data struct.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Set of TLogicalDrawingMode values stored in one marshalled byte. A default instance, made
    /// without the constructor or a conversion, has a null RawData and reports Allocated as false.
    /// </summary>
    public struct TLogicalDrawingModeSet
    {
        /// <summary>
        /// Marshalled inline as SizeConst bytes, so the array is expected to hold exactly one byte
        /// whenever the struct is passed to native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        /// <summary>
        /// The array comes entirely from SetConverter. With no arguments, params supplies an empty
        /// array rather than null, so this differs from the default struct, whose RawData stays
        /// null.
        /// </summary>
        public TLogicalDrawingModeSet(params TLogicalDrawingMode[] values)
        {
            RawData = SetConverter<TLogicalDrawingMode>.SetToByteArray(values);
        }

        /// <summary>
        /// Takes the wrapper's RawData as it stands, with no length or null check, so the wrapper
        /// must already carry bytes sized for this set.
        /// </summary>
        public static implicit operator TLogicalDrawingModeSet(SetWrapper<TLogicalDrawingMode> source)
        {
            return new TLogicalDrawingModeSet { RawData = source.RawData };
        }

        /// <summary>
        /// Both operators go through Equals(TLogicalDrawingModeSet), so == gives false whenever
        /// either side is unallocated, and otherwise the byte arrays decide.
        /// </summary>
        public static bool operator ==(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right) => left.Equals(right);
        public static bool operator !=(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right) => !left.Equals(right);
        /// <summary>
        /// The result starts with RawData null and is passed by ref, so the converter's Union is
        /// what gives the result its array. This method passes the operands' arrays on without
        /// touching them.
        /// </summary>
        public static TLogicalDrawingModeSet operator +(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right)
        {
            TLogicalDrawingModeSet result = new TLogicalDrawingModeSet();
            SetConverter<TLogicalDrawingMode>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Calls the converter's Except with left before right, so swapping the operands is not
        /// expected to give the same set.
        /// </summary>
        public static TLogicalDrawingModeSet operator -(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right)
        {
            TLogicalDrawingModeSet result = new TLogicalDrawingModeSet();
            SetConverter<TLogicalDrawingMode>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Intersection follows the same fresh-result pattern as + and -: a new struct whose array
        /// the converter assigns through ref.
        /// </summary>
        public static TLogicalDrawingModeSet operator *(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right)
        {
            TLogicalDrawingModeSet result = new TLogicalDrawingModeSet();
            SetConverter<TLogicalDrawingMode>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// RawData goes by ref, so the converter may write bytes in place or assign a new array.
        /// Copies of this struct hold the same array reference, so in-place writes show in every
        /// copy, while a replaced array shows only in this one.
        /// </summary>
        public void Set(TLogicalDrawingMode value)
        {
            SetConverter<TLogicalDrawingMode>.SetValue(value, ref RawData);
        }

        /// <summary>
        /// Removal with the same by-ref sharing rules between struct copies as Set.
        /// </summary>
        public void Unset(TLogicalDrawingMode value)
        {
            SetConverter<TLogicalDrawingMode>.UnsetValue(value, ref RawData);
        }

        /// <summary>
        /// Allocated is not checked here, so a default instance hands a null array straight to the
        /// converter.
        /// </summary>
        public TLogicalDrawingMode[] GetValues()
        {
            return SetConverter<TLogicalDrawingMode>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The enum is cast to byte before the lookup, so its underlying value must fit 0 to 255.
        /// Set and Unset, by contrast, pass the enum itself.
        /// </summary>
        public bool ContainsValue(TLogicalDrawingMode value)
        {
            return SetConverter<TLogicalDrawingMode>.ContainsValue((byte)value, RawData);
        }


        /// <summary>
        /// Null and values of any other type give false. A boxed set of this type is unboxed and
        /// compared by bytes.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TLogicalDrawingModeSet && Equals((TLogicalDrawingModeSet)obj);
        }

        /// <summary>
        /// An unallocated set on either side makes the result false, so a default instance is not
        /// equal even to itself.
        /// </summary>
        public bool Equals(TLogicalDrawingModeSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Seeds 495, then for each byte multiplies by 397 and XORs in the byte. For {0x05}:
        /// 495*397 = 196515, and 196515 ^ 5 = 196518. Unallocated sets hash to 0. Equal byte arrays
        /// always hash alike, which keeps this in step with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        /// <summary>
        /// True once RawData holds an array of any length. Null means no value at all rather than
        /// an empty set.
        /// </summary>
        public bool Allocated => RawData != null;

        /// <summary>
        /// Only reached after both arrays are known to be non-null. The length test comes first, so
        /// the indexed lambda never reads past the end of value. After that, any byte that differs
        /// at the same index makes the sets unequal.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// This flag set of TRuleKind works like TLogicalDrawingModeSet but has a wider, twelve-byte
    /// storage area.
    /// </summary>
    public struct TRuleSet
    {
        /// <summary>
        /// Twelve bytes of raw bits (one a rule kind) back this set, unlike the one-byte sets in
        /// this file. Any array handed to native code must match this length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] RawData;

        /// <summary>
        /// Nothing here pads or trims the converter's array to the twelve bytes the layout
        /// declares.
        /// </summary>
        public TRuleSet(params TRuleKind[] values)
        {
            RawData = SetConverter<TRuleKind>.SetToByteArray(values);
        }

        public static implicit operator TRuleSet(SetWrapper<TRuleKind> source)
        {
            return new TRuleSet { RawData = source.RawData };
        }

        public static bool operator ==(TRuleSet left, TRuleSet right) => left.Equals(right);
        public static bool operator !=(TRuleSet left, TRuleSet right) => !left.Equals(right);
        /// <summary>
        /// Each operator leaves both operands untouched in this method and returns a new struct
        /// whose RawData the converter assigns through ref. How operands of different lengths are
        /// combined is left to SetConverter&lt;TRuleKind&gt;.
        /// </summary>
        public static TRuleSet operator +(TRuleSet left, TRuleSet right)
        {
            TRuleSet result = new TRuleSet();
            SetConverter<TRuleKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TRuleSet operator -(TRuleSet left, TRuleSet right)
        {
            TRuleSet result = new TRuleSet();
            SetConverter<TRuleKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TRuleSet operator *(TRuleSet left, TRuleSet right)
        {
            TRuleSet result = new TRuleSet();
            SetConverter<TRuleKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Works on this struct's own field. When the set is read through a property, the call runs
        /// on the returned copy.
        /// </summary>
        public void Set(TRuleKind value)
        {
            SetConverter<TRuleKind>.SetValue(value, ref RawData);
        }

        public void Unset(TRuleKind value)
        {
            SetConverter<TRuleKind>.UnsetValue(value, ref RawData);
        }

        public TRuleKind[] GetValues()
        {
            return SetConverter<TRuleKind>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// Twelve bytes give 96 bits, so with one bit per rule kind only values 0 to 95 have a
        /// place, even though the byte cast admits up to 255.
        /// </summary>
        public bool ContainsValue(TRuleKind value)
        {
            return SetConverter<TRuleKind>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TRuleSet && Equals((TRuleSet)obj);
        }

        /// <summary>
        /// Same rule as the one-byte sets: either side unallocated means not equal, including a
        /// default TRuleSet compared with itself.
        /// </summary>
        public bool Equals(TRuleSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// The loop covers all twelve bytes. From the third byte on, the running value passes int
        /// range: 196515*397 is about 78 million, and times 397 again it exceeds two billion. The
        /// result therefore relies on C#'s default unchecked wrapping.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        /// <summary>
        /// When the lengths agree, Any stops at the first differing byte, so equal sets scan all
        /// twelve positions and unequal ones may stop early.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// Rule set reached through the Pointer that the SetReference&lt;TRuleKind&gt; base provides,
    /// instead of through inline bytes.
    /// </summary>
    public class TRuleSetReference : SetReference<TRuleKind>
    {
        /// <summary>
        /// Passes the values straight to the base constructor. Whatever sits behind Pointer is set
        /// up there.
        /// </summary>
        public TRuleSetReference(params TRuleKind[] values) : base(values) { }

        /// <summary>
        /// Copies only the address into Data. The returned struct holds no reference to source, so
        /// it does not keep source alive while the address is in use.
        /// </summary>
        public static implicit operator Data(TRuleSetReference source)
        {
            return new Data { Pointer = source.Pointer };
        }

        /// <summary>
        /// A struct with a single nint field, so its size and layout are those of one native
        /// pointer.
        /// </summary>
        public struct Data
        {
            public nint Pointer;

            /// <summary>
            /// Reads the members back by passing the stored address to the base's static GetValues.
            /// No SetReference instance is involved, so this works from any Data value holding an
            /// address.
            /// </summary>
            public TRuleKind[] GetValues()
            {
                return SetReference<TRuleKind>.GetValues(Pointer);
            }
        }
    }

    /// <summary>
    /// One-byte flag set over TTestpointAllowedSide, with the same layout and operations as
    /// TLogicalDrawingModeSet.
    /// </summary>
    public struct TTestpointAllowedSideSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TTestpointAllowedSideSet(params TTestpointAllowedSide[] values)
        {
            RawData = SetConverter<TTestpointAllowedSide>.SetToByteArray(values);
        }

        /// <summary>
        /// Lets a SetWrapper&lt;TTestpointAllowedSide&gt; be used directly where this struct is
        /// expected. Nothing is validated on the way.
        /// </summary>
        public static implicit operator TTestpointAllowedSideSet(SetWrapper<TTestpointAllowedSide> source)
        {
            return new TTestpointAllowedSideSet { RawData = source.RawData };
        }

        public static bool operator ==(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right) => left.Equals(right);
        public static bool operator !=(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right) => !left.Equals(right);
        public static TTestpointAllowedSideSet operator +(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right)
        {
            TTestpointAllowedSideSet result = new TTestpointAllowedSideSet();
            SetConverter<TTestpointAllowedSide>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Asymmetric: the converter's Except receives left first, so a - b and b - a are computed
        /// differently.
        /// </summary>
        public static TTestpointAllowedSideSet operator -(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right)
        {
            TTestpointAllowedSideSet result = new TTestpointAllowedSideSet();
            SetConverter<TTestpointAllowedSide>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TTestpointAllowedSideSet operator *(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right)
        {
            TTestpointAllowedSideSet result = new TTestpointAllowedSideSet();
            SetConverter<TTestpointAllowedSide>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TTestpointAllowedSide value)
        {
            SetConverter<TTestpointAllowedSide>.SetValue(value, ref RawData);
        }

        public void Unset(TTestpointAllowedSide value)
        {
            SetConverter<TTestpointAllowedSide>.UnsetValue(value, ref RawData);
        }

        public TTestpointAllowedSide[] GetValues()
        {
            return SetConverter<TTestpointAllowedSide>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The byte cast limits member values to 0 to 255. A default instance passes a null array
        /// to the converter.
        /// </summary>
        public bool ContainsValue(TTestpointAllowedSide value)
        {
            return SetConverter<TTestpointAllowedSide>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TTestpointAllowedSideSet && Equals((TTestpointAllowedSideSet)obj);
        }

        /// <summary>
        /// Equality is byte-wise, so arrays of different lengths compare unequal even if they
        /// decode to the same members.
        /// </summary>
        public bool Equals(TTestpointAllowedSideSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// For {0x03}: 495*397 = 196515, and 196515 ^ 3 = 196512, since the low bits 011 cancel. An
        /// unallocated set gives 0 without running the loop.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// One-byte flag set over TScopeObjectId values, marshalled inline like the other one-byte sets
    /// here.
    /// </summary>
    public struct TScopeObjectSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TScopeObjectSet(params TScopeObjectId[] values)
        {
            RawData = SetConverter<TScopeObjectId>.SetToByteArray(values);
        }

        /// <summary>
        /// Adopts the wrapper's array without checking its length.
        /// </summary>
        public static implicit operator TScopeObjectSet(SetWrapper<TScopeObjectId> source)
        {
            return new TScopeObjectSet { RawData = source.RawData };
        }

        public static bool operator ==(TScopeObjectSet left, TScopeObjectSet right) => left.Equals(right);
        public static bool operator !=(TScopeObjectSet left, TScopeObjectSet right) => !left.Equals(right);
        /// <summary>
        /// Union into a fresh struct. The operands are passed by value, so this method cannot
        /// replace their RawData fields.
        /// </summary>
        public static TScopeObjectSet operator +(TScopeObjectSet left, TScopeObjectSet right)
        {
            TScopeObjectSet result = new TScopeObjectSet();
            SetConverter<TScopeObjectId>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TScopeObjectSet operator -(TScopeObjectSet left, TScopeObjectSet right)
        {
            TScopeObjectSet result = new TScopeObjectSet();
            SetConverter<TScopeObjectId>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TScopeObjectSet operator *(TScopeObjectSet left, TScopeObjectSet right)
        {
            TScopeObjectSet result = new TScopeObjectSet();
            SetConverter<TScopeObjectId>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// When this struct is reached through a property, Set runs on the returned copy. The owner
        /// sees the change only if the converter writes into the shared array rather than assigning
        /// a new one.
        /// </summary>
        public void Set(TScopeObjectId value)
        {
            SetConverter<TScopeObjectId>.SetValue(value, ref RawData);
        }

        public void Unset(TScopeObjectId value)
        {
            SetConverter<TScopeObjectId>.UnsetValue(value, ref RawData);
        }

        public TScopeObjectId[] GetValues()
        {
            return SetConverter<TScopeObjectId>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// Unlike Set, this call passes the value as a byte, so its underlying value must fit 0 to
        /// 255.
        /// </summary>
        public bool ContainsValue(TScopeObjectId value)
        {
            return SetConverter<TScopeObjectId>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The is test guards the unboxing cast, so a different set type with identical bytes,
            // such as TRegionKindSet, never equals this one.
            return obj is TScopeObjectSet && Equals((TScopeObjectSet)obj);
        }

        public bool Equals(TScopeObjectSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        /// <summary>
        /// Lengths are compared first, so the indexed read of value stays in range.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// One-byte flag set over TRegionKind values. A default instance is unallocated until a
    /// constructor, conversion or operator gives it an array.
    /// </summary>
    public struct TRegionKindSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TRegionKindSet(params TRegionKind[] values)
        {
            RawData = SetConverter<TRegionKind>.SetToByteArray(values);
        }

        /// <summary>
        /// The wrapper's RawData is taken as is, so a null there yields an unallocated set.
        /// </summary>
        public static implicit operator TRegionKindSet(SetWrapper<TRegionKind> source)
        {
            return new TRegionKindSet { RawData = source.RawData };
        }

        public static bool operator ==(TRegionKindSet left, TRegionKindSet right) => left.Equals(right);
        public static bool operator !=(TRegionKindSet left, TRegionKindSet right) => !left.Equals(right);
        /// <summary>
        /// The result's array comes from the converter's Union through ref, and the operands are
        /// only passed along.
        /// </summary>
        public static TRegionKindSet operator +(TRegionKindSet left, TRegionKindSet right)
        {
            TRegionKindSet result = new TRegionKindSet();
            SetConverter<TRegionKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TRegionKindSet operator -(TRegionKindSet left, TRegionKindSet right)
        {
            TRegionKindSet result = new TRegionKindSet();
            SetConverter<TRegionKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TRegionKindSet operator *(TRegionKindSet left, TRegionKindSet right)
        {
            TRegionKindSet result = new TRegionKindSet();
            SetConverter<TRegionKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TRegionKind value)
        {
            SetConverter<TRegionKind>.SetValue(value, ref RawData);
        }

        /// <summary>
        /// Removal through the converter by ref, with the same sharing rules between struct copies
        /// as Set.
        /// </summary>
        public void Unset(TRegionKind value)
        {
            SetConverter<TRegionKind>.UnsetValue(value, ref RawData);
        }

        /// <summary>
        /// Decoding is left to the converter. An unallocated set reaches it with a null array.
        /// </summary>
        public TRegionKind[] GetValues()
        {
            return SetConverter<TRegionKind>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TRegionKind value)
        {
            return SetConverter<TRegionKind>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TRegionKindSet && Equals((TRegionKindSet)obj);
        }

        /// <summary>
        /// False if either array is null. Otherwise the result rests on a byte-by-byte comparison
        /// of equal-length arrays.
        /// </summary>
        public bool Equals(TRegionKindSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Equal sets give equal hashes because both the hash and Equals read only the raw bytes.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// One-byte flag set over T3DModelType values, with the same operations and equality rules as
    /// the other one-byte sets.
    /// </summary>
    public struct TSetOf3DModelType
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TSetOf3DModelType(params T3DModelType[] values)
        {
            RawData = SetConverter<T3DModelType>.SetToByteArray(values);
        }

        public static implicit operator TSetOf3DModelType(SetWrapper<T3DModelType> source)
        {
            return new TSetOf3DModelType { RawData = source.RawData };
        }

        public static bool operator ==(TSetOf3DModelType left, TSetOf3DModelType right) => left.Equals(right);
        public static bool operator !=(TSetOf3DModelType left, TSetOf3DModelType right) => !left.Equals(right);
        /// <summary>
        /// Builds a new struct instead of changing either operand, so a + b leaves a and b as they
        /// were in this method.
        /// </summary>
        public static TSetOf3DModelType operator +(TSetOf3DModelType left, TSetOf3DModelType right)
        {
            TSetOf3DModelType result = new TSetOf3DModelType();
            SetConverter<T3DModelType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSetOf3DModelType operator -(TSetOf3DModelType left, TSetOf3DModelType right)
        {
            TSetOf3DModelType result = new TSetOf3DModelType();
            SetConverter<T3DModelType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSetOf3DModelType operator *(TSetOf3DModelType left, TSetOf3DModelType right)
        {
            TSetOf3DModelType result = new TSetOf3DModelType();
            SetConverter<T3DModelType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Mutates through ref on this struct's field, so calling it on a copy leaves the
        /// original's field in place.
        /// </summary>
        public void Set(T3DModelType value)
        {
            SetConverter<T3DModelType>.SetValue(value, ref RawData);
        }

        public void Unset(T3DModelType value)
        {
            SetConverter<T3DModelType>.UnsetValue(value, ref RawData);
        }

        public T3DModelType[] GetValues()
        {
            return SetConverter<T3DModelType>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The cast to byte limits usable member values to 0 to 255.
        /// </summary>
        public bool ContainsValue(T3DModelType value)
        {
            return SetConverter<T3DModelType>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TSetOf3DModelType && Equals((TSetOf3DModelType)obj);
        }

        /// <summary>
        /// A default TSetOf3DModelType compared with anything, itself included, gives false.
        /// </summary>
        public bool Equals(TSetOf3DModelType value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            // A single byte means one multiply and one XOR. For {0x05}: 196515 ^ 5 = 196518.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        /// <summary>
        /// Stops at the first differing byte. Equal-length arrays are required to get that far.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// One-byte flag set over TKeepoutObj values, marshalled inline as a single byte.
    /// </summary>
    public struct TKeepoutRestrictionsSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TKeepoutRestrictionsSet(params TKeepoutObj[] values)
        {
            RawData = SetConverter<TKeepoutObj>.SetToByteArray(values);
        }

        /// <summary>
        /// No length check on the adopted array, so a wrapper array of another size is carried into
        /// marshalling unchanged.
        /// </summary>
        public static implicit operator TKeepoutRestrictionsSet(SetWrapper<TKeepoutObj> source)
        {
            return new TKeepoutRestrictionsSet { RawData = source.RawData };
        }

        public static bool operator ==(TKeepoutRestrictionsSet left, TKeepoutRestrictionsSet right) => left.Equals(right);
        public static bool operator !=(TKeepoutRestrictionsSet left, TKeepoutRestrictionsSet right) => !left.Equals(right);
        public static TKeepoutRestrictionsSet operator +(TKeepoutRestrictionsSet left, TKeepoutRestrictionsSet right)
        {
            TKeepoutRestrictionsSet result = new TKeepoutRestrictionsSet();
            SetConverter<TKeepoutObj>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TKeepoutRestrictionsSet operator -(TKeepoutRestrictionsSet left, TKeepoutRestrictionsSet right)
        {
            TKeepoutRestrictionsSet result = new TKeepoutRestrictionsSet();
            SetConverter<TKeepoutObj>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TKeepoutRestrictionsSet operator *(TKeepoutRestrictionsSet left, TKeepoutRestrictionsSet right)
        {
            TKeepoutRestrictionsSet result = new TKeepoutRestrictionsSet();
            SetConverter<TKeepoutObj>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// The converter may write in place or replace the array through ref.
        /// </summary>
        public void Set(TKeepoutObj value)
        {
            SetConverter<TKeepoutObj>.SetValue(value, ref RawData);
        }

        public void Unset(TKeepoutObj value)
        {
            SetConverter<TKeepoutObj>.UnsetValue(value, ref RawData);
        }

        /// <summary>
        /// Returns whatever the converter decodes. Calling it on a default instance passes null.
        /// </summary>
        public TKeepoutObj[] GetValues()
        {
            return SetConverter<TKeepoutObj>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TKeepoutObj value)
        {
            return SetConverter<TKeepoutObj>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TKeepoutRestrictionsSet && Equals((TKeepoutRestrictionsSet)obj);
        }

        /// <summary>
        /// Both sides must be allocated. Two default instances are therefore unequal under == as
        /// well.
        /// </summary>
        public bool Equals(TKeepoutRestrictionsSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            // Hash seeded with 495 and mixed by 397 per byte. Unallocated sets return 0.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

    /// <summary>
    /// One-byte flag set over TDirection values, with the same one-byte layout and operations as
    /// the other sets here.
    /// </summary>
    public struct TDirectionSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TDirectionSet(params TDirection[] values)
        {
            RawData = SetConverter<TDirection>.SetToByteArray(values);
        }

        public static implicit operator TDirectionSet(SetWrapper<TDirection> source)
        {
            return new TDirectionSet { RawData = source.RawData };
        }

        public static bool operator ==(TDirectionSet left, TDirectionSet right) => left.Equals(right);
        public static bool operator !=(TDirectionSet left, TDirectionSet right) => !left.Equals(right);
        /// <summary>
        /// Union is done by SetConverter&lt;TDirection&gt; into a fresh result through ref.
        /// </summary>
        public static TDirectionSet operator +(TDirectionSet left, TDirectionSet right)
        {
            TDirectionSet result = new TDirectionSet();
            SetConverter<TDirection>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDirectionSet operator -(TDirectionSet left, TDirectionSet right)
        {
            TDirectionSet result = new TDirectionSet();
            SetConverter<TDirection>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDirectionSet operator *(TDirectionSet left, TDirectionSet right)
        {
            TDirectionSet result = new TDirectionSet();
            SetConverter<TDirection>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Adds a direction via the converter. Copies of this struct share the array unless the
        /// converter replaces it.
        /// </summary>
        public void Set(TDirection value)
        {
            SetConverter<TDirection>.SetValue(value, ref RawData);
        }

        public void Unset(TDirection value)
        {
            SetConverter<TDirection>.UnsetValue(value, ref RawData);
        }

        public TDirection[] GetValues()
        {
            return SetConverter<TDirection>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The direction is cast to byte, so its underlying value must lie in 0 to 255.
        /// </summary>
        public bool ContainsValue(TDirection value)
        {
            return SetConverter<TDirection>.ContainsValue((byte)value, RawData);
        }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TDirectionSet && Equals((TDirectionSet)obj);
        }

        /// <summary>
        /// An unallocated set on either side makes this false. Otherwise the bytes decide.
        /// </summary>
        public bool Equals(TDirectionSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            // Same mixing as the other sets. For {0x03}: 196515 ^ 3 = 196512.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (int)item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            // Reached only with both arrays non-null. The length check guards the indexed read of
            // value.
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}

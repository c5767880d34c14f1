/*
 * Holds rule and primitive constants and four set types used across the managed and unmanaged
 * boundary. TSetOfObjects, TSetOfRuleKinds and TSetOfRuleObjects are structs whose single RawData
 * byte array is marshaled inline at 4, 11 and 1 bytes. All three follow one pattern: construction,
 * union, difference, intersection and element access go through Basic.SetConverter for their enum,
 * while equality and hashing compare the raw bytes. TSetOfRuleKindsReference builds on
 * Basic.SetReference instead and hands out only a pointer, wrapped in a sequential Data struct
 * that can read the values back.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using PCBItf = PCBInterfaces;

namespace PCBInterfaces
{
	public class Consts
	{
		/// <summary>
		/// A negative sentinel, so it cannot collide with any real length of zero or more.
		/// </summary>
		public const int cInvalidAverageLength = -1;
		public const string cDefaultRuleSetName = "Default Rule Set";
		public const uint cPrimitiveLocalUniqueID_Undefined = 0; // Indicates that the primitive has no local unique ID allocated yet.
		/// <summary>
		/// Parameter key for the local unique ID; reading cPrimitiveLocalUniqueID_Undefined under
		/// it means no ID is allocated.
		/// </summary>
		public const string cParamName_LocalUniqueID = "LocalUniqueID";
	}
}

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TSetOfObjects
    {
        /// <summary>
        /// SizeConst = 4 lays this field out inline as four bytes, which gives the struct a fixed
        /// 4-byte unmanaged size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] RawData;

        #region Class Methods
        public TSetOfObjects(params TObjectId[] values)
        {
            // When called with no arguments, the params array is empty, not null.
            RawData = Basic.SetConverter<TObjectId>.SetToByteArray(values);;
        }

        public static implicit operator TSetOfObjects(Basic.SetWrapper<TObjectId> source)
        {
            return new TSetOfObjects() { RawData = source.RawData };
        }

        public static bool operator ==(TSetOfObjects left, TSetOfObjects right)
        {
            return left.Equals(right);
        }
	
        public static bool operator !=(TSetOfObjects left, TSetOfObjects right)
        {
            return !left.Equals(right);
        }
	
        /// <summary>
        /// new TSetOfObjects() with no arguments gives the default value with null RawData; it does
        /// not call the params constructor. The converter then fills that field through ref from
        /// both operands.
        /// </summary>
        public static TSetOfObjects operator +(TSetOfObjects left, TSetOfObjects right)
        {
            TSetOfObjects result = new TSetOfObjects();
            Basic.SetConverter<TObjectId>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
	
        public static TSetOfObjects operator -(TSetOfObjects left, TSetOfObjects right)
        {
            TSetOfObjects result = new TSetOfObjects();
            Basic.SetConverter<TObjectId>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSetOfObjects operator *(TSetOfObjects left, TSetOfObjects right)
        {
            TSetOfObjects result = new TSetOfObjects();
            Basic.SetConverter<TObjectId>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Set and Unset pass RawData by ref, so the converter may assign a new array. Struct
        /// copies start out sharing one array reference, so whether a change shows in another copy
        /// depends on whether the array is edited in place or replaced.
        /// </summary>
        public void Set(TObjectId value) { Basic.SetConverter<TObjectId>.SetValue(value, ref this.RawData); }
        public void Unset(TObjectId value) { Basic.SetConverter<TObjectId>.UnsetValue(value, ref this.RawData); }
        public TObjectId[] GetValues() { return Basic.SetConverter<TObjectId>.ByteArrayToSet(this.RawData); }
        /// <summary>
        /// The cast to byte limits testable ordinals to 0 through 255.
        /// </summary>
        public bool ContainsValue(TObjectId value) { return Basic.SetConverter<TObjectId>.ContainsValue((byte)value, this.RawData); }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TSetOfObjects && Equals((TSetOfObjects)obj);
        }
	
        public bool Equals(TSetOfObjects value)
        {
            // If either side has null RawData, the result is false, including when a default
            // instance is compared with itself.
            if (!this.Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }
	
        public override int GetHashCode()
        {
            if (!this.Allocated)
            {
                return 0;
            }
            // With four bytes the product grows past int range; in the default unchecked context
            // it wraps instead of throwing.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Arrays of different lengths are unequal before any byte is compared; otherwise each
            // index is checked in turn.
            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
			
        #endregion
    }

    /// <summary>
    /// Eleven bytes give room for up to 88 rule kinds, one bit each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TSetOfRuleKinds
    {
        /// <summary>
        /// The marshaled size stays 11 bytes whatever values were added.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] RawData;

        #region Class Methods
        public TSetOfRuleKinds(params TRuleKind[] values)
        {
            // The converter encodes the listed rule kinds into the byte array that the struct then
            // owns.
            RawData = Basic.SetConverter<TRuleKind>.SetToByteArray(values);;
        }

        public static implicit operator TSetOfRuleKinds(Basic.SetWrapper<TRuleKind> source)
        {
            return new TSetOfRuleKinds() { RawData = source.RawData };
        }

        public static bool operator ==(TSetOfRuleKinds left, TSetOfRuleKinds right)
        {
            return left.Equals(right);
        }
	
        public static bool operator !=(TSetOfRuleKinds left, TSetOfRuleKinds right)
        {
            return !left.Equals(right);
        }
	
        /// <summary>
        /// Union merges both operands into a fresh result, leaving left and right unchanged.
        /// </summary>
        public static TSetOfRuleKinds operator +(TSetOfRuleKinds left, TSetOfRuleKinds right)
        {
            TSetOfRuleKinds result = new TSetOfRuleKinds();
            Basic.SetConverter<TRuleKind>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
	
        public static TSetOfRuleKinds operator -(TSetOfRuleKinds left, TSetOfRuleKinds right)
        {
            TSetOfRuleKinds result = new TSetOfRuleKinds();
            Basic.SetConverter<TRuleKind>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSetOfRuleKinds operator *(TSetOfRuleKinds left, TSetOfRuleKinds right)
        {
            TSetOfRuleKinds result = new TSetOfRuleKinds();
            Basic.SetConverter<TRuleKind>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TRuleKind value) { Basic.SetConverter<TRuleKind>.SetValue(value, ref this.RawData); }
        public void Unset(TRuleKind value) { Basic.SetConverter<TRuleKind>.UnsetValue(value, ref this.RawData); }
        public TRuleKind[] GetValues() { return Basic.SetConverter<TRuleKind>.ByteArrayToSet(this.RawData); }
        /// <summary>
        /// Casting to byte loses nothing for these ordinals, since 88 positions fit below 256.
        /// </summary>
        public bool ContainsValue(TRuleKind value) { return Basic.SetConverter<TRuleKind>.ContainsValue((byte)value, this.RawData); }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TSetOfRuleKinds && Equals((TSetOfRuleKinds)obj);
        }
	
        public bool Equals(TSetOfRuleKinds value)
        {
            if (!this.Allocated || !value.Allocated)
            {
                return false;
            }
            // Both sides must be allocated; otherwise the result is false without comparing bytes.
            return RawDataEquals(value.RawData);
        }
	
        public override int GetHashCode()
        {
            if (!this.Allocated)
            {
                return 0;
            }
            // Worked example: for RawData {1, 2}, (495 * 397) xor 1 = 196514, then 196514 * 397
            // xor 2 = 78016056.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Byte arrays of different lengths compare unequal even when their shared bytes match.
            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
			
        #endregion
    }


    /// <summary>
    /// Unlike the value-type sets, this class keeps its set behind the Pointer inherited from
    /// SetReference and passes only that pointer on.
    /// </summary>
    public class TSetOfRuleKindsReference : Basic.SetReference<TRuleKind>
    {
        /// <summary>
        /// Forwards the values to the base constructor, which sets up the Pointer that the Data
        /// conversion reads.
        /// </summary>
        public TSetOfRuleKindsReference(params TRuleKind[] values) : base(values) { }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct Data
        {
            /// <summary>
            /// Data holds only this raw address; it carries no set bytes and no link to the object
            /// it came from.
            /// </summary>
            public System.IntPtr Pointer;
            /// <summary>
            /// Reads through the static base helper, so any Data value can decode its set without
            /// the reference object in hand.
            /// </summary>
            public TRuleKind[] GetValues() { return Basic.SetReference<TRuleKind>.GetValues(Pointer); }
        }

        public static implicit operator Data(TSetOfRuleKindsReference source)
        {
            // Copies the current Pointer value. Because Data keeps no reference to the source, it
            // does not keep that object alive.
            return new Data() { Pointer = source.Pointer };
        }
    }


    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TSetOfRuleObjects
    {
        /// <summary>
        /// One inline byte is the entire unmanaged footprint of this set.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        #region Class Methods
        public TSetOfRuleObjects(params TRuleObjectId[] values)
        {
            // Passing values here is the only way to build a populated set in one step; new
            // TSetOfRuleObjects() leaves RawData null.
            RawData = Basic.SetConverter<TRuleObjectId>.SetToByteArray(values);;
        }

        public static implicit operator TSetOfRuleObjects(Basic.SetWrapper<TRuleObjectId> source)
        {
            return new TSetOfRuleObjects() { RawData = source.RawData };
        }

        public static bool operator ==(TSetOfRuleObjects left, TSetOfRuleObjects right)
        {
            return left.Equals(right);
        }
	
        public static bool operator !=(TSetOfRuleObjects left, TSetOfRuleObjects right)
        {
            return !left.Equals(right);
        }
	
        /// <summary>
        /// The + operator combines members of both sets; - and * below give difference and
        /// intersection in the same way.
        /// </summary>
        public static TSetOfRuleObjects operator +(TSetOfRuleObjects left, TSetOfRuleObjects right)
        {
            TSetOfRuleObjects result = new TSetOfRuleObjects();
            Basic.SetConverter<TRuleObjectId>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
	
        public static TSetOfRuleObjects operator -(TSetOfRuleObjects left, TSetOfRuleObjects right)
        {
            TSetOfRuleObjects result = new TSetOfRuleObjects();
            Basic.SetConverter<TRuleObjectId>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TSetOfRuleObjects operator *(TSetOfRuleObjects left, TSetOfRuleObjects right)
        {
            TSetOfRuleObjects result = new TSetOfRuleObjects();
            Basic.SetConverter<TRuleObjectId>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TRuleObjectId value) { Basic.SetConverter<TRuleObjectId>.SetValue(value, ref this.RawData); }
        public void Unset(TRuleObjectId value) { Basic.SetConverter<TRuleObjectId>.UnsetValue(value, ref this.RawData); }
        public TRuleObjectId[] GetValues() { return Basic.SetConverter<TRuleObjectId>.ByteArrayToSet(this.RawData); }
        /// <summary>
        /// Ordinals above 255 would be truncated by this byte cast.
        /// </summary>
        public bool ContainsValue(TRuleObjectId value) { return Basic.SetConverter<TRuleObjectId>.ContainsValue((byte)value, this.RawData); }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TSetOfRuleObjects && Equals((TSetOfRuleObjects)obj);
        }
	
        public bool Equals(TSetOfRuleObjects value)
        {
            // A set with null RawData never equals anything.
            if (!this.Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }
	
        public override int GetHashCode()
        {
            if (!this.Allocated)
            {
                return 0;
            }
            // For RawData {0}, the hash is 495 * 397 xor 0 = 196515.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Equal length is checked first; Where then looks for any index at which the bytes
            // differ.
            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
			
        #endregion
    }
}

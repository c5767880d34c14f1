/*
 * Wraps a set of TConfigCompareFlag values in a struct whose RawData byte array is marshaled
 * inline, so the struct can be passed to unmanaged code. The constructor, the set operators and
 * the element methods hand all encoding to Basic.SetConverter, and they pass RawData by ref
 * wherever it must be created or changed. Equality and hashing work directly on the raw bytes. An
 * instance whose RawData is null counts as unallocated.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GraphicalViewConfigurationInterface
{
    public class Consts
    {
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TConfigCompareFlags
    {
        /// <summary>
        /// SizeConst = 1 makes the marshaler write this field inline as exactly one byte, not as a
        /// pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        #region Class Methods
        public TConfigCompareFlags(params TConfigCompareFlag[] values)
        {
            RawData = Basic.SetConverter<TConfigCompareFlag>.SetToByteArray(values);;
        }

        public static implicit operator TConfigCompareFlags(Basic.SetWrapper<TConfigCompareFlag> source)
        {
            return new TConfigCompareFlags() { RawData = source.RawData };
        }

        public static bool operator ==(TConfigCompareFlags left, TConfigCompareFlags right)
        {
            return left.Equals(right);
        }
	
        public static bool operator !=(TConfigCompareFlags left, TConfigCompareFlags right)
        {
            return !left.Equals(right);
        }
	
        /// <summary>
        /// Each operator starts from a default result with null RawData, which the converter fills
        /// through ref. + is union, - keeps left members that are absent from right, and * keeps
        /// members found in both.
        /// </summary>
        public static TConfigCompareFlags operator +(TConfigCompareFlags left, TConfigCompareFlags right)
        {
            TConfigCompareFlags result = new TConfigCompareFlags();
            Basic.SetConverter<TConfigCompareFlag>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }
	
        public static TConfigCompareFlags operator -(TConfigCompareFlags left, TConfigCompareFlags right)
        {
            TConfigCompareFlags result = new TConfigCompareFlags();
            Basic.SetConverter<TConfigCompareFlag>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TConfigCompareFlags operator *(TConfigCompareFlags left, TConfigCompareFlags right)
        {
            TConfigCompareFlags result = new TConfigCompareFlags();
            Basic.SetConverter<TConfigCompareFlag>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TConfigCompareFlag value) { Basic.SetConverter<TConfigCompareFlag>.SetValue(value, ref this.RawData); }
        public void Unset(TConfigCompareFlag value) { Basic.SetConverter<TConfigCompareFlag>.UnsetValue(value, ref this.RawData); }
        public TConfigCompareFlag[] GetValues() { return Basic.SetConverter<TConfigCompareFlag>.ByteArrayToSet(this.RawData); }
        /// <summary>
        /// The enum value is cast to byte before lookup, so only ordinals 0 to 255 can be tested.
        /// </summary>
        public bool ContainsValue(TConfigCompareFlag value) { return Basic.SetConverter<TConfigCompareFlag>.ContainsValue((byte)value, this.RawData); }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TConfigCompareFlags && Equals((TConfigCompareFlags)obj);
        }
	
        /// <summary>
        /// Two default instances compare unequal, so == on two freshly made structs returns false.
        /// </summary>
        public bool Equals(TConfigCompareFlags value)
        {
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
            // Each byte is folded in as hash * 397 xor byte, starting from 495. For RawData {3},
            // this gives 196515 xor 3 = 196512.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Both arrays are non-null here because Equals checked Allocated first. Any differing
            // byte at the same index makes the sets unequal.
            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
			
        #endregion
    }
}

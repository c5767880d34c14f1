/*
 * Wraps a set of TShiftStateEnum values as a byte array that marshals inline as a single byte,
 * delegating set operations to Basic.SetConverter. RawData is filled by the params constructor or
 * by the implicit conversion from Basic.SetWrapper. The +, - and * operators create a value with
 * null RawData and pass it by ref for Union, Except or Intersect to fill. Equality and hashing
 * compare bytes, and a null RawData on either side makes the comparison false.
 */
namespace rt_basic
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential)]
    public struct TShiftState
    {
		/// <summary>
		/// SizeConst 1 means the marshaller copies exactly one byte of RawData into the native
		/// layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
	    public byte[] RawData;

		public TShiftState(params TShiftStateEnum[] values)
        {
            RawData = Basic.SetConverter<TShiftStateEnum>.SetToByteArray(values);
        }

        public static implicit operator TShiftState(Basic.SetWrapper<TShiftStateEnum> source)
        {
            TShiftState Value;
            Value.RawData = source.RawData;
            return Value;
        }

        public static bool operator ==(TShiftState left, TShiftState right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TShiftState left, TShiftState right)
        {
            return !left.Equals(right);
        }

        public static TShiftState operator +(TShiftState left, TShiftState right)
        {
            // A fresh struct has RawData null. The converter receives it by ref together with both
            // operands' arrays.
            TShiftState Result = new TShiftState();
            Basic.SetConverter<TShiftStateEnum>.Union(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TShiftState operator -(TShiftState left, TShiftState right)
        {
            TShiftState Result = new TShiftState();
            Basic.SetConverter<TShiftStateEnum>.Except(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TShiftState operator *(TShiftState left, TShiftState right)
        {
            TShiftState Result = new TShiftState();
            Basic.SetConverter<TShiftStateEnum>.Intersect(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public void Set(TShiftStateEnum value)
        {
            Basic.SetConverter<TShiftStateEnum>.SetValue(value, ref RawData);
        }

        public void Unset(TShiftStateEnum value)
        {
            Basic.SetConverter<TShiftStateEnum>.UnsetValue(value, ref RawData);
        }

        public TShiftStateEnum[] GetValues()
        {
            return Basic.SetConverter<TShiftStateEnum>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TShiftStateEnum value)
        {
            // Casting to byte hands the converter only the low 8 bits of the enum value.
            return Basic.SetConverter<TShiftStateEnum>.ContainsValue((byte)value, RawData);
        }

		  public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

		    return (obj is TShiftState && Equals((TShiftState)obj));
        }

        public bool Equals(TShiftState value)
        {
            // With a null array on either side the result is false, even when both sides are
            // default, so == on two default values is false.
            if(!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if(!Allocated)
            {
                return 0;
            }

            // The seed is 495, and each byte applies current * 397 ^ item, multiplication first.
            // For bytes {1, 2}: 495 * 397 ^ 1 = 196514, then 196514 * 397 = 78016058, and 78016058
            // ^ 2 = 78016056. Arithmetic wraps silently on overflow.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }

        private bool RawDataEquals(byte[] value)
        {
			// Unequal lengths return early, so the indexed comparison below never reads past the
			// end of value.
			if(RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();

        }
    }
}

/*
 * Wraps a set of TFontStyle values as a byte array that marshals inline as a single byte,
 * delegating set operations to Basic.SetConverter. The constructor and the implicit conversion
 * from Basic.SetWrapper fill RawData. The +, - and * operators start from a value whose RawData is
 * null and pass it by ref for the converter to fill. Equality and hashing work on the bytes, and a
 * null RawData makes any comparison false.
 */
namespace rt_basic
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential)]
    public struct TFontStyles
    {
		/// <summary>
		/// ByValArray with SizeConst 1 makes the marshaller copy exactly one byte of RawData into
		/// the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
	    public byte[] RawData;

		public TFontStyles(params TFontStyle[] values)
        {
            RawData = Basic.SetConverter<TFontStyle>.SetToByteArray(values);
        }

        public static implicit operator TFontStyles(Basic.SetWrapper<TFontStyle> source)
        {
            TFontStyles Value;
            Value.RawData = source.RawData;
            return Value;
        }

        public static bool operator ==(TFontStyles left, TFontStyles right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TFontStyles left, TFontStyles right)
        {
            return !left.Equals(right);
        }

        public static TFontStyles operator +(TFontStyles left, TFontStyles right)
        {
            // new TFontStyles() leaves RawData null. It is handed by ref to Union, and the same
            // pattern is used for Except and Intersect below.
            TFontStyles Result = new TFontStyles();
            Basic.SetConverter<TFontStyle>.Union(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TFontStyles operator -(TFontStyles left, TFontStyles right)
        {
            TFontStyles Result = new TFontStyles();
            Basic.SetConverter<TFontStyle>.Except(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TFontStyles operator *(TFontStyles left, TFontStyles right)
        {
            TFontStyles Result = new TFontStyles();
            Basic.SetConverter<TFontStyle>.Intersect(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public void Set(TFontStyle value)
        {
            Basic.SetConverter<TFontStyle>.SetValue(value, ref RawData);
        }

        public void Unset(TFontStyle value)
        {
            Basic.SetConverter<TFontStyle>.UnsetValue(value, ref RawData);
        }

        public TFontStyle[] GetValues()
        {
            return Basic.SetConverter<TFontStyle>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TFontStyle value)
        {
            // The cast passes the enum value as its low 8 bits.
            return Basic.SetConverter<TFontStyle>.ContainsValue((byte)value, RawData);
        }

		  public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

		    return (obj is TFontStyles && Equals((TFontStyles)obj));
        }

        public bool Equals(TFontStyles value)
        {
            // Two default values with null arrays compare unequal, so == between them returns
            // false.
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

            // The hash starts at 495 and computes current * 397 ^ item for each byte, with *
            // binding first. For the single byte 3: 495 * 397 = 196515, and 196515 ^ 3 = 196512.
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
			// The length check keeps value[index] in range in the comparison below. Equal arrays
			// then also get equal hashes.
			if(RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();

        }
    }
}

/*
 * Holds a set of TImageLocationsValues as bytes in RawData, and leaves all conversion and set
 * arithmetic to Basic.SetConverter. The constructor and the implicit conversion fill RawData. The
 * +, - and * operators build a union, difference and intersection into a new value, while Set and
 * Unset change this value in place. Equality and hashing compare the bytes and treat a null
 * RawData as unallocated.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Images;

public struct TImageLocations
{
    /// <summary>
    /// When marshalled, the array is laid out inline as a single byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

    public TImageLocations(params TImageLocationsValues[] values)
    {
        this.RawData = Basic.SetConverter<TImageLocationsValues>.SetToByteArray(values);
    }

    public static implicit operator TImageLocations(Basic.SetWrapper<TImageLocationsValues> source)
    {
        // The new value takes the same array reference as source; no copy is made here.
        return new TImageLocations
        {
            RawData = source.RawData
        };
    }

    public static bool operator ==(TImageLocations left, TImageLocations right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(TImageLocations left, TImageLocations right)
    {
        return !left.Equals(right);
    }

    public static TImageLocations operator +(TImageLocations left, TImageLocations right)
    {
        // result starts with null RawData, and SetConverter fills it through the ref argument; -
        // and * work the same way.
        TImageLocations result = default(TImageLocations);
        Basic.SetConverter<TImageLocationsValues>.Union(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TImageLocations operator -(TImageLocations left, TImageLocations right)
    {
        TImageLocations result = default(TImageLocations);
        Basic.SetConverter<TImageLocationsValues>.Except(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TImageLocations operator *(TImageLocations left, TImageLocations right)
    {
        TImageLocations result = default(TImageLocations);
        Basic.SetConverter<TImageLocationsValues>.Intersect(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public void Set(TImageLocationsValues value)
    {
        Basic.SetConverter<TImageLocationsValues>.SetValue(value, ref this.RawData);
    }

    public void Unset(TImageLocationsValues value)
    {
        Basic.SetConverter<TImageLocationsValues>.UnsetValue(value, ref this.RawData);
    }

    public TImageLocationsValues[] GetValues()
    {
        return Basic.SetConverter<TImageLocationsValues>.ByteArrayToSet(this.RawData);
    }

    public bool ContainsValue(TImageLocationsValues value)
    {
        return Basic.SetConverter<TImageLocationsValues>.ContainsValue((byte)value, this.RawData);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is TImageLocations && Equals((TImageLocations)obj);
    }

    public bool Equals(TImageLocations value)
    {
        // If either side has null RawData the result is false, so two default values are unequal,
        // and == follows this.
        if (!this.Allocated || !value.Allocated)
        {
            return false;
        }

        return this.RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
        if (!this.Allocated)
        {
            return 0;
        }

        // Starts at 495 and folds each byte as (current * 397) ^ item. For bytes {1}: 495*397 =
        // 196515, then ^1 gives 196514.
        return this.RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated => this.RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        // Called only after both arrays are known to be non-null; arrays of different lengths are
        // unequal before any byte is compared.
        if (this.RawData.Length != value.Length)
        {
            return false;
        }

        return !this.RawData.Where((item, index) => item != value[index]).Any();
    }
}

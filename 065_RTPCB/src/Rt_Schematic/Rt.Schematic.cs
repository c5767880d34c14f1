/*
 * Wraps a set of TRotationBy90 values stored in a byte array and passes membership, set algebra
 * and conversion to Basic.SetConverter. The +, - and * operators map to union, difference and
 * intersection, and each builds a new result. Set and Unset change the array in place. Equality
 * compares the arrays byte by byte and treats a set whose array is null as unequal to everything,
 * including another null set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rt_Schematic;

public struct TRotationBy90Set
{
    /// <summary>
    /// SizeConst = 1 marshals the array as a single inline byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TRotationBy90Set(params TRotationBy90[] values)
    {
        RawData = Basic.SetConverter<TRotationBy90>.SetToByteArray(values);
    }

    public static implicit operator TRotationBy90Set(Basic.SetWrapper<TRotationBy90> source)
    {
        return new TRotationBy90Set { RawData = source.RawData };
    }

    public static bool operator ==(TRotationBy90Set left, TRotationBy90Set right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(TRotationBy90Set left, TRotationBy90Set right)
    {
        return !left.Equals(right);
    }

    public static TRotationBy90Set operator +(TRotationBy90Set left, TRotationBy90Set right)
    {
        // result starts with RawData null, and the converter receives it by ref to hold the union
        // of both operands.
        TRotationBy90Set result = default(TRotationBy90Set);
        Basic.SetConverter<TRotationBy90>.Union(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TRotationBy90Set operator -(TRotationBy90Set left, TRotationBy90Set right)
    {
        // As with +, the difference is written into a fresh result through a ref argument.
        TRotationBy90Set result = default(TRotationBy90Set);
        Basic.SetConverter<TRotationBy90>.Except(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TRotationBy90Set operator *(TRotationBy90Set left, TRotationBy90Set right)
    {
        TRotationBy90Set result = default(TRotationBy90Set);
        Basic.SetConverter<TRotationBy90>.Intersect(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    /// <summary>
    /// Set and Unset update RawData through ref, so when called on a struct copy, only that copy
    /// changes.
    /// </summary>
    public void Set(TRotationBy90 value)
    {
        Basic.SetConverter<TRotationBy90>.SetValue(value, ref RawData);
    }

    public void Unset(TRotationBy90 value)
    {
        Basic.SetConverter<TRotationBy90>.UnsetValue(value, ref RawData);
    }

    public TRotationBy90[] GetValues()
    {
        return Basic.SetConverter<TRotationBy90>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TRotationBy90 value)
    {
        // The enum value is cast to byte before the lookup.
        return Basic.SetConverter<TRotationBy90>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is TRotationBy90Set && Equals((TRotationBy90Set)obj);
    }

    public bool Equals(TRotationBy90Set value)
    {
        // A set with null RawData is never equal, so two default sets compare unequal and ==
        // returns false for them.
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

        // The fold starts from seed 495, and each step multiplies by 397 and then XORs in the
        // byte. For a single byte 3: 495*397 = 196515, and 196515 ^ 3 = 196512.
        return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated => RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        // Arrays of different length are unequal before any byte is read, which also keeps
        // value[index] in range below.
        if (RawData.Length != value.Length)
        {
            return false;
        }

        return !RawData.Where((byte item, int index) => item != value[index]).Any();
    }
}

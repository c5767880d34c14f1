/*
 * TObjectSet keeps a set of TObjectId kinds as a byte bitset and delegates all bit handling to
 * Basic.SetConverter. The + (union), - (except) and * (intersect) operators each build a fresh
 * result and let the converter write its RawData. Equality compares the bytes, but only when both
 * sides hold an array.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Rt_Schematic;

/// <summary>
/// Set of schematic object kinds (TObjectId 0..310) stored as a bitset in RawData, marshalled as 39 inline bytes.
/// </summary>
public struct TObjectSet
{
    /// <summary>
    /// SizeConst = 39 makes the marshaller copy exactly 39 bytes (one bit for each of the 311
    /// TObjectId values), so RawData must hold 39 bytes when passed to native code.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
    public byte[] RawData;

    public TObjectSet(params TObjectId[] values)
    {
        RawData = Basic.SetConverter<TObjectId>.SetToByteArray(values);
    }

    public static implicit operator TObjectSet(Basic.SetWrapper<TObjectId> source)
    {
        return new TObjectSet { RawData = source.RawData };
    }

    public static bool operator ==(TObjectSet left, TObjectSet right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(TObjectSet left, TObjectSet right)
    {
        return !left.Equals(right);
    }

    public static TObjectSet operator +(TObjectSet left, TObjectSet right)
    {
        // The result starts with null RawData; it is passed by ref so the converter can assign the
        // array.
        TObjectSet result = default(TObjectSet);
        Basic.SetConverter<TObjectId>.Union(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TObjectSet operator -(TObjectSet left, TObjectSet right)
    {
        TObjectSet result = default(TObjectSet);
        Basic.SetConverter<TObjectId>.Except(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TObjectSet operator *(TObjectSet left, TObjectSet right)
    {
        TObjectSet result = default(TObjectSet);
        Basic.SetConverter<TObjectId>.Intersect(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public void Set(TObjectId value)
    {
        Basic.SetConverter<TObjectId>.SetValue(value, ref RawData);
    }

    public void Unset(TObjectId value)
    {
        Basic.SetConverter<TObjectId>.UnsetValue(value, ref RawData);
    }

    public TObjectId[] GetValues()
    {
        return Basic.SetConverter<TObjectId>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TObjectId value)
    {
        return Basic.SetConverter<TObjectId>.ContainsValue(value, RawData);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is TObjectSet && Equals((TObjectSet)obj);
    }

    public bool Equals(TObjectSet value)
    {
        // A set whose RawData is null equals no set, so default(TObjectSet) == default(TObjectSet)
        // is false.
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

        // The * binds before ^, so each step is (current * 397) ^ byte, wrapping on overflow. For
        // bytes [1, 0]: 495 * 397 = 196515, ^ 1 = 196514; then 196514 * 397 = 78016058, ^ 0 =
        // 78016058.
        return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    /// <summary>
    /// False for default(TObjectSet) and any set built without an array.
    /// </summary>
    public bool Allocated => RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        // Checking length first also keeps value[index] in range in the byte comparison below.
        if (RawData.Length != value.Length)
        {
            return false;
        }

        // Any byte that differs at the same index makes the sets unequal.
        return !RawData.Where((byte item, int index) => item != value[index]).Any();
    }
}

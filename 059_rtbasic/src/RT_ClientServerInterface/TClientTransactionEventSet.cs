/*
 * Wraps a byte array holding a set of TClientTransactionEvent values as a value type that can be
 * passed to unmanaged code. Basic.SetConverter does all of the set work: building the set from
 * values, adding and removing one value, union, difference, intersection, membership and listing
 * the values. Equality compares the arrays byte by byte. A set whose array is null is equal to
 * nothing, not even to another empty set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_ClientServerInterface;

[StructLayout(LayoutKind.Sequential)]
public struct TClientTransactionEventSet
{

    /// <summary>
    /// When marshaled, this field is laid out inline as a fixed array of exactly one byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TClientTransactionEventSet(params TClientTransactionEvent[] values)
    {
        // With params, calling the constructor with no arguments passes an empty array, so what
        // RawData becomes then depends on SetToByteArray.
        RawData = Basic.SetConverter<TClientTransactionEvent>.SetToByteArray(values);
    }

    public static implicit operator TClientTransactionEventSet(Basic.SetWrapper<TClientTransactionEvent> source)
    {
        // This shares the wrapper's array reference rather than copying it here.
        return new TClientTransactionEventSet { RawData = source.RawData };
    }

    public static bool operator ==(TClientTransactionEventSet left, TClientTransactionEventSet right) =>
        left.Equals(right);

    public static bool operator !=(TClientTransactionEventSet left, TClientTransactionEventSet right) =>
        !left.Equals(right);

    public static TClientTransactionEventSet operator +(TClientTransactionEventSet left, TClientTransactionEventSet right)
    {
        // The result starts with a null RawData, and Union fills it through the ref argument.
        var result = new TClientTransactionEventSet();

        Basic.SetConverter<TClientTransactionEvent>.Union(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TClientTransactionEventSet operator -(TClientTransactionEventSet left, TClientTransactionEventSet right)
    {
        var result = new TClientTransactionEventSet();

        Basic.SetConverter<TClientTransactionEvent>.Except(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TClientTransactionEventSet operator *(TClientTransactionEventSet left, TClientTransactionEventSet right)
    {
        var result = new TClientTransactionEventSet();

        Basic.SetConverter<TClientTransactionEvent>.Intersect(ref result.RawData, left.RawData, right.RawData);

        return result;
    }


    public void Set(TClientTransactionEvent value)
    {
        Basic.SetConverter<TClientTransactionEvent>.SetValue(value, ref RawData);
    }

    public void Unset(TClientTransactionEvent value)
    {
        Basic.SetConverter<TClientTransactionEvent>.UnsetValue(value, ref RawData);
    }

    public TClientTransactionEvent[] GetValues()
    {
        return Basic.SetConverter<TClientTransactionEvent>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TClientTransactionEvent value)
    {
        return Basic.SetConverter<TClientTransactionEvent>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(Object obj)
    {
        if (obj is null)
        {
            return false;
        }
        return obj is TClientTransactionEventSet set && Equals(set);
    }

    public bool Equals(TClientTransactionEventSet value)
    {
        // If either side has a null array the result is false, so two default instances compare
        // unequal and x == x is false for a default x.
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
        
        // The hash starts at 495 and, for each byte, multiplies by 397 and then XORs the byte,
        // because * binds tighter than ^. For the single byte 3 this gives 495*397 = 196515, then
        // 196515 ^ 3 = 196512. Overflow wraps silently in an unchecked context.
        return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated =>
        RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        if (RawData.Length != value.Length)
        {
            return false;
        }

        // The length check above keeps value[index] in range; the arrays are equal when no
        // position differs.
        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}

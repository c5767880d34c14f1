/*
 * A value-type set of TLoginOption values stored as a byte array that marshals inline as one byte.
 * Every operation goes through Basic.SetConverter, and the operators +, - and * give union,
 * difference and intersection. The type implements IEnumerable and has an Add method, so a
 * collection initializer such as new TLoginOptionSet { a, b } calls Set for each item. Equality
 * needs both arrays to be non-null and identical byte for byte.
 */
using System;
using System.Linq;
using rt_basic;


namespace RT_ClientServerInterface;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct TLoginOptionSet : System.Collections.IEnumerable
{
    /// <summary>Adds an option (a collection initializer's form of <see cref="Set"/>).</summary>
    public void Add(TLoginOption value) => Set(value);

    /// <summary>
    /// A null RawData enumerates as empty rather than passing null to GetValues.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => (RawData == null ? new TLoginOption[0] : GetValues()).GetEnumerator();

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TLoginOptionSet(params TLoginOption[] values)
    {
        RawData = Basic.SetConverter<TLoginOption>.SetToByteArray(values);
    }

    public static implicit operator TLoginOptionSet(Basic.SetWrapper<TLoginOption> source)
    {
        return new TLoginOptionSet { RawData = source.RawData };
    }

    public static bool operator ==(TLoginOptionSet left, TLoginOptionSet right) =>
        left.Equals(right);

    public static bool operator !=(TLoginOptionSet left, TLoginOptionSet right) =>
        !left.Equals(right);

    public static TLoginOptionSet operator +(TLoginOptionSet left, TLoginOptionSet right)
    {
        // RawData starts as null here, and each set operator writes its output into it by ref.
        var result = new TLoginOptionSet();

        Basic.SetConverter<TLoginOption>.Union(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TLoginOptionSet operator -(TLoginOptionSet left, TLoginOptionSet right)
    {
        var result = new TLoginOptionSet();

        Basic.SetConverter<TLoginOption>.Except(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TLoginOptionSet operator *(TLoginOptionSet left, TLoginOptionSet right)
    {
        var result = new TLoginOptionSet();

        Basic.SetConverter<TLoginOption>.Intersect(ref result.RawData, left.RawData, right.RawData);

        return result;
    }


    public void Set(TLoginOption value)
    {
        Basic.SetConverter<TLoginOption>.SetValue(value, ref RawData);
    }

    public void Unset(TLoginOption value)
    {
        Basic.SetConverter<TLoginOption>.UnsetValue(value, ref RawData);
    }

    public TLoginOption[] GetValues()
    {
        return Basic.SetConverter<TLoginOption>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TLoginOption value)
    {
        return Basic.SetConverter<TLoginOption>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(Object obj)
    {
        if (obj is null)
        {
            return false;
        }
        return obj is TLoginOptionSet set && Equals(set);
    }

    public bool Equals(TLoginOptionSet value)
    {
        // Unallocated sets are never equal, so == between two default instances returns false.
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

        // The fold is (current * 397) ^ item starting from 495. For the bytes [1, 2]: 495*397 ^ 1
        // = 196514, then 196514*397 = 78016058, and XOR 2 gives 78016056.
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

        return !RawData.Where((item, index) => item != value[index])
            .Any();
    }
}

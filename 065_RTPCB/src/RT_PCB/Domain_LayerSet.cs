/*
 * Value types hold sets of TV6_Layer and TLayerPartition values in byte arrays that marshal inline
 * as 11 and 8 bytes. They provide set operators, membership edits and value equality. The set
 * operations and edits all pass RawData to Basic.SetConverter, so the bit layout is fixed there. A
 * struct made with new() or default keeps a null RawData until a constructor, conversion or
 * operator supplies one. TV6_LayerSetReference instead keeps its set behind a pointer from
 * Basic.SetReference, and its Data struct carries only that pointer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_PCB;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct TV6_LayerSet
{
    /// <summary>
    /// Marshalled as exactly 11 inline bytes. It is null in a default instance, which is what
    /// Allocated tests.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
    public byte[] RawData;

    public TV6_LayerSet(params TV6_Layer[] values)
    {
        RawData = Basic.SetConverter<TV6_Layer>.SetToByteArray(values);
    }
    public static implicit operator TV6_LayerSet(Basic.SetWrapper<TV6_Layer> source)
    {
        return new TV6_LayerSet { RawData = source.RawData };
    }

    public static bool operator ==(TV6_LayerSet left, TV6_LayerSet right) => left.Equals(right);

    public static bool operator !=(TV6_LayerSet left, TV6_LayerSet right) => !left.Equals(right);

    public static TV6_LayerSet operator +(TV6_LayerSet left, TV6_LayerSet right)
    {
        // The result starts with a null RawData and receives its array only through the ref
        // argument of the converter call.
        TV6_LayerSet result = new TV6_LayerSet();

        Basic.SetConverter<TV6_Layer>.Union(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TV6_LayerSet operator -(TV6_LayerSet left, TV6_LayerSet right)
    {
        TV6_LayerSet result = new TV6_LayerSet();

        Basic.SetConverter<TV6_Layer>.Except(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TV6_LayerSet operator *(TV6_LayerSet left, TV6_LayerSet right)
    {
        TV6_LayerSet result = new TV6_LayerSet();

        Basic.SetConverter<TV6_Layer>.Intersect(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public void Set(TV6_Layer value)
    {
        Basic.SetConverter<TV6_Layer>.SetValue(value, ref RawData);
    }

    public void Unset(TV6_Layer value)
    {
        Basic.SetConverter<TV6_Layer>.UnsetValue(value, ref RawData);
    }

    public TV6_Layer[] GetValues()
    {
        return Basic.SetConverter<TV6_Layer>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TV6_Layer value)
    {
        // The enum member is cast to byte, so the converter receives its numeric value in the
        // range 0 to 255.
        return Basic.SetConverter<TV6_Layer>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is TV6_LayerSet set && Equals(set);
    }

    public bool Equals(TV6_LayerSet value)
    {
        // If either side has a null RawData, the sets compare unequal. So == between two default
        // instances returns false, and such an instance is not even equal to itself.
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

        // The byte array is folded starting from the seed 495, giving (current * 397) ^ item at
        // each step. For bytes {1, 0} this gives 495*397 = 196515, then ^1 = 196514, then *397 =
        // 78016058, then ^0 = 78016058. An unallocated set hashes to 0.
        return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated => RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        if (RawData.Length != value.Length)
        {
            return false;
        }

        // The arrays are compared position by position after the length check. So {1, 2} equals
        // {1, 2}, but {1, 2} differs from {1, 3} at index 1.
        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}

/// <summary>
/// Holds its set behind a native pointer managed by Basic.SetReference rather than in an inline
/// array.
/// </summary>
public class TV6_LayerSetReference : Basic.SetReference<TV6_Layer>
{
    public TV6_LayerSetReference(params TV6_Layer[] values) : base(values)
    {
    }

    /// <summary>
    /// Copies only the pointer, so the resulting Data reads the same memory that this reference
    /// owns.
    /// </summary>
    public static implicit operator Data(TV6_LayerSetReference source)
    {
        return new Data { Pointer = source.Pointer };
    }

    public struct Data
    {
        public IntPtr Pointer;

        /// <summary>
        /// Reads the values back through the pointer, so the reference must still be alive when
        /// this is called.
        /// </summary>
        public TV6_Layer[] GetValues()
        {
            return Basic.SetReference<TV6_Layer>.GetValues(Pointer);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct TLayerPartitionSet
{
    /// <summary>
    /// Marshalled as exactly 8 inline bytes, the packed bit form of the partition set.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] RawData;

    public TLayerPartitionSet(params TLayerPartition[] values)
    {
        RawData = Basic.SetConverter<TLayerPartition>.SetToByteArray(values);
    }
    public static implicit operator TLayerPartitionSet(Basic.SetWrapper<TLayerPartition> source)
    {
        return new TLayerPartitionSet { RawData = source.RawData };
    }

    public static bool operator ==(TLayerPartitionSet left, TLayerPartitionSet right) => left.Equals(right);

    public static bool operator !=(TLayerPartitionSet left, TLayerPartitionSet right) => !left.Equals(right);

    public static TLayerPartitionSet operator +(TLayerPartitionSet left, TLayerPartitionSet right)
    {
        // The result is built the same way as in the TV6_LayerSet operators. It stays unallocated
        // until Union assigns its array through the ref parameter.
        TLayerPartitionSet result = new TLayerPartitionSet();

        Basic.SetConverter<TLayerPartition>.Union(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TLayerPartitionSet operator -(TLayerPartitionSet left, TLayerPartitionSet right)
    {
        TLayerPartitionSet result = new TLayerPartitionSet();

        Basic.SetConverter<TLayerPartition>.Except(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public static TLayerPartitionSet operator *(TLayerPartitionSet left, TLayerPartitionSet right)
    {
        TLayerPartitionSet result = new TLayerPartitionSet();

        Basic.SetConverter<TLayerPartition>.Intersect(ref result.RawData, left.RawData, right.RawData);

        return result;
    }

    public void Set(TLayerPartition value)
    {
        Basic.SetConverter<TLayerPartition>.SetValue(value, ref RawData);
    }

    public void Unset(TLayerPartition value)
    {
        Basic.SetConverter<TLayerPartition>.UnsetValue(value, ref RawData);
    }

    public TLayerPartition[] GetValues()
    {
        return Basic.SetConverter<TLayerPartition>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TLayerPartition value)
    {
        return Basic.SetConverter<TLayerPartition>.ContainsValue((byte)value, RawData);
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is TLayerPartitionSet set && Equals(set);
    }

    public bool Equals(TLayerPartitionSet value)
    {
        // The null rule is the same as for TV6_LayerSet: an unallocated side makes the sets
        // unequal.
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

        // Uses the same seed and multiplier as the TV6_LayerSet hash, so equal bytes give equal
        // hashes across both set types.
        return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
    }

    public bool Allocated => RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        if (RawData.Length != value.Length)
        {
            return false;
        }

        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}

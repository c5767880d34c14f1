/*
 * Stores a set of TStringToArrayOption values as a byte array and passes every set operation to
 * SetConverter. The +, - and * operators build a new struct whose RawData SetConverter fills by
 * union, difference and intersection. Set and Unset change RawData in place. Equality compares the
 * bytes one by one, and both sides need a non-null RawData to be equal.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Rt_Util;

public struct TStringToArrayOptions
{
    /// <summary>
    /// When marshalled to unmanaged code, the array is laid out inline as a fixed array of one
    /// byte.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;

    public TStringToArrayOptions(params TStringToArrayOption[] values)
    {
        this.RawData = SetConverter<TStringToArrayOption>.SetToByteArray(values);
    }

    /// <summary>
    /// The new struct takes the wrapper's RawData array as its own.
    /// </summary>
    public static implicit operator TStringToArrayOptions(SetWrapper<TStringToArrayOption> source)
    {
        return new TStringToArrayOptions { RawData = source.RawData };
    }

    public static bool operator ==(TStringToArrayOptions left, TStringToArrayOptions right) => left.Equals(right);
    public static bool operator !=(TStringToArrayOptions left, TStringToArrayOptions right) => !left.Equals(right);

    public static TStringToArrayOptions operator +(TStringToArrayOptions left, TStringToArrayOptions right)
    {
        // The default result starts with a null RawData, which SetConverter assigns through the
        // ref parameter.
        TStringToArrayOptions result = default(TStringToArrayOptions);

        SetConverter<TStringToArrayOption>.Union(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TStringToArrayOptions operator -(TStringToArrayOptions left, TStringToArrayOptions right)
    {
        TStringToArrayOptions result = default(TStringToArrayOptions);

        SetConverter<TStringToArrayOption>.Except(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    public static TStringToArrayOptions operator *(TStringToArrayOptions left, TStringToArrayOptions right)
    {
        TStringToArrayOptions result = default(TStringToArrayOptions);

        SetConverter<TStringToArrayOption>.Intersect(ref result.RawData, left.RawData, right.RawData);
        return result;
    }

    /// <summary>
    /// Because this is a struct, only this copy's RawData changes.
    /// </summary>
    public void Set(TStringToArrayOption value)
    {
        SetConverter<TStringToArrayOption>.SetValue(value, ref RawData);
    }

    public void Unset(TStringToArrayOption value)
    {
        SetConverter<TStringToArrayOption>.UnsetValue(value, ref RawData);
    }

    public TStringToArrayOption[] GetValues()
    {
        return SetConverter<TStringToArrayOption>.ByteArrayToSet(RawData);
    }

    public bool ContainsValue(TStringToArrayOption value)
    {
        // The enum value is narrowed to a byte before the lookup.
        return SetConverter<TStringToArrayOption>.ContainsValue((byte) value, RawData);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        return obj is TStringToArrayOptions options && Equals(options);
    }

    public bool Equals(TStringToArrayOptions value)
    {
        // A side with a null RawData makes the result false, even when both sides are null.
        if (!Allocated || !value.Allocated)
            return false;

        return RawDataEquals(value.RawData);
    }

    public override int GetHashCode()
    {
        if (!Allocated)
            return 0;

        // Starts from 495, then multiplies by 397 and XORs each byte; for the single byte 3,
        // 495*397 = 196515, and 196515 ^ 3 = 196512.
        return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
    }

    public bool Allocated => RawData != null;

    private bool RawDataEquals(byte[] value)
    {
        // Arrays of different lengths are never equal, and this check keeps the indexing below in
        // range.
        if (RawData.Length != value.Length)
            return false;

        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}

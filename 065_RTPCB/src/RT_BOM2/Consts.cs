/*
 * Supplies the BOM manager factory server name and a set of TBomParameterSource values kept in a
 * byte array. TBomParameterSources holds all its state in RawData and passes construction, adding
 * or removing one member, listing, membership tests and the union, difference and intersection
 * operators to SetConverter, which decides the bit layout. Equality and hashing are done in the
 * struct itself, byte by byte over RawData.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_BOM2;

public class Consts
{
    public const string cBomManagerFactoryServerName = "BomManagerFactory";
}

/// <summary>
/// The one-byte ByValArray marshals RawData as exactly one inline byte when the struct crosses to
/// unmanaged code.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TBomParameterSources
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RawData;
    public TBomParameterSources(params TBomParameterSource[] values)
    {
        RawData = SetConverter<TBomParameterSource>.SetToByteArray(values);
    }
    public static implicit operator TBomParameterSources(SetWrapper<TBomParameterSource> source)
    {
        var rawData = new TBomParameterSources
        {
            RawData = source.RawData
        };
        return rawData;
    }
    public static bool operator ==(TBomParameterSources left, TBomParameterSources right)
    {
        return left.Equals(right);
    }
    public static bool operator !=(TBomParameterSources left, TBomParameterSources right)
    {
        return !left.Equals(right);
    }
    /// <summary>
    /// Each set operator starts from default, where RawData is null, and lets SetConverter fill
    /// that field through ref from the two operands' bytes.
    /// </summary>
    public static TBomParameterSources operator +(TBomParameterSources left, TBomParameterSources right)
    {
        TBomParameterSources setBase = default;
        SetConverter<TBomParameterSource>.Union(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public static TBomParameterSources operator -(TBomParameterSources left, TBomParameterSources right)
    {
        TBomParameterSources setBase = default;
        SetConverter<TBomParameterSource>.Except(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public static TBomParameterSources operator *(TBomParameterSources left, TBomParameterSources right)
    {
        TBomParameterSources setBase = default;
        SetConverter<TBomParameterSource>.Intersect(ref setBase.RawData, left.RawData, right.RawData);
        return setBase;
    }
    public void Set(TBomParameterSource value)
    {
        SetConverter<TBomParameterSource>.SetValue(value, ref this.RawData);
    }
    public void Unset(TBomParameterSource value)
    {
        SetConverter<TBomParameterSource>.UnsetValue(value, ref this.RawData);
    }
    public TBomParameterSource[] GetValues()
    {
        return SetConverter<TBomParameterSource>.ByteArrayToSet(this.RawData);
    }
    public Boolean ContainsValue(TBomParameterSource value)
    {
        return SetConverter<TBomParameterSource>.ContainsValue((byte)value, this.RawData);
    }
    public override Boolean Equals(Object obj)
    {
        if (obj == null)
        {
            return false;
        }
        return obj is TBomParameterSources && this.Equals((TBomParameterSources)obj);
    }
    /// <summary>
    /// A set with null RawData is never equal to anything, so default == default is false; checking
    /// allocation first also keeps RawDataEquals from seeing a null array.
    /// </summary>
    public Boolean Equals(TBomParameterSources value)
    {
        if (!this.Allocated || !value.Allocated)
        {
            return false;
        }
        return this.RawDataEquals(value.RawData);
    }
    public override Int32 GetHashCode()
    {
        if (!this.Allocated)
        {
            return 0;
        }
        // Seeds with 495, then for each byte multiplies by 397 and XORs the byte; for a single
        // byte 5 that is 495*397 = 196515, then 196515 ^ 5 = 196518.
        return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
    }
    public Boolean Allocated
    {
        get
        {
            return this.RawData != null;
        }
    }
    /// <summary>
    /// Arrays of different length are unequal even when the extra bytes are zero; otherwise any
    /// differing index makes the result false.
    /// </summary>
    private Boolean RawDataEquals(Byte[] value)
    {
        if (RawData.Length != value.Length)
        {
            return false;
        }
        return !RawData.Where((item, index) => item != value[index]).Any();
    }
}

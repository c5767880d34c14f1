namespace DialogManager.Interfaces;

using System;
using System.Runtime.InteropServices;
using System.Linq;


/// <summary>
/// Consts declarations section for class: Consts
/// </summary>
public class Consts
{
	/// <summary>
	/// No constants are declared in this section, and the constructor does nothing.
	/// </summary>
	public Consts()
	{
	}
}

/// <summary>
/// Defines: TAutomaticMatchOption
/// Component: DialogManager.Interfaces
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TAutomaticMatchOptions
{
	/// <summary>
	/// The marshaller passes exactly one byte for this field, regardless of the managed array
	/// length.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
	public byte[] RawData;

	public TAutomaticMatchOptions(params TAutomaticMatchOption[] values)
	{
		RawData = global::Basic.SetConverter<TAutomaticMatchOption>.SetToByteArray(values);
	}
	public static implicit operator TAutomaticMatchOptions(global::Basic.SetWrapper<TAutomaticMatchOption> source) { return new TAutomaticMatchOptions { RawData = source.RawData }; }
	public static bool operator ==(TAutomaticMatchOptions left, TAutomaticMatchOptions right) { return  left.Equals(right); }
	public static bool operator !=(TAutomaticMatchOptions left, TAutomaticMatchOptions right) { return !left.Equals(right); }
	public static TAutomaticMatchOptions operator +(TAutomaticMatchOptions left, TAutomaticMatchOptions right)
	{
		// The result begins with null RawData, and Union writes the combined bytes into it by ref.
		TAutomaticMatchOptions result = default(TAutomaticMatchOptions);
		global::Basic.SetConverter<TAutomaticMatchOption>.Union(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TAutomaticMatchOptions operator -(TAutomaticMatchOptions left, TAutomaticMatchOptions right)
	{
		TAutomaticMatchOptions result = default(TAutomaticMatchOptions);
		global::Basic.SetConverter<TAutomaticMatchOption>.Except(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TAutomaticMatchOptions operator *(TAutomaticMatchOptions left, TAutomaticMatchOptions right)
	{
		TAutomaticMatchOptions result = default(TAutomaticMatchOptions);
		global::Basic.SetConverter<TAutomaticMatchOption>.Intersect(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	/// <summary>
	/// Method that sets a value.
	/// </summary>
	public void Set(TAutomaticMatchOption value)
	{
		global::Basic.SetConverter<TAutomaticMatchOption>.SetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that unsets a value.
	/// </summary>
	public void Unset(TAutomaticMatchOption value)
	{
		global::Basic.SetConverter<TAutomaticMatchOption>.UnsetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that returns an array, containing all (and only) values within the set.
	/// </summary>
	public TAutomaticMatchOption[] GetValues()
	{
		return global::Basic.SetConverter<TAutomaticMatchOption>.ByteArrayToSet(RawData);
	}

	/// <summary>
	/// Method that checks if a value is set.
	/// </summary>
	public bool ContainsValue(TAutomaticMatchOption value)
	{
		// The option is narrowed to byte for the lookup, so its numeric value must fit in 0..255.
		return global::Basic.SetConverter<TAutomaticMatchOption>.ContainsValue((byte)value, RawData);
	}

	/// <summary>
	/// Method that checks if a set is allocated.
	/// </summary>
	public bool Allocated { get { return RawData != null; } }

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;

		// A null argument, or a boxed value of another type, returns false.
		if (obj is not TAutomaticMatchOptions)
			return false;

		return Equals((TAutomaticMatchOptions)obj);
	}

	/// <summary>
	/// Method for checking equality with another set.
	/// </summary>
	public bool Equals(TAutomaticMatchOptions value)
	{
		// If either side is unallocated the sets are unequal, so two default values fail == as
		// well.
		if (!Allocated || !value.Allocated)
			return false;

		return RawDataEquals(value.RawData);
	}

	public override int GetHashCode()
	{
		// An unallocated set gives 0. Otherwise the hash starts at 495 and each byte applies
		// hash*397 XOR byte; one byte 5 yields 196515 XOR 5 = 196518.
		if (!Allocated)
			return 0;

		return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
	}

	private bool RawDataEquals(byte[] value)
	{
		// A length mismatch is unequal even when the extra bytes are zero.
		if (RawData.Length != value.Length)
			return false;

		return  ! RawData.Where((item, index) => !(item == value[index])).Any();
	}

}

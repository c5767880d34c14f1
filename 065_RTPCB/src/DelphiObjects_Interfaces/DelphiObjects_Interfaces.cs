namespace DelphiObjects_Interfaces;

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
/// Defines: TAmazonFlag
/// Component: DelphiObjects_Interfaces
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TAmazonFlags
{
	/// <summary>
	/// Marshalled as a fixed one-byte array whatever RawData's managed length.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
	public byte[] RawData;

	public TAmazonFlags(params TAmazonFlag[] values)
	{
		RawData = global::Basic.SetConverter<TAmazonFlag>.SetToByteArray(values);
	}
	public static implicit operator TAmazonFlags(global::Basic.SetWrapper<TAmazonFlag> source) { return new TAmazonFlags { RawData = source.RawData }; }
	public static bool operator ==(TAmazonFlags left, TAmazonFlags right) { return  left.Equals(right); }
	public static bool operator !=(TAmazonFlags left, TAmazonFlags right) { return !left.Equals(right); }
	public static TAmazonFlags operator +(TAmazonFlags left, TAmazonFlags right)
	{
		// The result starts unallocated, and Union fills it through the ref.
		TAmazonFlags result = default(TAmazonFlags);
		global::Basic.SetConverter<TAmazonFlag>.Union(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TAmazonFlags operator -(TAmazonFlags left, TAmazonFlags right)
	{
		TAmazonFlags result = default(TAmazonFlags);
		global::Basic.SetConverter<TAmazonFlag>.Except(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TAmazonFlags operator *(TAmazonFlags left, TAmazonFlags right)
	{
		TAmazonFlags result = default(TAmazonFlags);
		global::Basic.SetConverter<TAmazonFlag>.Intersect(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	/// <summary>
	/// Method that sets a value.
	/// </summary>
	public void Set(TAmazonFlag value)
	{
		global::Basic.SetConverter<TAmazonFlag>.SetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that unsets a value.
	/// </summary>
	public void Unset(TAmazonFlag value)
	{
		global::Basic.SetConverter<TAmazonFlag>.UnsetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that returns an array, containing all (and only) values within the set.
	/// </summary>
	public TAmazonFlag[] GetValues()
	{
		return global::Basic.SetConverter<TAmazonFlag>.ByteArrayToSet(RawData);
	}

	/// <summary>
	/// Method that checks if a value is set.
	/// </summary>
	public bool ContainsValue(TAmazonFlag value)
	{
		// The flag is cast to byte, so its numeric value must fit in a byte.
		return global::Basic.SetConverter<TAmazonFlag>.ContainsValue((byte)value, RawData);
	}

	/// <summary>
	/// Method that checks if a set is allocated.
	/// </summary>
	public bool Allocated { get { return RawData != null; } }

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;

		// Null, or a boxed value of a different type, is never equal.
		if (obj is not TAmazonFlags)
			return false;

		return Equals((TAmazonFlags)obj);
	}

	/// <summary>
	/// Method for checking equality with another set.
	/// </summary>
	public bool Equals(TAmazonFlags value)
	{
		// An unallocated operand makes the result false, even when both are default values.
		if (!Allocated || !value.Allocated)
			return false;

		return RawDataEquals(value.RawData);
	}

	public override int GetHashCode()
	{
		// An unallocated set hashes to 0. Otherwise the fold is hash*397 XOR byte from 495; one
		// byte 5 gives 196518.
		if (!Allocated)
			return 0;

		return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
	}

	private bool RawDataEquals(byte[] value)
	{
		// Different lengths are unequal even if the extra bytes are zero.
		if (RawData.Length != value.Length)
			return false;

		return  ! RawData.Where((item, index) => !(item == value[index])).Any();
	}

}

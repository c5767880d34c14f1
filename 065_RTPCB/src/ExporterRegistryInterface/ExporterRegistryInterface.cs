namespace ExporterRegistryInterface;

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
/// Defines: TExtendedCapabilities
/// Component: ExporterRegistryInterface
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct TExtendedCapabilitiesSet
{
	/// <summary>
	/// This crosses the interop boundary as a fixed one-byte array, whatever length RawData has in
	/// managed code.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
	public byte[] RawData;

	public TExtendedCapabilitiesSet(params TExtendedCapabilities[] values)
	{
		RawData = global::Basic.SetConverter<TExtendedCapabilities>.SetToByteArray(values);
	}
	public static implicit operator TExtendedCapabilitiesSet(global::Basic.SetWrapper<TExtendedCapabilities> source) { return new TExtendedCapabilitiesSet { RawData = source.RawData }; }
	public static bool operator ==(TExtendedCapabilitiesSet left, TExtendedCapabilitiesSet right) { return  left.Equals(right); }
	public static bool operator !=(TExtendedCapabilitiesSet left, TExtendedCapabilitiesSet right) { return !left.Equals(right); }
	public static TExtendedCapabilitiesSet operator +(TExtendedCapabilitiesSet left, TExtendedCapabilitiesSet right)
	{
		// The result starts unallocated, and Union fills its RawData through the ref.
		TExtendedCapabilitiesSet result = default(TExtendedCapabilitiesSet);
		global::Basic.SetConverter<TExtendedCapabilities>.Union(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TExtendedCapabilitiesSet operator -(TExtendedCapabilitiesSet left, TExtendedCapabilitiesSet right)
	{
		TExtendedCapabilitiesSet result = default(TExtendedCapabilitiesSet);
		global::Basic.SetConverter<TExtendedCapabilities>.Except(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	public static TExtendedCapabilitiesSet operator *(TExtendedCapabilitiesSet left, TExtendedCapabilitiesSet right)
	{
		TExtendedCapabilitiesSet result = default(TExtendedCapabilitiesSet);
		global::Basic.SetConverter<TExtendedCapabilities>.Intersect(ref result.RawData, left.RawData, right.RawData);
		return result;
	}
	/// <summary>
	/// Method that sets a value.
	/// </summary>
	public void Set(TExtendedCapabilities value)
	{
		global::Basic.SetConverter<TExtendedCapabilities>.SetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that unsets a value.
	/// </summary>
	public void Unset(TExtendedCapabilities value)
	{
		global::Basic.SetConverter<TExtendedCapabilities>.UnsetValue(value, ref RawData);
	}

	/// <summary>
	/// Method that returns an array, containing all (and only) values within the set.
	/// </summary>
	public TExtendedCapabilities[] GetValues()
	{
		return global::Basic.SetConverter<TExtendedCapabilities>.ByteArrayToSet(RawData);
	}

	/// <summary>
	/// Method that checks if a value is set.
	/// </summary>
	public bool ContainsValue(TExtendedCapabilities value)
	{
		// The member is cast to byte before the lookup, so its numeric value must fit in a byte.
		return global::Basic.SetConverter<TExtendedCapabilities>.ContainsValue((byte)value, RawData);
	}

	/// <summary>
	/// Method that checks if a set is allocated.
	/// </summary>
	public bool Allocated { get { return RawData != null; } }

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;

		// Null, or a boxed value of any other type, compares unequal.
		if (obj is not TExtendedCapabilitiesSet)
			return false;

		return Equals((TExtendedCapabilitiesSet)obj);
	}

	/// <summary>
	/// Method for checking equality with another set.
	/// </summary>
	public bool Equals(TExtendedCapabilitiesSet value)
	{
		// An unallocated set equals nothing, not even another unallocated set, so == on two
		// default values is false.
		if (!Allocated || !value.Allocated)
			return false;

		return RawDataEquals(value.RawData);
	}

	public override int GetHashCode()
	{
		// An unallocated set hashes to 0. Otherwise each byte is folded as hash*397 XOR byte; for
		// one byte 5 that is 495*397 = 196515, XOR 5 = 196518.
		if (!Allocated)
			return 0;

		return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
	}

	private bool RawDataEquals(byte[] value)
	{
		// Arrays of different lengths never compare equal, even if the extra bytes are zero.
		if (RawData.Length != value.Length)
			return false;

		return  ! RawData.Where((item, index) => !(item == value[index])).Any();
	}

}

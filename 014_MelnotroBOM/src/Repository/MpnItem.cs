using System;
using JetBrains.Annotations;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Manufacturer's part number/name tuple.
	/// </summary>
	[PublicAPI]
	public struct MpnItem : IEquatable<MpnItem>
	{
		/// <summary>
		/// Manufacturer's name.
		/// </summary>
		public string ManufacturerName;

		/// <summary>
		/// Manufacturer's part number.
		/// </summary>
		public string ManufacturerPartNumber;

		/// <summary>
		/// Both values are stored as given, and nulls are allowed. Equality and the hash code both
		/// treat null as a distinct value.
		/// </summary>
		public MpnItem(string manufacturerName, string manufacturerPartNumber)
		{
			ManufacturerName = manufacturerName;
			ManufacturerPartNumber = manufacturerPartNumber;
		}

		/// <summary>
		/// Equality is based on the values and ignores case, so ("TI","ABC") equals ("ti","abc").
		/// </summary>
		public static bool operator ==(MpnItem left, MpnItem right) => left.Equals(right);

		public static bool operator !=(MpnItem left, MpnItem right) => !left.Equals(right);

		/// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
		/// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(MpnItem other) =>
			string.Equals(ManufacturerName, other.ManufacturerName, StringComparison.InvariantCultureIgnoreCase) &&
			string.Equals(ManufacturerPartNumber, other.ManufacturerPartNumber,
				StringComparison.InvariantCultureIgnoreCase);

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <returns>
		/// true if <paramref name="obj" /> and this instance are the same type and represent the same value; otherwise, false.
		/// </returns>
		/// <param name="obj">Another object to compare to.</param>
		/// <filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			// A null object is never equal to this struct, and neither is a boxed object of
			// another type.
			if (obj == null)
				return false;

			return obj is MpnItem && Equals((MpnItem) obj);
		}

		/// <summary>Returns the hash code for this instance.</summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The multiply by 397 is allowed to overflow and wrap. The comparer ignores case to
			// stay consistent with Equals, so items that are equal have equal hashes.
			unchecked
			{
				// A null field adds 0 to the hash, so (null, null) hashes to 0.
				return ((ManufacturerName != null
					        ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(ManufacturerName)
					        : 0) * 397) ^
				       (ManufacturerPartNumber != null
					       ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(ManufacturerPartNumber)
					       : 0);
			}
		}
	}
}

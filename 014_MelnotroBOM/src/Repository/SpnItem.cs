using System;
using JetBrains.Annotations;

namespace Melnotro.BOM.Repository
{
	/// <summary>
	/// Supplier's part number/name tuple.
	/// </summary>
	[PublicAPI]
	public struct SpnItem : IEquatable<SpnItem>
	{
		/// <summary>
		/// Supplier's name.
		/// </summary>
		public string SupplierName;

		/// <summary>
		/// Supplier's part number.
		/// </summary>
		public string SupplierPartNumber;

		/// <summary>
		/// Constructs an instance.
		/// </summary>
		/// <param name="supplierName">Supplier's name</param>
		/// <param name="supplierPartNumber">Supplier's part number</param>
		public SpnItem(string supplierName, string supplierPartNumber)
		{
			// Both values are stored as given, and nulls are allowed. Equality and the hash code
			// both treat null as a distinct value.
			SupplierName = supplierName;
			SupplierPartNumber = supplierPartNumber;
		}

		/// <summary>
		/// Equality is based on the values and ignores case, so ("Mouser","X1") equals
		/// ("MOUSER","x1").
		/// </summary>
		public static bool operator ==(SpnItem left, SpnItem right) => left.Equals(right);

		public static bool operator !=(SpnItem left, SpnItem right) => !left.Equals(right);

		/// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
		/// <returns>true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.</returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(SpnItem other) =>
			string.Equals(SupplierName, other.SupplierName, StringComparison.InvariantCultureIgnoreCase) &&
			string.Equals(SupplierPartNumber, other.SupplierPartNumber, StringComparison.InvariantCultureIgnoreCase);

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
			if (obj == null)
				return false;

			// A boxed SpnItem is unboxed and compared by value, and any other type returns false.
			return obj is SpnItem && Equals((SpnItem) obj);
		}

		/// <summary>Returns the hash code for this instance.</summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The multiply by 397 is allowed to overflow and wrap. The comparer ignores case to
			// stay consistent with Equals, so items that are equal have equal hashes.
			unchecked
			{
				// A null field adds 0 to the hash, and the name is weighted by 397 so that
				// swapping name and part number usually changes the hash.
				return ((SupplierName != null
					        ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(SupplierName)
					        : 0) * 397) ^
				       (SupplierPartNumber != null
					       ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(SupplierPartNumber)
					       : 0);
			}
		}
	}
}

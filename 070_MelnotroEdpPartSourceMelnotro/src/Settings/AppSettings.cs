/*
 * Defines the location and currency preference entries and two ways to compare them. The types'
 * own Equals and GetHashCode use only the identity, which is Id or the currency code ignoring
 * case. Because of this, sets and Distinct treat entries that differ only in Order or Enabled as
 * one. The separate comparers also require Order and Enabled to match.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    public class LocationOrder : ICloneable
    {
        public const int UnknownLocationId = 0;
        private const string UnknownLocationName = "Unknown";
        public int Id { get; set; }
        
        public string LocationName { get; set; }

        public bool Enabled { get; set; }

        public int Order { get; set; }
        
        /// <summary>
        /// Id 0 matches the Unknown rule in AlnevioSupplierLocation, and Int32.MaxValue puts this
        /// entry last when locations are sorted by Order.
        /// </summary>
        public static LocationOrder GetUnknown(bool isEnabled)
        {
            return new LocationOrder
            {
                Id = UnknownLocationId,
                LocationName = UnknownLocationName,
                Order = Int32.MaxValue,
                Enabled = isEnabled
            };
        }

        /// <summary>
        /// Only Id is compared, so Id 3 with Order 1 equals Id 3 with Order 7. This agrees with
        /// GetHashCode, which also hashes only Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            var lo = obj as LocationOrder;
            if (lo == null)
            {
                return false;
            }
            return lo.Id.Equals(Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public object Clone()
        {
            return new LocationOrder
            {
                Id = this.Id,
                LocationName = this.LocationName,
                Enabled = this.Enabled,
                Order = this.Order
            };
        }
    }

    internal class LocationOrderComparer : IEqualityComparer<LocationOrder>
    {
        /// <summary>
        /// Two nulls compare as not equal here. The hash leaves out Enabled, which still keeps
        /// equal items hashing alike.
        /// </summary>
        public bool Equals(LocationOrder x, LocationOrder y)
        {
            if (x == null || y == null)
            {
                return false;
            }
            return x.Id == y.Id && x.Order == y.Order && x.Enabled == y.Enabled;
        }

        public int GetHashCode(LocationOrder obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return Tuple.Create(obj.Id, obj.Order).GetHashCode();
        }
    }

    /// <summary>
    /// Equality uses CurrencyCode ignoring case, and null and empty codes count as equal.
    /// GetHashCode uses a case-insensitive string hash, so "usd" and "USD" are equal and hash alike.
    /// </summary>
    public class CurrencyOrder : ICloneable
    {
        public string CurrencyCode { get; set; }

        public bool Enabled { get; set; }

        public int Order { get; set; }

        public override int GetHashCode()
        {
            if (!String.IsNullOrEmpty(this.CurrencyCode))
            {
                return StringComparer.OrdinalIgnoreCase.GetHashCode(this.CurrencyCode);
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            var cur = obj as CurrencyOrder;
            if (cur == null)
            {
                return false;
            }
            if (String.IsNullOrEmpty(cur.CurrencyCode) && String.IsNullOrEmpty(this.CurrencyCode))
            {
                return true;
            }
            return String.Equals(this.CurrencyCode, cur.CurrencyCode, StringComparison.OrdinalIgnoreCase);
        }

        public object Clone()
        {
            return new CurrencyOrder
            {
                CurrencyCode = CurrencyCode,
                Enabled = Enabled,
                Order = Order
            };
        }
    }

    /// <summary>
    /// The code is compared and hashed ignoring case, so equal items whose codes differ in case
    /// hash alike.
    /// </summary>
    internal class CurrencyOrderComparer : IEqualityComparer<CurrencyOrder>
    {
        /// <summary>
        /// Here a null code and an empty code are not equal, because string.Equals(null, "") is
        /// false, unlike in CurrencyOrder.Equals.
        /// </summary>
        public bool Equals(CurrencyOrder x, CurrencyOrder y)
        {
            if (x == null || y == null)
            {
                return false;
            }
            return string.Equals(x.CurrencyCode, y.CurrencyCode, StringComparison.OrdinalIgnoreCase)
                && x.Order == y.Order && x.Enabled == y.Enabled;
        }

        public int GetHashCode(CurrencyOrder obj)
        {
            if (obj == null)
            {
                return 0;
            }
            // Null and empty codes hash to 0 whatever their Order is. Items that are equal still
            // hash alike.
            if (string.IsNullOrEmpty(obj.CurrencyCode))
            {
                return 0;
            }
            return Tuple.Create(StringComparer.OrdinalIgnoreCase.GetHashCode(obj.CurrencyCode), obj.Order).GetHashCode();
        }
    }
}

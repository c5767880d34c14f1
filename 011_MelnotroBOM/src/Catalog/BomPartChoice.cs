/*
 * Holds one sourcing option for a part, with manufacturer, supplier, price and lifecycle fields,
 * plus a list-backed collection of such options. Setting the manufacturer or a part number also
 * stores a normalized, interned form, and a lock-guarded, case-insensitive set of manufacturer
 * names is rebuilt on demand after the manufacturer or its aliases change. Copying and updating
 * share one private Assign that can first compare the tracked fields to report whether anything
 * differs, then copies them and keeps price breaks sorted by quantity. A relative "Updated ..."
 * text comes from LastUpdatedAt when it is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Melnotro.BOM.Catalog
{
    public class BomPartChoice : IBomPartChoice
    {

        #region Constructors

        public BomPartChoice()
        {
        }

        #endregion

        #region IBomPartChoice Members

        public string Manufacturer
        {
            get { return manufacturer; }
            set
            {
                manufacturer = value;
                // The normalized form is recomputed on every set and the cached name set is
                // dropped, because both the raw and normalized names go into it.
                this.manufacturerNormalized = NormalizationUtils.NormalizeCompanyName(manufacturer).Intern();
                InvalidateManufacturerNames();
            }
        }

        public IEnumerable<string> ManufacturerAliases
        {
            get { return manufacturerAliases; }
            set
            {
                // The value must not be null once ManufacturerNames is read, because the HashSet
                // constructor throws on a null source.
                manufacturerAliases = value;
                InvalidateManufacturerNames();
            }
        }

        public IEnumerable<string> Datasheets { get; set; } = Enumerable.Empty<string>();

        public string ManufacturerPartNo
        {
            get { return manufacturerPartNo; }
            set
            {
                manufacturerPartNo = value;
                // The normalized part number is kept in step with the raw value on every set; the
                // same happens for the supplier part number.
                manufacturerPartNoNormalized = NormalizationUtils.NormalizePartNumber(manufacturerPartNo).Intern();
            }
        }

        public string AlnevioId { get; set; }

        public string Supplier { get; set; }

        public string SupplierPartNo
        {
            get { return supplierPartNo; }
            set
            {
                supplierPartNo = value;
                supplierPartNoNormalized = NormalizationUtils.NormalizePartNumber(supplierPartNo).Intern();
            }
        }

        public string SupplierSource { get; set; }

        public PartSourceType PartSourceType { get; set; }

        public int SupplierPosition { get; set; }

        public string Description { get; set; }

        public string ProviderName { get; set; }

        public string ProviderGuid { get; set; }

        public int AvailableQuantity { get; set; }

        public double BestUnitPrice { get; set; }

        public string Currency { get; set; }

        public string OriginalCurrency { get; set; }

        public BomLifecycleStatusId LifecycleStatusId { get; set; }

        public virtual string LifecycleStatus { get; set; }

        public ILifecycleIds Lifecycles { get; set; }

        public string SupplierUrl { get; set; }

        public string ProductPhotoUrl { get; set; }

        public DateTime? LastUpdatedAt { get; set; }

        public string LastUpdated
        {
            // When LastUpdatedAt has a value the text is computed from it and the stored string is
            // ignored; the setter only matters while LastUpdatedAt is null.
            get => LastUpdatedAt.HasValue ? GetLastUpdatedSince(LastUpdatedAt) : lastUpdated;
            set => lastUpdated = value;
        }

        public int? VaultRank { get; set; }

        public string ManufacturerPackaging { get; set; }

        public string SupplierPackaging { get; set; }

        public IList<IBomPriceBreak> PriceBreak => priceBreak;

        public virtual bool Update(IBomPartChoice partChoice)
        {
            // Comparison is switched on, so anythingUpdated always has a value here and .Value
            // cannot throw.
            Assign(partChoice, true, out bool? anythingUpdated);

            return anythingUpdated.Value;
        }

        public IParameterList Parameters { get; } = new ParameterList();

        #endregion

        #region Public Properties

        public ISet<string> ManufacturerNames
        {
            get
            {
                // The same lock guards building and invalidation, so a reader cannot get a
                // half-built set while a setter clears the cache.
                lock (manufacturerNamesLockObj)
                {
                    if (manufacturerNames == null)
                    {
                        // OrdinalIgnoreCase merges entries that differ only in case, for example
                        // aliases "abc" and "ABC" become one entry; blank manufacturer names are
                        // left out.
                        manufacturerNames = new HashSet<string>(manufacturerAliases, StringComparer.OrdinalIgnoreCase);

                        if (!string.IsNullOrWhiteSpace(manufacturer))
                        {
                            manufacturerNames.Add(manufacturer);
                        }

                        if (!string.IsNullOrWhiteSpace(manufacturerNormalized))
                        {
                            manufacturerNames.Add(manufacturerNormalized);
                        }
                    }

                    // The cached set itself is returned, so adding to it changes what later
                    // callers see until the next invalidation.
                    return manufacturerNames;
                }
            }
        }

        private void InvalidateManufacturerNames()
        {
            lock (manufacturerNamesLockObj)
            {
                this.manufacturerNames = null;
            }
        }

        public string ManufacturerNormalized => manufacturerNormalized;
        public string ManufacturerPartNoNormalized => manufacturerPartNoNormalized;
        public string SupplierPartNoNormalized => supplierPartNoNormalized;

        public bool IsFailedGetCustomPrices { get; set; }

        public string OfferId { get; set; }

        #endregion

        #region ICopyable Members

        public void Assign(IBomPartChoice other)
        {
            Assign(other, false, out var _);
        }

        public void CopyFrom(IBomPartChoice source)
        {
            Assign(source);
        }

        public void CopyTo(IBomPartChoice destination)
        {
            CopyableHelper.AsCopyable<IBomPartChoice>(destination).Assign(this);
        }

        #endregion

        #region IEquatable Members

        bool IEquatable<IBomPartChoice>.Equals(IBomPartChoice other)
        {
            return EqualityComparer.Equals(this, other);
        }

        public override bool Equals(object other)
        {
            return EqualityComparer.Equals(this, other as IBomPartChoice);
        }

        public override int GetHashCode()
        {
            return EqualityComparer.GetHashCode(this);
        }

        /// <summary>
        /// Equals and GetHashCode both go through the same static comparer, which keeps them
        /// consistent.
        /// </summary>
        private IEqualityComparer<IBomPartChoice> EqualityComparer => BomPartChoiceEqualityComparer.Default;

        #endregion
        
        #region Utils

        /// <summary>
        /// Shared by Update and the copy methods; with performComparison false, anythingUpdated is
        /// left null.
        /// </summary>
        private void Assign(IBomPartChoice other, bool performComparison, out bool? anythingUpdated)
        {
            // Price breaks are sorted by ascending Quantity, both for the comparison and for the
            // copy, so the stored list ends up in quantity order.
            var otherPriceBreak = other.PriceBreak.OrderBy(pb => pb.Quantity).ToList();

            bool? isUpdated = null;

            if (performComparison)
            {
                // True when any listed field differs; Currency, IsFailedGetCustomPrices and
                // OfferId are copied below but not compared, so a change in only those reports
                // false.
                isUpdated = !(
                        Manufacturer.StringEqual(other.Manufacturer)
                        && ManufacturerAliases.SequenceEqual(other.ManufacturerAliases)
                        && ManufacturerPartNo.StringEqual(other.ManufacturerPartNo)
                        && AlnevioId.StringEqual(other.AlnevioId)
                        && Supplier.StringEqual(other.Supplier)
                        && SupplierPartNo.StringEqual(other.SupplierPartNo)
                        && SupplierSource.StringEqual(other.SupplierSource)
                        && PartSourceType == other.PartSourceType
                        && SupplierPosition == other.SupplierPosition
                        && SupplierPackaging.StringEqual(other.SupplierPackaging)
                        && Description.StringEqual(other.Description)
                        && ProviderName.StringEqual(other.ProviderName)
                        && ProviderGuid.StringEqual(other.ProviderGuid)
                        && AvailableQuantity == other.AvailableQuantity
                        && BestUnitPrice.Equals(other.BestUnitPrice)
                        && OriginalCurrency.StringEqual(other.OriginalCurrency)
                        && LifecycleStatusId == other.LifecycleStatusId
                        && LifecycleStatus.StringEqual(other.LifecycleStatus)
                        && object.Equals(Lifecycles, other.Lifecycles)
                        && SupplierUrl.StringEqual(other.SupplierUrl)
                        && ProductPhotoUrl.StringEqual(other.ProductPhotoUrl)
                        && ManufacturerPackaging.StringEqual(other.ManufacturerPackaging)
                        && LastUpdatedAt == other.LastUpdatedAt
                        && LastUpdated.StringEqual(other.LastUpdated)
                        && VaultRank == other.VaultRank
                        && Datasheets.SequenceEqual(other.Datasheets)
                        && Extensions.ParametersEqual(Parameters, other.Parameters)
                        && PriceBreak.SequenceEqual(otherPriceBreak, BomPriceBreakOriginalContentComparer.Instance)
                    );
            }

            // Assigning through the properties reruns normalization and cache invalidation for the
            // manufacturer and part numbers.
            Manufacturer = other.Manufacturer; 
            ManufacturerAliases = other.ManufacturerAliases;
            ManufacturerPartNo = other.ManufacturerPartNo;
            AlnevioId = other.AlnevioId;
            Supplier = other.Supplier;
            SupplierPartNo = other.SupplierPartNo;
            SupplierSource = other.SupplierSource;
            PartSourceType = other.PartSourceType;
            SupplierPosition = other.SupplierPosition;
            SupplierPackaging = other.SupplierPackaging;
            Description = other.Description;
            ProviderName = other.ProviderName;
            ProviderGuid = other.ProviderGuid;
            AvailableQuantity = other.AvailableQuantity;
            BestUnitPrice = other.BestUnitPrice;
            Currency = other.Currency;
            OriginalCurrency = other.OriginalCurrency;
            LifecycleStatusId = other.LifecycleStatusId;
            LifecycleStatus = other.LifecycleStatus;
            Lifecycles = other.Lifecycles;
            SupplierUrl = other.SupplierUrl;
            ProductPhotoUrl = other.ProductPhotoUrl;
            ManufacturerPackaging = other.ManufacturerPackaging;
            LastUpdatedAt = other.LastUpdatedAt;
            LastUpdated = other.LastUpdated;
            VaultRank = other.VaultRank;
            Datasheets = other.Datasheets;
            Parameters.SetParameters(other.Parameters, true);
            PriceBreak.Assign(otherPriceBreak);
            IsFailedGetCustomPrices = other.IsFailedGetCustomPrices;
            OfferId = other.OfferId;

            anythingUpdated = isUpdated;
        }

        /// <summary>
        /// Gives relative text from the current UTC time: today, yesterday, a day count below 60, a
        /// month count below 12, otherwise years.
        /// </summary>
        private string GetLastUpdatedSince(DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            // Elapsed days are rounded to the nearest whole number; for example 30 hours is 1.25
            // days, rounds to 1 and gives "Updated yesterday".
            var day = Math.Round((DateTime.UtcNow - date.Value).TotalDays);

            if (day < 1)
            {
                return "Updated today";
            }
            
            if (day < 2)
            {
                return "Updated yesterday";
            }

            if (day < 60)
            {
                var daysAsString = day.ToString(CultureInfo.InvariantCulture);
                var result = "Updated " + daysAsString;
                // Counts here run from 2 to 59, and every single-digit count is below 21, so the
                // second-to-last character is never read from a one-character string; 5 gives
                // "Updated 5 days ago".
                var isTenth = daysAsString[^1] == '1' && (day < 21 || daysAsString[^2] != '1');
                return result + (isTenth ? " day" : " days") + " ago";
            }

            // At least 60 days, so the month count is 2 or more; 90 days gives "Updated 3 months
            // ago".
            var month = Math.Round(day / 30);

            if (month < 12)
            {
                return $"Updated {month.ToString(CultureInfo.InvariantCulture)} months ago";
            }

            // Months round to 12 from about 345 days onward, and 345 / 365 rounds to 1, so the
            // year count is at least 1; 400 days gives "Updated 1 year ago".
            var year = Math.Round(day / 365);
            var yearAsString = year.ToString(CultureInfo.InvariantCulture);
            var isTenthYear = yearAsString[^1] == '1' && (year < 21 || yearAsString[^2] != '1');
            var yearResult = "Updated " + yearAsString;
            return yearResult + (isTenthYear ? " year" : " years") + " ago";
        }

        #endregion

        #region Private Member Variables

        private string manufacturer;
        private string manufacturerNormalized;
        private string manufacturerPartNo;
        private string manufacturerPartNoNormalized;
        private string supplierPartNo;
        private string supplierPartNoNormalized;
        private ISet<string> manufacturerNames;
        private string lastUpdated;
        private IEnumerable<string> manufacturerAliases = Enumerable.Empty<string>();

        /// <summary>
        /// A private lock object keeps outside code from locking on the same monitor.
        /// </summary>
        private readonly object manufacturerNamesLockObj = new();

        private readonly List<IBomPriceBreak> priceBreak = new();

        #endregion
    }

    internal sealed class BomPartChoiceCollection : IBomPartChoiceCollection
    {
        #region Constructors

        public BomPartChoiceCollection()
        {
        }

        #endregion

        #region ICollection Members

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(IBomPartChoice item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(IBomPartChoice item)
        {
            return items.Contains(item);
        }

        public void CopyTo(IBomPartChoice[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public bool Remove(IBomPartChoice item)
        {
            return items.Remove(item);
        }

        #endregion

        #region IEnumerable<IBomPartChoice> Members

        public IEnumerator<IBomPartChoice> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        #region IBomPartChoiceCollection Members

        /// <summary>
        /// List.Sort is not stable, so choices the comparer ranks equal may change their relative
        /// order.
        /// </summary>
        public void Sort()
        {
            Sort(BomPartChoiceComparer.Default);
        }

        public void Sort(IComparer<IBomPartChoice> comparer)
        {
            items.Sort(comparer);
        }

        /// <summary>
        /// Always returns true, whether or not the contents changed.
        /// </summary>
        public bool Update(IEnumerable<IBomPartChoice> updateItems)
        {
            items.Assign(updateItems);

            return true;
        }

        #endregion

        #region Private Member Variables

        private readonly List<IBomPartChoice> items = new List<IBomPartChoice>();

        #endregion
    }

}

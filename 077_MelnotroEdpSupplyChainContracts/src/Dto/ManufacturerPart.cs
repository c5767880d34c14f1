/*
 * A manufacturer part as returned by a part source: descriptive data, parameters, lifecycle data
 * and supplier offers. The copy constructor clones a part but replaces its supplier links with a
 * given set; it duplicates most lists and shares CustomSupplierParts. GetPartKey and
 * GetAllPartKeys turn the part into ManufacturerPartKey lookups, one for the main manufacturer
 * name and one per alias. Equality requires matching ProviderInfo plus matching Id, falling back
 * to manufacturer and part number when neither side has an Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    [DebuggerDisplay("{" + nameof(Manufacturer) + "} / {" + nameof(PartNumber) + "} / {" + nameof(PartSourceName) + "}")]
    public class ManufacturerPart : IEquatable<ManufacturerPart>
    {
        /// <summary>
        /// Part of identity: both Equals and GetHashCode use it.
        /// </summary>
        public PartProviderInfo ProviderInfo { get; set; }

        /// <summary>
        /// Name of PartSource that is responsible for getting this part  
        /// </summary>
        public string PartSourceName { get; set; }

        public PartSourceType PartSourceType { get; set; }

        /// <summary>
        /// Id internal for Cloud Supply Chain. For ICSearch: gxf id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The Globally Unique Identifier of the Part.
        /// Optional.
        /// </summary>
        public string ManagedPartGuid { get; set; }

        /// <summary>
        /// Any non-null, non-empty ManagedPartGuid makes the part count as managed.
        /// </summary>
        public bool IsManaged => !string.IsNullOrEmpty(ManagedPartGuid);

        public string Manufacturer { get; set; }

        public string PartNumber { get; set; }

        public string Description { get; set; }

        public CategoryInfo Category { get; set; }
    
        /// <summary>
        /// null = unknown / no data.
        /// </summary>
        public bool? IsRoHSCompliant { get; set; }

        public string ImageUrl { get; set; }

        public IList<string> DatasheetUrls { get; set; }

        public string DetailsUrl { get; set; }

        public IList<Parameter> Parameters { get; set; }

        public IList<PartExtraParameterValueResult> ExtraParameters { get; set; }

        public ManufacturerLifecycleStatusId LifecycleStatusId { get; set; }

        /// <summary>
        /// Derived from LifecycleStatusId on every read, so there is no separate name to keep in
        /// sync.
        /// </summary>
        public string LifecycleStatusName => LifecycleStatusUtils.GetDisplayName(LifecycleStatusId);

        public IList<string> ManufacturerAliases { get; set; }

        public IList<string> Packaging { get; set; }

        /// <summary>
        ///     Search relevance. Integer in range [0..100].
        /// </summary>
        public int? Rank { get; set; }

        /// <summary>
        /// Calls Extensions.ExistsInContentVault with this part on every read; the result is not
        /// cached.
        /// </summary>
        public bool HaveModels => Extensions.ExistsInContentVault(this);

        /// <summary>
        /// The part's number on component distributors.
        /// </summary>
        public int? SupplierPartsCount { get; set; }

        /// <summary>
        ///     The list of information from suppliers that the given part is available at.
        /// </summary>
        public IList<SupplierPart> SupplierLinks { get; set; }

        public IList<PartLifecycle> Lifecycles { get; set; }

        /// <summary>
        ///     Names of distributor APIs that failed (couldn't retrieve part supplier links).
        /// </summary>
        public IList<string> FailedDistributorApis { get; set; }

        /// <summary>
        /// Starts as an empty list for parts built with the parameterless constructor; the copy
        /// constructor overwrites it with the source's list.
        /// </summary>
        public List<CustomSupplierPart> CustomSupplierParts { get; set; } = new List<CustomSupplierPart>();

        public ManufacturerPart()
        {

        }

        /// <summary>
        /// Lists such as DatasheetUrls, Parameters, ExtraParameters, Lifecycles,
        /// ManufacturerAliases and Packaging are copied into new lists, so adding to them leaves
        /// the source untouched; a null list stays null. ProviderInfo and Category are shared by
        /// reference.
        /// </summary>
        public ManufacturerPart(ManufacturerPart part, IEnumerable<SupplierPart> supplierLinks) : this()
        {
            ProviderInfo = part.ProviderInfo;
            PartSourceName = part.PartSourceName;
            PartSourceType = part.PartSourceType;
            Id = part.Id;
            ManagedPartGuid = part.ManagedPartGuid;
            Manufacturer = part.Manufacturer;
            PartNumber = part.PartNumber;
            Description = part.Description;
            Category = part.Category;
            IsRoHSCompliant = part.IsRoHSCompliant;
            ImageUrl = part.ImageUrl;
            DatasheetUrls = part.DatasheetUrls == null ? null : new List<string>(part.DatasheetUrls);
            DetailsUrl = part.DetailsUrl;
            Parameters = part.Parameters == null ? null : new List<Parameter>(part.Parameters);
            ExtraParameters = part.ExtraParameters == null ? null : new List<PartExtraParameterValueResult>(part.ExtraParameters);
            Lifecycles = part.Lifecycles == null ? null : new List<PartLifecycle>(part.Lifecycles);
            LifecycleStatusId = part.LifecycleStatusId;
            ManufacturerAliases = part.ManufacturerAliases == null ? null : new List<string>(part.ManufacturerAliases);
            Packaging = part.Packaging == null ? null : new List<string>(part.Packaging);
            Rank = part.Rank;
            SupplierPartsCount = part.SupplierPartsCount;
            // SupplierLinks is still null here because this() sets nothing. A new list is
            // therefore filled from the supplierLinks argument alone, and the source part's own
            // links are not carried over.
            SupplierLinks ??= new List<SupplierPart>();
            SupplierLinks.AddRange(supplierLinks);
            // Shared rather than copied, so changes to this list show on both parts.
            CustomSupplierParts = part.CustomSupplierParts;
        }

        /// <summary>
        /// Built from Manufacturer and PartNumber as stored; the key itself handles
        /// case-insensitive comparison.
        /// </summary>
        public ManufacturerPartKey GetPartKey() => new ManufacturerPartKey(Manufacturer, PartNumber);

        /// <summary>
        /// Lazily yields the primary key first, then one key per alias with the same PartNumber.
        /// For example, manufacturer "A" with aliases ["B", "C"] yields keys for A, B and C. A null
        /// alias list yields only the primary key, and duplicates are not removed.
        /// </summary>
        public IEnumerable<ManufacturerPartKey> GetAllPartKeys()
        {
            yield return GetPartKey();

            if (ManufacturerAliases is not null)
            {
                foreach (var mfrAlias in ManufacturerAliases)
                {
                    yield return new ManufacturerPartKey(mfrAlias, PartNumber);
                }
            }
        }

        public bool Equals(ManufacturerPart other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Binds to the private static two-part overload below, which is a closer match than
            // object.Equals(object, object).
            return Equals(this, other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires identical runtime types, so a ManufacturerPart and a
            // ManufacturerPartWithPartChoiceInfo never match through this overload; the typed
            // Equals does not make this check.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ManufacturerPart) obj);
        }

        /// <summary>
        /// Hashes only ProviderInfo and Id, multiplying the first by 397 before the XOR; unchecked
        /// lets the product wrap on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return ((ProviderInfo != null ? ProviderInfo.GetHashCode() : 0) * 397) ^
                       (Id != null ? Id.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// ProviderInfo must match first. If both Ids are null or empty, the parts match when
        /// Manufacturer and PartNumber are equal case-sensitively; otherwise the Ids are compared
        /// exactly. For example, Ids "" and "" with the same "A"/"X" are equal, while Ids "1" and
        /// "" are not.
        /// </summary>
        private static bool Equals(ManufacturerPart source, ManufacturerPart other)
        {
            // Two null ProviderInfo values count as a match here.
            if (!Equals(source.ProviderInfo, other.ProviderInfo))
            {
                return false;
            }

            if (string.IsNullOrEmpty(source.Id) && string.IsNullOrEmpty(other.Id))
            {
                return string.Equals(source.Manufacturer, other.Manufacturer) &&
                       string.Equals(source.PartNumber, other.PartNumber);
            }

            return string.Equals(source.Id, other.Id);
        }
    }
}

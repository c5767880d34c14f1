/*
 * Describes one sourcing choice for a part: who makes it, which supplier sells it, stock, best
 * unit price, currency, lifecycle state, packaging, links and datasheets. Choices can be compared
 * for equality. Update is given another choice and returns a flag. The Normalized properties are
 * get-only forms of the manufacturer and the two part numbers, alongside their settable originals.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public interface IBomPartChoice : IEquatable<IBomPartChoice>
    {
        string Manufacturer { get; set; }
        IEnumerable<string> ManufacturerAliases { get; set; }
        string ManufacturerPartNo { get; set; }
        string AlnevioId { get; set; }
        string Supplier { get; set; }
        string SupplierPartNo { get; set; }
        string SupplierSource { get; set; }
        /// <summary>
        /// Where the choice came from, as one of the PartSourceType values such as Alnevio, Odbc or
        /// Internal.
        /// </summary>
        PartSourceType PartSourceType { get; set; }
        int SupplierPosition { get; set; }
        string Description { get; set; }
        string ProviderName { get; set; }
        string ProviderGuid { get; set; }
        int AvailableQuantity { get; set; }
        double BestUnitPrice { get; set; }
        string Currency { get; set; }
        string OriginalCurrency { get; set; }
        /// <summary>
        /// The lifecycle is held three ways: as an enum value, as text, and as a set of provider
        /// lifecycle ids.
        /// </summary>
        BomLifecycleStatusId LifecycleStatusId { get; set; }
        string LifecycleStatus { get; set; }
        ILifecycleIds Lifecycles { get; set; }

        string SupplierUrl { get; set; }
        string ProductPhotoUrl { get; set; }
        /// <summary>
        /// The last update time exists both as a nullable DateTime and as a string.
        /// </summary>
        DateTime? LastUpdatedAt { get; set; }
        string LastUpdated { get; set; }
        int? VaultRank { get; set; }
        string ManufacturerPackaging { get; set; }
        string SupplierPackaging { get; set; }
        IEnumerable<string> Datasheets { get; set; }

        IParameterList Parameters { get; }
        IList<IBomPriceBreak> PriceBreak { get; }

        /// <summary>
        /// The supplier's offer the choice was taken from.
        /// </summary>
        string OfferId { get; set; }

        bool Update(IBomPartChoice partChoice);

        ISet<string> ManufacturerNames { get; }
        string ManufacturerNormalized { get; }
        string ManufacturerPartNoNormalized { get; }
        string SupplierPartNoNormalized { get; }
        bool IsFailedGetCustomPrices { get; set; }
    }
}

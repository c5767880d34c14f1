/*
 * Describes BOM lines: each IBOMComponentData carries its designators, identifiers, pin count,
 * quantities and a set of ranked IBOMPartChoice supplier offers.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IBOMComponentData
    {
        string[] Designators { get; }
        string RevisionGuid { get; }
        string DesignItemId { get; }
        string Description { get; }
        int PinCount { get; }
        bool IsThroughHole { get; }
        int BoardQuantity { get; }
        int OrderQuantity { get; }
        string UniqueId { get; }
        /// <summary>
        /// PartChoices is the only settable member, so offers can be attached after the rest of the
        /// component is built.
        /// </summary>
        IEnumerable<IBOMPartChoice> PartChoices { get; set; }
    }

    public interface IBOMPartChoice
    {
        string Manufacturer { get; }
        string ManufacturerPartNo { get; }
        /// <summary>
        /// This is the key that IRepository.GetPartIdsFromAlnevioIds takes to look up part ids.
        /// </summary>
        string AlnevioId { get; }
        string Supplier { get; }
        string SupplierPartNo { get; }
        string Currency { get; }
        int AvailableQuantity { get; }
        DateTime LastUpdatedAt { get; }
        int Rank { get; }
        /// <summary>
        /// The price sits beside a Currency string and is not paired with a currency of its own.
        /// </summary>
        double BestUnitPrice { get; }
    }
}

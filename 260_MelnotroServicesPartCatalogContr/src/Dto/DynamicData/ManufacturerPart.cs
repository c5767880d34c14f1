/*
 * A flat part record. It holds where the part came from (part source guid, name and type), its
 * identity (id, maker with aliases, MPN), catalog text and links, parameters, supplier offers and
 * lifecycle. Standard offers and custom offers are kept in separate lists. No list is initialized,
 * so any of them may be null.
 */
using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A manufacturer part with its parameters, documents, lifecycle and the supplier offers for it.
    /// </summary>
    public class ManufacturerPart
    {
        public string PartSourceGuid { get; set; }

        public string PartSourceName { get; set; }

        public PartSourceType PartSourceType { get; set; }

        public string PartId { get; set; }

        public string ManufacturerName { get; set; }

        public List<string> ManufacturerAliases { get; set; }

        public string Mpn { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public string CategoryHierarchy { get; set; }

        public string ProductPhotoUrl { get; set; }

        public string ProductUrl { get; set; }

        public List<string> SupportingDocuments { get; set; }

        public List<PartParameter> Parameters { get; set; }

        /// <summary>
        /// A read-only list type, unlike the List properties, so this property's type offers no add
        /// or remove.
        /// </summary>
        public IReadOnlyList<PartExtraParameterValueResult> ExtraParameters { get; set; }

        public List<SupplierPart> SupplierParts { get; set; }

        public List<CustomSupplierPart> CustomSupplierParts { get; set; }

        public SupplierPartMetrics Metrics { get; set; }

        /// <summary>
        /// The status id and name are separate values, and nothing here keeps them in step with
        /// Lifecycles.
        /// </summary>
        public int? LifeCycleStatusId { get; set; }

        public string LifeCycleStatusName { get; set; }

        public IReadOnlyList<PartLifecycle> Lifecycles { get; set; }

        /// <summary>
        /// Nullable, so null is distinct from false.
        /// </summary>
        public bool? IsReachCompliant { get; set; }

        public bool? IsRoHSCompliant { get; set; }

        public int? Rank { get; set; }

        public List<string> Packaging { get; set; }

        public List<string> FailedDistributorApis { get; set; }
    }
}

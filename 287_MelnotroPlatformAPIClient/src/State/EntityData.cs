// The entity data of the platform API's answers: what an operation's result builder reads from
// the JSON answer (each object's __typename and fields), before the result data factory makes the
// result objects from it. Written from the factories that read them; filled by JsonDataReader.
using System;
using System.Collections.Generic;

namespace Melnotro.PlatformAPIClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartCategoryData
    {
        /// <summary>
        /// Each entity keeps __typename, which the query asks for on every object, alongside the
        /// fields read from the answer.
        /// </summary>
        public string __typename { get; set; }
        public string CategoryId { get; set; }
        public string Name { get; set; }
        public string ParentCategoryId { get; set; }
        public string Path { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartCompanyData
    {
        public string __typename { get; set; }
        public string CompanyId { get; set; }
        public string Name { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSourceData
    {
        public string __typename { get; set; }
        public string Name { get; set; }
        public string PartSourceGuid { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartPricePointData
    {
        public string __typename { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Nullable, so an answer without a price is held as null instead of 0.
        /// </summary>
        public double? Price { get; set; }
        /// <summary>
        /// Nullable for the same reason; each price point pairs its Currency, Price and Quantity.
        /// </summary>
        public int? Quantity { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartCompanyOfferData
    {
        public string __typename { get; set; }
        public string ClickUrl { get; set; }
        public string EligibleRegion { get; set; }
        public int? FactoryLeadDays { get; set; }
        public int? InventoryLevel { get; set; }
        public int? Moq { get; set; }
        public string OfferId { get; set; }
        public int? OrderMultiple { get; set; }
        public string Packaging { get; set; }
        /// <summary>
        /// Price points nest inside each offer, so prices are read per offer and not per part.
        /// </summary>
        public IReadOnlyList<DesPartPricePointData> Prices { get; set; }
        public string Sku { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the offset that the answer's timestamp carries.
        /// </summary>
        public DateTimeOffset? Updated { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSellerWithOffersData
    {
        public string __typename { get; set; }
        /// <summary>
        /// One seller entity holds both a company and a custom part source; the generated seller
        /// classes are made from one field or the other.
        /// </summary>
        public DesPartCompanyData Company { get; set; }
        public DesPartSourceData CustomPartSource { get; set; }
        public IReadOnlyList<DesPartCompanyOfferData> Offers { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartProviderPartData
    {
        public string __typename { get; set; }
        public DesPartCategoryData Category { get; set; }
        public DesPartCompanyData Manufacturer { get; set; }
        public string Mpn { get; set; }
        public string ProviderId { get; set; }
        public IReadOnlyList<DesPartSellerWithOffersData> Sellers { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartData
    {
        public string __typename { get; set; }
        /// <summary>
        /// CustomPart and LocalSupplyPart share the same DesPartProviderPartData shape, with its
        /// category, manufacturer, sellers and offers.
        /// </summary>
        public DesPartProviderPartData CustomPart { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// The only Uri-typed field here; the other links (ClickUrl, Url, PreviewUrl, DownloadUrl)
        /// stay strings.
        /// </summary>
        public Uri ImageUrl { get; set; }
        public DesPartProviderPartData LocalSupplyPart { get; set; }
        public string ManufacturerName { get; set; }
        public string Mpn { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class PageInfoData
    {
        public string __typename { get; set; }
        public string EndCursor { get; set; }
        /// <summary>
        /// bool? here, while the PageInfo result class takes plain bool, so each flag is turned
        /// into a value before that class is built.
        /// </summary>
        public bool? HasNextPage { get; set; }
        public bool? HasPreviousPage { get; set; }
        public string StartCursor { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesPartSearchConnectionData
    {
        public string __typename { get; set; }
        /// <summary>
        /// The nodes of one search page, held beside PageInfo and TotalCount as the connection
        /// sends them.
        /// </summary>
        public IReadOnlyList<DesPartData> Nodes { get; set; }
        public PageInfoData PageInfo { get; set; }
        public int? TotalCount { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class DesProjectData
    {
        public string __typename { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string PreviewUrl { get; set; }
        public string ProjectId { get; set; }
        /// <summary>
        /// The enum behind the projectType that the solutions query asks for on hardware projects.
        /// </summary>
        public DesProjectType? ProjectType { get; set; }
        public string RequirementsBlockId { get; set; }
        public DateTimeOffset? UpdatedAt { get; set; }
        public string Url { get; set; }
        public string WorkspaceUrl { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SftSoftwareProjectData
    {
        public string __typename { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public string CreatedById { get; set; }
        public string Description { get; set; }
        public string FolderId { get; set; }
        public string Id { get; set; }
        public DateTimeOffset? ModifiedAt { get; set; }
        public string ModifiedById { get; set; }
        public string Name { get; set; }
        public string RepositoryUrl { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolAttachmentData
    {
        public string __typename { get; set; }
        public string AttachmentId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// long?, so sizes beyond the int range fit, and a missing size stays null.
        /// </summary>
        public long? Size { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SysEsdDocumentData
    {
        public string __typename { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public string CreatedById { get; set; }
        public string FolderId { get; set; }
        public string Id { get; set; }
        public DateTimeOffset? ModifiedAt { get; set; }
        public string ModifiedById { get; set; }
        public string Name { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionData
    {
        public string __typename { get; set; }
        public IReadOnlyList<SolAttachmentData> Attachments { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public string CreatedById { get; set; }
        public string Description { get; set; }
        public IReadOnlyList<SysEsdDocumentData> EsdDocuments { get; set; }
        public string FolderId { get; set; }
        public IReadOnlyList<DesProjectData> HardwareProjects { get; set; }
        public string Id { get; set; }
        public bool? IsScaffolding { get; set; }
        public DateTimeOffset? ModifiedAt { get; set; }
        public string ModifiedById { get; set; }
        public string Name { get; set; }
        public string PreviewUrl { get; set; }
        public IReadOnlyList<SftSoftwareProjectData> SoftwareProjects { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SolSolutionsByPagePayloadData
    {
        public string __typename { get; set; }
        /// <summary>
        /// The entity behind SolSolutionsByPageResult: this page's solutions and the totalCount
        /// that the query asks for.
        /// </summary>
        public IReadOnlyList<SolSolutionData> Solutions { get; set; }
        public int? TotalCount { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SupRefDesignFileData
    {
        public string __typename { get; set; }
        public string Extension { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SupRefDesignData
    {
        public string __typename { get; set; }
        /// <summary>
        /// Id lists are held as plain strings, not as nested entities.
        /// </summary>
        public IReadOnlyList<string> ApplicationIds { get; set; }
        public string BomId { get; set; }
        public DateTimeOffset? CreatedAt { get; set; }
        public string Description { get; set; }
        public IReadOnlyList<SupRefDesignFileData> DesignFiles { get; set; }
        public IReadOnlyList<string> EvaluationKitIds { get; set; }
        public bool? HasEvalBoard { get; set; }
        public string Id { get; set; }
        public bool? IsVerified { get; set; }
        public string PublisherId { get; set; }
        public string SourceUrl { get; set; }
        public string StableName { get; set; }
        public string Subtitle { get; set; }
        public string Title { get; set; }
        public DateTimeOffset? UpdatedAt { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SysSdmSystemModelVersionData
    {
        public string __typename { get; set; }
        public string DownloadUrl { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string SchemaVersion { get; set; }
        /// <summary>
        /// Held as int?, while CreateSdmVersionAsync sends its version as a plain int.
        /// </summary>
        public int? Version { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SysSdmSystemModelData
    {
        public string __typename { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// The model nests its latest version as the same SysSdmSystemModelVersionData entity that
        /// the version-creation payload holds.
        /// </summary>
        public SysSdmSystemModelVersionData LatestVersion { get; set; }
        public string Name { get; set; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public partial class SysSdmCreateSystemModelVersionPayloadData
    {
        public string __typename { get; set; }
        /// <summary>
        /// The created version, from which CreateSdmVersion's payload class gets its
        /// SysSdmSystemModelVersion.
        /// </summary>
        public SysSdmSystemModelVersionData SysSdmSystemModelVersion { get; set; }
    }
}

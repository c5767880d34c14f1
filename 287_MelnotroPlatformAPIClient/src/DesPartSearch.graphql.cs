/*
 * Declares the part-search query contract and the nested read-only shapes of its result. A caller
 * passes a keyword, an optional page size and a string offset to ExecuteAsync, or subscribes with
 * Watch. The answer is one DesPartSearch block holding a list of part nodes, a page-info block and
 * a total count. Each node exposes flat part fields plus two branches, LocalSupplyPart and
 * CustomPart. Both branches have the same layout of manufacturer, category and sellers, and each
 * seller lists offers with price entries. The branches use separate interfaces, so code handling
 * both must read each one on its own.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.Classes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Melnotro.PlatformAPIClient
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearchQuery : global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// pageSize is nullable here, so a caller may omit it. offset is passed as a string rather
        /// than a number.
        /// </summary>
        Task<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.IDesPartSearchResult>>
            ExecuteAsync(string keyword, int? pageSize, string offset, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same arguments but returns an observable stream of results. When strategy is
        /// null, no explicit execution strategy is requested.
        /// </summary>
        global::System.IObservable<global::StrawberryShake.IOperationResult<global::Melnotro.PlatformAPIClient.IDesPartSearchResult>>
            Watch(string keyword, int? pageSize, string offset, global::StrawberryShake.ExecutionStrategy? strategy = null);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearchResult
    {
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch DesPartSearch { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch
    {
        /// <summary>
        /// Nodes is the list of matches carried in this response. TotalCount below is a separate
        /// integer, so it need not equal Nodes.Count.
        /// </summary>
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes> Nodes { get; }
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_PageInfo PageInfo { get; }
        int TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes
    {
        /// <summary>
        /// LocalSupplyPart and CustomPart are reference-typed, so either may be null on a node.
        /// Check each one before descending into its sellers or offers.
        /// </summary>
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart LocalSupplyPart { get; }
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart CustomPart { get; }
        /// <summary>
        /// Mpn, ManufacturerName and Description sit on the node itself as flat strings, beside the
        /// nested branch objects above.
        /// </summary>
        string Mpn { get; }
        string ManufacturerName { get; }
        string Description { get; }
        string Id { get; }
        /// <summary>
        /// ImageUrl is typed as Uri rather than string, unlike the URL fields elsewhere in this
        /// client.
        /// </summary>
        global::System.Uri ImageUrl { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart
    {
        string ProviderId { get; }
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer Manufacturer { get; }
        string Mpn { get; }
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers> Sellers { get; }
        /// <summary>
        /// Category is given as an id and a name, together with ParentCategoryId and Path strings.
        /// These are the same four fields as the LocalSupplyPart category.
        /// </summary>
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category Category { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Category
    {
        string CategoryId { get; }
        string Name { get; }
        string ParentCategoryId { get; }
        string Path { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Manufacturer
    {
        string CompanyId { get; }
        string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers
    {
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company Company { get; }
        /// <summary>
        /// CustomPartSource, with its Name and PartSourceGuid, appears only on custom-part sellers.
        /// Local-supply sellers carry just Company and Offers.
        /// </summary>
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource CustomPartSource { get; }
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers> Offers { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company
    {
        string CompanyId { get; }
        string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource
    {
        string Name { get; }
        string PartSourceGuid { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers
    {
        string EligibleRegion { get; }
        /// <summary>
        /// FactoryLeadDays, InventoryLevel, Moq and OrderMultiple are nullable ints, so null means
        /// no value was supplied, which is not the same as zero.
        /// </summary>
        int? FactoryLeadDays { get; }
        int? InventoryLevel { get; }
        int? Moq { get; }
        string OfferId { get; }
        int? OrderMultiple { get; }
        string Packaging { get; }
        string Sku { get; }
        /// <summary>
        /// Updated is a nullable DateTimeOffset, so it keeps the timestamp's offset and may be
        /// missing.
        /// </summary>
        System.DateTimeOffset? Updated { get; }
        string ClickUrl { get; }
        /// <summary>
        /// Prices is a list, so one offer can carry several quantity and price entries.
        /// </summary>
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices> Prices { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices
    {
        string Currency { get; }
        /// <summary>
        /// Price is a double, so amounts add and compare as binary floating-point values rather
        /// than exact decimals.
        /// </summary>
        double Price { get; }
        int Quantity { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart
    {
        /// <summary>
        /// The local-supply branch repeats ProviderId and Mpn, even though the node already has its
        /// own Mpn.
        /// </summary>
        string ProviderId { get; }
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers> Sellers { get; }
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer Manufacturer { get; }
        string Mpn { get; }
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category Category { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Category
    {
        string CategoryId { get; }
        string Name { get; }
        string ParentCategoryId { get; }
        string Path { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Manufacturer
    {
        string CompanyId { get; }
        string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers
    {
        global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company Company { get; }
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers> Offers { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company
    {
        string CompanyId { get; }
        string Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers
    {
        /// <summary>
        /// These are the same offer fields as custom-part offers, but declared as a distinct
        /// interface. Shared handling code therefore needs a mapping or separate overloads.
        /// </summary>
        string EligibleRegion { get; }
        int? FactoryLeadDays { get; }
        int? InventoryLevel { get; }
        int? Moq { get; }
        string OfferId { get; }
        int? OrderMultiple { get; }
        string Packaging { get; }
        string Sku { get; }
        System.DateTimeOffset? Updated { get; }
        string ClickUrl { get; }
        IReadOnlyList<global::Melnotro.PlatformAPIClient.IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices> Prices { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices
    {
        /// <summary>
        /// Uses the same price-entry layout as the custom-part branch: currency, double price and
        /// int quantity.
        /// </summary>
        string Currency { get; }
        double Price { get; }
        int Quantity { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.8.1.0")]
    public interface IDesPartSearch_DesPartSearch_PageInfo
    {
        /// <summary>
        /// EndCursor and StartCursor are strings. HasNextPage and HasPreviousPage are non-nullable
        /// bools, so a response always states whether further pages exist in each direction.
        /// </summary>
        string EndCursor { get; }
        bool HasNextPage { get; }
        bool HasPreviousPage { get; }
        string StartCursor { get; }
    }
}

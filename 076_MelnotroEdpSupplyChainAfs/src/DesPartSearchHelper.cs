/*
 * Turns one node of a DES part search result into a ManufacturerPart. ToManufacturerPart is the
 * public entry point. It resolves the part source, collects supplier links and picks a category;
 * for the source and the category, a local supply part on the node wins over a custom part.
 * Supplier links flatten every offer of every seller on both the local supply part and the custom
 * part into SupplierPart entries, each with its own price breaks. Provider details come from
 * SupplyChainEntry's part manager, looked up by GUID.
 */
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.PlatformAPIClient;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Afs;

public static class DesPartSearchHelper
{
    /// <summary>
    /// A local supply part always yields the fixed provider and CloudPart, even when a custom part
    /// is also present. Otherwise the node counts as CustomerPart, with provider and name taken
    /// from the first seller's CustomPartSource; with no sellers or an empty source GUID,
    /// providerInfo is null and partSourceName may be null as well.
    /// </summary>
    private static void GetPartSourceInfo(this IDesPartSearch_DesPartSearch_Nodes nodes, out PartProviderInfo providerInfo, out string partSourceName, out PartSourceType partSourceType)
    {
        if (nodes.LocalSupplyPart is not null)
        {
            providerInfo = SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid("7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8");
            partSourceName = providerInfo.Name;
            partSourceType = PartSourceType.CloudPart;
            return;
        }

        // Only the first seller is looked at, so if its CustomPartSource is null, later sellers
        // with a source are not consulted.
        var firstSeller = nodes.CustomPart?.Sellers?
            .Select(s => s.CustomPartSource)
            .FirstOrDefault();

        var partSourceGuid = firstSeller?.PartSourceGuid;
        providerInfo = !string.IsNullOrEmpty(partSourceGuid)
            ? SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid(partSourceGuid)
            : null;
        partSourceName = firstSeller?.Name;
        partSourceType = PartSourceType.CustomerPart;
    }

        /// <summary>
        /// Local supply category first, then custom part category, else null; a category whose name
        /// is empty is skipped even when it has an id.
        /// </summary>
        private static CategoryInfo GetCategory(this IDesPartSearch_DesPartSearch_Nodes nodes)
    {
        static CategoryInfo CreateCategory(string categoryId, string name)
        {
             // A numeric id gives an id-and-name category, e.g. "42" becomes CategoryInfo(42,
             // name); "abc" or a null id falls back to the name only.
             return int.TryParse(categoryId, out var intCategoryId) 
                    ? new CategoryInfo(intCategoryId, name) 
                    : new CategoryInfo(name);
        }

        var localCategory = nodes.LocalSupplyPart?.Category;
        if (!string.IsNullOrEmpty(localCategory?.Name))
            return CreateCategory(localCategory.CategoryId, localCategory.Name);

        var customCategory = nodes.CustomPart?.Category;
        if (!string.IsNullOrEmpty(customCategory?.Name))
            return CreateCategory(customCategory.CategoryId, customCategory.Name);

        return null;
    }

    public static ManufacturerPart ToManufacturerPart(this IDesPartSearch_DesPartSearch_Nodes nodes)
    {
        // Source info is resolved independently of the supplier links, so a CloudPart can still
        // list custom part offers in SupplierLinks.
        nodes.GetPartSourceInfo(out var providerInfo, out var partSourceName, out var partSourceType);

        // Materialised once so SupplierLinks and SupplierPartsCount come from the same list and
        // the lazy Select chain is not run twice; with no offers the count is 0.
        var supplierLinks = nodes.GetSupplierLinks()?.ToList();

        return new ManufacturerPart
        {
            ManagedPartGuid = ExtractManagedPartGuid(nodes.Id),

            ProviderInfo = providerInfo,
            PartSourceName = partSourceName,
            PartSourceType = partSourceType,

            Manufacturer = nodes.ManufacturerName,
            PartNumber = nodes.Mpn,
            Description = nodes.Description,
            ImageUrl = nodes.ImageUrl?.OriginalString,

            SupplierLinks = supplierLinks,
            SupplierPartsCount = supplierLinks?.Count,

            Parameters = [],
            DatasheetUrls = [],

            Category = nodes.GetCategory()
        };
    }

    /// <summary>
    /// Both overloads map a price tier the same way; every break of one offer shares that offer's
    /// eligible region as its location.
    /// </summary>
    private static PriceBreak ToPriceBreak(IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers offers, IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers_Prices prices)
    {
        return new PriceBreak()
        {
            Price = Convert.ToDecimal(prices.Price),
            Quantity = prices.Quantity,
            Currency = prices.Currency,
            Location = offers.EligibleRegion
        };
    }

    private static PriceBreak ToPriceBreak(IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers offers, IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers_Prices prices)
    {
        return new PriceBreak()
        {
            Price = Convert.ToDecimal(prices.Price),
            Quantity = prices.Quantity,
            Currency = prices.Currency,
            Location = offers.EligibleRegion
        };
    }

    /// <summary>
    /// AvailableQuantity becomes 0 when the inventory level is missing, and Currency is the first
    /// non-empty currency among the offer's prices, or null if none has one.
    /// </summary>
    private static SupplierPart ToSupplierPart(
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Company company,
        IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers_Offers offers)
    {
        return new SupplierPart()
        {
            SupplierName = company.Name,
            SupplierPartNumber = offers.Sku,
            SupplierUrl = offers.ClickUrl,
            LastUpdatedAt = offers.Updated?.DateTime,
            PriceBreaks = offers.Prices.Select(p => ToPriceBreak(offers, p)).ToList(),
            AvailableQuantity = offers.InventoryLevel ?? 0,
            Currency = offers.Prices.FirstOrDefault(p => !string.IsNullOrEmpty(p.Currency))?.Currency
        };
    }

    /// <summary>
    /// Same mapping as the local supply overload, plus the seller's part source GUID, which is null
    /// when the seller has no custom part source.
    /// </summary>
    private static SupplierPart ToSupplierPart(
        IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_CustomPartSource partSource,
        IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Company company,
        IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers_Offers offers)
    {
        return new SupplierPart()
        {
            PartSourceGuid = partSource?.PartSourceGuid,
            SupplierName = company.Name,
            SupplierPartNumber = offers.Sku,
            SupplierUrl = offers.ClickUrl,
            LastUpdatedAt = offers.Updated?.DateTime,
            PriceBreaks = offers.Prices.Select(p => ToPriceBreak(offers, p)).ToList(),
            AvailableQuantity = offers.InventoryLevel ?? 0,
            Currency = offers.Prices.FirstOrDefault(p => !string.IsNullOrEmpty(p.Currency))?.Currency
        };
    }

    /// <summary>
    /// One SupplierPart per offer, all sharing the seller's company.
    /// </summary>
    private static IEnumerable<SupplierPart> ToSupplierParts(this IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart_Sellers sellers)
    {
        var company = sellers.Company;
        return sellers.Offers.Select(o => ToSupplierPart(company, o));
    }

    private static IEnumerable<SupplierPart> ToSupplierParts(this IDesPartSearch_DesPartSearch_Nodes_CustomPart_Sellers sellers)
    {
        var partSource = sellers.CustomPartSource;
        var company = sellers.Company;
        return sellers.Offers.Select(o => ToSupplierPart(partSource, company, o));
    }

    /// <summary>
    /// SelectMany flattens sellers, so two sellers with 3 and 1 offers give 4 SupplierParts.
    /// </summary>
    private static IEnumerable<SupplierPart> ToSupplierParts(this IDesPartSearch_DesPartSearch_Nodes_LocalSupplyPart localSupplyPart)
    {
        if (localSupplyPart is null)
            return null;

        return localSupplyPart.Sellers.SelectMany(ToSupplierParts);
    }

    private static IEnumerable<SupplierPart> ToSupplierParts(this IDesPartSearch_DesPartSearch_Nodes_CustomPart customPart)
    {
        if (customPart is null)
            return null;

        return customPart.Sellers.SelectMany(ToSupplierParts);
    }

    /// <summary>
    /// Local supply offers come first, then custom part offers; a missing side adds an empty
    /// sequence, so the result is never null and stays lazy until enumerated.
    /// </summary>
    private static IEnumerable<SupplierPart> GetSupplierLinks(this IDesPartSearch_DesPartSearch_Nodes nodes)
    {
        return (nodes.LocalSupplyPart?.ToSupplierParts() ?? [])
            .Concat(nodes.CustomPart?.ToSupplierParts() ?? []);
    }

    /// <summary>
    /// Извлекает ManagedPartGuid из "SnapId/FullGuid".
    /// Возвращает null, если формат не совпадает.
    /// </summary>
    private static string ExtractManagedPartGuid(string fullPartId)
    {
        if (string.IsNullOrEmpty(fullPartId))
            return null;

        // The last slash is used: "snap/abc" gives "abc", "a/b/c" gives "c", while "abc" (no
        // slash) and "snap/" (nothing after the slash) give null.
        int slash = fullPartId.LastIndexOf('/');
        return slash == -1 || slash + 1 == fullPartId.Length
            ? null
            : fullPartId[(slash + 1)..];
    }

}

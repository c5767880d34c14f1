/*
 * Declares a factory method for each object a catalog is made of: the catalog itself, its items
 * and alternate items, part choices, price breaks, and manufacturer and supplier links. Most kinds
 * can be built either from plain data or from another instance of the same interface, which serves
 * as the source.
 */
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    public interface IBomCatalogFactory
    {
        IBomCatalog CreateCatalog();
        IBomCatalog CreateCatalog(IBomRepository repository);

        IBomCatalogItem CreateItem(IBomCatalog catalog, bool linkedToVault);
        IBomCatalogItem CreateItem(IBomCatalog catalog, bool linkedToVault, IBomRepositoryComponent component);

        IBomCatalogItem CreateItem(IBomCatalog catalog, IBomRepositoryComponent component);
        IBomCatalogItem CreateItem(IBomCatalog catalog, IBomCatalogItem other);

        IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem);
        IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem, IBomCatalogItem other);
        IBomCatalogItem CreateAlternateItem(IBomCatalogItem parentItem, IBomRepositoryComponent component);

        IBomPartChoice CreatePartChoice();
        IBomPriceBreak CreatePriceBreak();
        /// <summary>
        /// A price break can be built empty, from a quantity, unit price and location, or from
        /// those plus a separate price in the original currency.
        /// </summary>
        IBomPriceBreak CreatePriceBreak(int quantity, double unitPrice, string location);
        IBomPriceBreak CreatePriceBreak(int quantity, double unitPrice, double originalCurrencyPrice, string location);

        IBomManufacturerLink CreateManufacturerLink(string manufacturerName, string manufacturerPartNumber, bool persistent);
        IBomManufacturerLink CreateManufacturerLink(IBomManufacturerLink other);

        IBomSupplierLink CreateSupplierLink(int index, string supplierName, string supplierPartNumber);
        IBomSupplierLink CreateSupplierLink(IBomSupplierLink other);
    }
}

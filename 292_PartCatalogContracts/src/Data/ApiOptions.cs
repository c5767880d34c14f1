/*
 * Defines option names as string constants. The include names choose which nested data a caller
 * wants back. Each filter name ends in "=", unlike the include names, so a value can follow it in
 * the same string.
 */
namespace PartCatalog.Contracts.Data;

public static class ApiOptions
{
    public const string OptionIncludeManufacturerParts = "IncludeManufacturerParts";
    public const string OptionIncludeManufacturDocuments = "IncludeManufactureDocuments";
    public const string OptionIncludeManufacturParameters = "IncludeManufactureParameters";
    public const string OptionIncludeManufacturerAliases = "IncludeManufacturerAliases";

    public const string OptionIncludeSupplierParts = "IncludeSupplierParts";
    public const string OptionIncludeSupplierParameters = "IncludeSupplierParameters";
    public const string OptionIncludeSupplierStocks = "IncludeSupplierStocks";
    public const string OptionIncludeSupplierPrices = "IncludeSupplierPrices";

    public const string PartSearchRequestOptionFilterSupplierName = "SupplierName=";
    public const string PartSearchRequestOptionFilterManufacturerName = "ManufacturerName=";
    public const string PartSearchRequestOptionFilterPartSourceGuid = "PartSourceGuid=";
    public const string PartSearchRequestOptionFilterPartSourceType = "PartSourceType=";
}

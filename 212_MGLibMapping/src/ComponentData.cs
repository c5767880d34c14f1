/*
 * Holds one database component: part number, partition, parsed symbol data, plus manufacturer and
 * supplier details.
 */
namespace MGLibMapping;

internal class ComponentData
{
  public string? CompPartNumber { get; set; }
  public string? CompPartition { get; set; }
  public SymbolData? SymbolData { get; set; }
  public string? ManufacturerPartNumber { get; set; }
  public string? Manufacturer { get; set; }
  public string? SupplierPartNumber { get; set; }
  public string? Supplier { get; set; }
}

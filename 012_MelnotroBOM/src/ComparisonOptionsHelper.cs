/*
 * Supplies fixed parameter-name lists for BOM comparison and output. These are design identifiers,
 * manufacturer and supplier names and part numbers for the unnumbered slot and slots 1 to 3, and
 * names to ignore. Each property builds a new list on every read, so callers can change what they
 * get without affecting later reads.
 */
using System.Collections.Generic;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM;

public static class ComparisonOptionsHelper
{
    public static List<string> CodesignerParametersForComparisonWithoutSuppliers =>
        new List<string>
        {
            "DesignItemId",
            "Revision ID",
            "Designator",
            "VaultGUID",
            "ItemGUID",
            "RevisionGUID",
            ParameterName.Manufacturer.Name(),
            ParameterName.Manufacturer.Name(1),
            ParameterName.Manufacturer.Name(2),
            ParameterName.Manufacturer.Name(3),
            ParameterName.Manufacturer.PartNumber(),
            ParameterName.Manufacturer.PartNumber(1),
            ParameterName.Manufacturer.PartNumber(2),
            ParameterName.Manufacturer.PartNumber(3)
        };

    public static List<string> SupplierParameters =>
        new List<string>
        {
            ParameterName.Supplier.Name(),
            ParameterName.Supplier.Name(1),
            ParameterName.Supplier.Name(2),
            ParameterName.Supplier.Name(3),
            ParameterName.Supplier.PartNumber(),
            ParameterName.Supplier.PartNumber(1),
            ParameterName.Supplier.PartNumber(2),
            ParameterName.Supplier.PartNumber(3)
        };

    public static List<string> CodesignerParametersForComparison
    {
        get
        {
            // Appending here changes only this fresh list; the supplier-free property still
            // returns just its own names on its next read.
            var parameters = CodesignerParametersForComparisonWithoutSuppliers;
            parameters.AddRange(SupplierParameters);
            return parameters;
        }
    }

    /// <summary>
    /// Copies the full comparison list and appends Comment and Description at its end.
    /// </summary>
    public static List<string> CodesignerParametersForOutput =>
        new(CodesignerParametersForComparison) { "Comment", "Description" };

    public static List<string> ParametersToIgnore =>
        new List<string>
        {
            "Supplier Stock",
            "Supplier Subtotal",
            "Supplier Subtotal per Board",
            "Supplier Unit Price",
            "Item",
            "Price",
            "Index",
            "Models",
            "ObjectKind",
            "Saving Opportunities",
            "Unit Price"
        };
}

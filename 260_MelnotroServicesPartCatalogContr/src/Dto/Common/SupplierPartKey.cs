/*
 * Identifies a supplier part by supplier name and part number, with case-insensitive equality and
 * hashing on a cached compare string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class SupplierPartKey
{
    private string compareKey;

    [Required(AllowEmptyStrings = false)]
    [MaxLength(128)]
    public string SupplierName { get; }

    [Required(AllowEmptyStrings = false)]
    [MaxLength(128)]
    public string SupplierPartNumber { get; }

    public SupplierPartKey(string supplierName, string supplierPartNumber)
    {
        this.SupplierName = supplierName;
        this.SupplierPartNumber = supplierPartNumber;
    }

    private string GetCompareKey()
    {
        // Supplier comes first, unlike the manufacturer key: "Sup" and "x-1" give "SUP:X-1"; a
        // null part becomes empty, and the string is computed once.
        return this.compareKey ?? (this.compareKey = this.SupplierName?.ToUpperInvariant() + ":" + this.SupplierPartNumber?.ToUpperInvariant());
    }

    public override int GetHashCode()
    {
        return this.GetCompareKey().GetHashCode();
    }

    public override bool Equals(object obj)
    {
        // Any non-SupplierPartKey, or null, compares unequal.
        var otherKey = obj as SupplierPartKey;
        return otherKey != null && this.GetCompareKey() == otherKey.GetCompareKey();
    }
}

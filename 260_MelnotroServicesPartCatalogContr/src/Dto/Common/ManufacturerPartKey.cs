/*
 * Identifies a manufacturer part by name and MPN, with case-insensitive equality and hashing built
 * on one cached compare string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common;

public class ManufacturerPartKey
{
    /// <summary>
    /// Built on first use, after every constructor has run, so overrides can use fields set by
    /// derived classes.
    /// </summary>
    private string compareKey;

    [Required(AllowEmptyStrings = false)]
    [MaxLength(256)]
    public string ManufacturerName { get; }

    [Required(AllowEmptyStrings = false)]
    [MaxLength(256)]
    public string Mpn { get; }

    [JsonConstructor]
    public ManufacturerPartKey(string manufacturerName, string mpn)
    {
        ManufacturerName = manufacturerName;
        Mpn = mpn;
   }

    protected virtual string GetCompareKeyInternal()
    {
        // Mpn "abc1" with name "Foo" gives "ABC1:FOO"; a null part becomes empty.
        return Mpn?.ToUpperInvariant() + ":" + ManufacturerName?.ToUpperInvariant();
    }

    public string GetCompareKey()
    {
        return this.compareKey ?? (this.compareKey = this.GetCompareKeyInternal());
    }

    public override int GetHashCode()
    {
        return this.GetCompareKey().GetHashCode();
    }

    public override bool Equals(object obj)
    {
        // Any other type, or null, compares unequal.
        var otherKey = obj as ManufacturerPartKey;
        return otherKey != null && GetCompareKey() == otherKey.GetCompareKey();
    }
}

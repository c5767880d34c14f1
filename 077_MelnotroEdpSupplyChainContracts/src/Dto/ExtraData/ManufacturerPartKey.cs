/*
 * Identifies a part by manufacturer name and part number. Equality and hashing both go through one
 * cached uppercase key, so the comparison ignores case.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

[DebuggerDisplay("{" + nameof(ManufacturerName) + "} / {" + nameof(Mpn) + "}")]
public class ManufacturerPartKey
{
    /// <summary>
    /// Filled lazily by GetCompareKey and then kept. It stays valid because both inputs are
    /// get-only.
    /// </summary>
    private string compareKey;

    [Required(AllowEmptyStrings = false), MaxLength(128)]
    public string ManufacturerName { get; }
    [Required(AllowEmptyStrings = false), MaxLength(128)]
    public string Mpn { get; }

    public ManufacturerPartKey(string manufacturerName, string mpn)
    {
        ManufacturerName = manufacturerName;
        Mpn = mpn;
    }

    /// <summary>
    /// Mpn comes first: ("Acme", "ab12") gives "AB12:ACME". A null value concatenates as empty, so
    /// (null, "x") equals ("", "x").
    /// </summary>
    public string GetCompareKey() => compareKey ??= Mpn?.ToUpperInvariant() + ":" + ManufacturerName?.ToUpperInvariant();

    public override int GetHashCode() => GetCompareKey().GetHashCode();

    public override bool Equals(object obj)
    {
        return obj is ManufacturerPartKey key && GetCompareKey() == key.GetCompareKey();
    }
}

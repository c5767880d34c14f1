/*
 * Holds one manufacturer name and part number pair, compared on both strings so Distinct can drop
 * repeated pairs.
 */
using System;

namespace Melnotro.Edp.UnifiedComponentNet;

internal class PartChoiceInfo
{
    public string PartName { get; }
    public string PartNumber { get; }

    public PartChoiceInfo(string partName, string partNumber)
    {
        PartName = partName;
        PartNumber = partNumber;
    }

    public override bool Equals(object obj)
    {
        if (obj is not PartChoiceInfo other) return false;

        return string.Equals(PartNumber, other.PartNumber, StringComparison.InvariantCulture) &&
               string.Equals(PartName, other.PartName, StringComparison.InvariantCulture);
    }

    public override int GetHashCode()
    {
        // Both parts must be non-null or this throws. The sum ignores order, so a swapped name and
        // number share a hash, but Equals still tells them apart.
        return PartName.GetHashCode() + PartNumber.GetHashCode();
    }
}

/*
 * Identifies a part provider by name, Guid and source type. Equality and hashing use Guid alone,
 * so two instances with the same Guid but different names compare equal and hash alike.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders;

public class PartProviderInfo : IEquatable<PartProviderInfo>
{
    public string Name { get; }
    public string Guid { get; }
    public PartProviderType SourceType { get; }

    public PartProviderInfo(string name, string guid, PartProviderType sourceType)
    {
        Name = name;
        Guid = guid;
        SourceType = sourceType;
    }

    public bool Equals(PartProviderInfo other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The static string.Equals compares ordinally and treats two null Guids as equal.
        return string.Equals(Guid, other.Guid);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // The exact same runtime type is required before Guids are compared.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((PartProviderInfo)obj);
    }

    public override int GetHashCode()
    {
        return Guid.GetHashCode();
    }
}

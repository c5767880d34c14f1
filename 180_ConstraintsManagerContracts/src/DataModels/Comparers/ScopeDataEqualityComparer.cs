/*
 * Compares scopes for equality by ScopeType and a case-insensitive name, and by Identity only when
 * built with compareIdentities set to true. InstanceIgnoreIdentity is a shared instance that
 * leaves identities out.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Comparers;

/// <summary>
/// Scopes equal when they are of one kind and have one name (without case), and, when asked for,
/// one identity.
/// </summary>
public sealed class ScopeDataEqualityComparer : IEqualityComparer<IScopeData>
{
    private readonly bool compareIdentities;

    /// <summary>
    /// Leaves compareIdentities false; it backs InstanceIgnoreIdentity.
    /// </summary>
    private ScopeDataEqualityComparer()
    {
    }

    public ScopeDataEqualityComparer(bool compareIdentities)
    {
        this.compareIdentities = compareIdentities;
    }

    public static ScopeDataEqualityComparer InstanceIgnoreIdentity { get; } = new ScopeDataEqualityComparer();

    public bool Equals(IScopeData x, IScopeData y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        return x is not null && y is not null
               && x.ScopeType == y.ScopeType
               && string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)
               && (!compareIdentities || x.Identity == y.Identity);
    }

    public int GetHashCode(IScopeData obj)
    {
        // The hash leaves Identity out, so it stays consistent with Equals in both modes; a null
        // name hashes as empty.
        return obj is null ? 0 : ((int)obj.ScopeType * 397) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name ?? string.Empty);
    }
}

using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Comparers;

/// <summary>
/// Scopes equal when they are of one kind and have one name (without case), whatever their identity.
/// </summary>
public sealed class ScopeDataEqualityComparer : IEqualityComparer<IScopeData>
{
    private ScopeDataEqualityComparer()
    {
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
               && string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
    }

    public int GetHashCode(IScopeData obj)
    {
        return obj is null ? 0 : ((int)obj.ScopeType * 397) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Name ?? string.Empty);
    }
}

using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.DataModels.Scopes;

/// <summary>
/// A scope (net, class, component ...) as the module keeps it: identity, names and the edit flags
/// the repositories set (new, dirty, deleted, missing on the board).
/// </summary>
public class ScopeData : IScopeData
{
    public ScopeData(ScopeType scopeType, string uniqueId, string displayString, bool isClass, bool isPredefined = false, bool isMissing = false, bool isDeleted = false)
    {
        ScopeType = scopeType;
        Identity = uniqueId;
        Name = displayString;
        OriginalName = displayString;
        IsClass = isClass;
        IsPredefined = isPredefined;
        IsMissing = isMissing;
        IsDeleted = isDeleted;
    }

    /// <summary>
    /// A scope standing for an object the source does not hold (a pair's net that was not
    /// collected): no name, marked missing.
    /// </summary>
    public static ScopeData CreateUndefinedScope(ScopeType scopeType) =>
        new ScopeData(scopeType, Guid.NewGuid().ToString(), string.Empty, false, isMissing: true);

    public string Identity { get; set; }
    public string DomainIdentity { get; set; }
    public string Name { get; set; }
    public string OriginalName { get; set; }
    public ScopeType ScopeType { get; set; }
    public bool IsClass { get; set; }
    public bool IsPredefined { get; set; }
    public bool IsMissing { get; set; }
    public bool IsNew { get; set; }
    public bool IsDirty { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsPartOfGroup { get; set; }

    public virtual bool CopyFrom(IScopeData source)
    {
        if (source is null)
        {
            return false;
        }
        Identity = source.Identity;
        DomainIdentity = source.DomainIdentity;
        Name = source.Name;
        OriginalName = source.OriginalName;
        ScopeType = source.ScopeType;
        IsClass = source.IsClass;
        IsPredefined = source.IsPredefined;
        IsMissing = source.IsMissing;
        IsNew = source.IsNew;
        IsDirty = source.IsDirty;
        IsDeleted = source.IsDeleted;
        IsPartOfGroup = source.IsPartOfGroup;
        return true;
    }

    /// <summary>
    /// A live item of the board (not a class, not predefined, not missing or deleted).
    /// </summary>
    public bool IsExistingRegularItemScope() => !IsClass && !IsPredefined && !IsMissing && !IsDeleted;

    public bool IsPredefinedClassScopeOfType(ScopeType scopeType) => IsClass && IsPredefined && ScopeType == scopeType;

    /// <summary>
    /// The same scope when the identities differ (a scope read again from the board or a file).
    /// </summary>
    public bool EqualsOrIgnoreIdentity(IScopeData other)
    {
        return Equals(other) || other is not null && ScopeType == other.ScopeType && IsClass == other.IsClass && Name == other.Name;
    }

    public override bool Equals(object obj) => obj is IScopeData other && ScopeType == other.ScopeType && Identity == other.Identity;

    public override int GetHashCode() => ((Identity?.GetHashCode() ?? 0) * 397) ^ (int)ScopeType;

    public override string ToString() => Name;
}

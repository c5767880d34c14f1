/*
 * Scope contract: string identity and domain identity, current and original name, scope type, and
 * read-only state flags such as predefined, missing, new, dirty and deleted; each scope can be
 * copied.
 */
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Scopes;

public interface IScopeData : ICopyable<IScopeData>
{
    string Identity { get; }
    string DomainIdentity { get; }
    string Name { get; }
    string OriginalName { get; }
    ScopeType ScopeType { get; }
    bool IsClass { get; }
    bool IsPredefined { get; }
    bool IsMissing { get; }
    bool IsNew { get; }
    bool IsDirty { get; }
    bool IsDeleted { get; }
    /// <summary>
    /// The only settable member of the scope contract.
    /// </summary>
    bool IsPartOfGroup { get; set; }

    bool IsExistingRegularItemScope();
    /// <summary>
    /// Takes the scope type to test against, so one method covers every predefined class type.
    /// </summary>
    bool IsPredefinedClassScopeOfType(ScopeType scopeType);
}

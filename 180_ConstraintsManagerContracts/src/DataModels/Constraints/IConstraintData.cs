using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Constraints;

/// <summary>
/// The rules a scope is given in one domain.
/// </summary>
public interface IConstraintData : ICopyable<IConstraintData>
{
    IScopeData Scope { get; }
    IReadOnlyList<IRuleData> Rules { get; }
}

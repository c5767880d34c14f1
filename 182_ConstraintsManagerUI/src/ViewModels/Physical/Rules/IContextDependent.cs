/*
 * Lets a rule be given a constraint document and a scope through SetContext, and read them back
 * later through the two getters.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Physical.Rules;

public interface IContextDependent
{
    void SetContext(IConstraintDocument document, IScopeData scopeData);

    IConstraintDocument GetContextDocument();

    IScopeData GetContextScope();
}

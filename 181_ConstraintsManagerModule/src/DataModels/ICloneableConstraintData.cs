using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;

namespace ConstraintsManager.Module.DataModels;

/// <summary>
/// A constraint that can be copied onto another scope; a full copy clones its rules through the
/// rules repository (named through nameManipulatorFunc when given).
/// </summary>
internal interface ICloneableConstraintData : IConstraintData
{
    ICloneableConstraintData Clone(IScopeData scope, bool full, IRulesRepository? rulesRepository = null, NameManipulatorFunc? nameManipulatorFunc = null);
}

/*
 * A scope holding a mutable list of member scopes, copyable like every IScopeData.
 */
using ConstraintsManager.Contracts.Undo;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DataModels.Scopes;

public interface IGroupScopeData : IScopeData, ICopyable<IScopeData>
{
    List<IScopeData> Scopes { get; }
}

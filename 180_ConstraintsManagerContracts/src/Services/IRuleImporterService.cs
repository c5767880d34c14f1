/*
 * Rule import contract plus the hierarchy shape it produces. ImportScopesHierarchy builds an
 * IScopeHierarchyInfo from source data and accepts an optional callback over a scope and an
 * object. ImportFromDirectives reports through an out bool whether anything was modified.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using System;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Services
{
    public interface IRuleImporterService
    {
        void ImportFrom(IConstraintDocument document, object sourceData);

        void MigrateClearanceRulesToClearanceMatrix(IConstraintDocument document);

        IScopeHierarchyInfo ImportScopesHierarchy(object sourceData, Action<IScopeData, object> importCallback = null);

        void ImportFromDirectives(IConstraintDocument document, object sourceData, out bool anyModificationsMade);
    }

    /// <summary>
    /// This is the shape IScopesRepository.InitializeScopes accepts. It holds dictionaries from
    /// scope type to scope-to-scopes maps, each net to its scopes by type, diff pairs to scopes by
    /// net type, xNets and pin pairs to scope lists, and uint room instance ids to scopes.
    /// </summary>
    public interface IScopeHierarchyInfo
    {
        Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> Scopes { get; }

        Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> NetsToScopes { get; }

        Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairToScopes { get; }

        Dictionary<IScopeData, IReadOnlyList<IScopeData>> XNetToScopes { get; }

        Dictionary<IScopeData, IReadOnlyList<IScopeData>> PinPairToScopes { get; }

        Dictionary<uint, IScopeData> RoomInstanceIdToScope { get; }
    }
}

/*
 * Holds lookup tables that relate scopes: scopes grouped by type, maps from net, diff pair, xNet
 * and pin pair scopes to their related scopes, and a map from room instance id to scope. Each
 * dictionary is created empty in the constructor and exposed get-only, so callers fill the tables
 * but cannot replace them.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;
using System.Collections.Generic;

namespace ConstraintsManager.Module.PcbIntegrations;

internal class ScopeHierarchyInfo : IScopeHierarchyInfo
{
    public ScopeHierarchyInfo()
    {
        Scopes = new();
        NetsToScopes = new();
        DiffPairToScopes = new();
        XNetToScopes = new();
        PinPairToScopes = new();
        RoomInstanceIdToScope = new();
    }

    public Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> Scopes { get; }
    public Dictionary<IScopeData, IReadOnlyDictionary<ScopeType, IReadOnlyCollection<IScopeData>>> NetsToScopes { get; }
    public Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairToScopes { get; }
    public Dictionary<IScopeData, IReadOnlyList<IScopeData>> XNetToScopes { get; }
    public Dictionary<IScopeData, IReadOnlyList<IScopeData>> PinPairToScopes { get; }
    public Dictionary<uint, IScopeData> RoomInstanceIdToScope { get; }
}

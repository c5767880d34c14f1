using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Scopes;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Groups;

/// <summary>
/// A net group: the scopes it holds, and what a saved document holds for it until the group is
/// rebuilt on import (the overrides of its members' own rules, its clearance rules per layer as
/// serialized text, its creepage and Z-axis clearance distances per other scope).
/// </summary>
public class NetGroupScopeData : ScopeData, IGroupScopeData
{
    public NetGroupScopeData() : base(ScopeType.NetGroup, Guid.NewGuid().ToString(), null, false)
    {
    }

    public List<IScopeData> Scopes { get; } = new();
    public Dictionary<IScopeData, List<IScopeData>> Overrides { get; } = new();
    public Dictionary<IScopeData, List<(LayerType type, uint layerId, string serializedRule)>> ImportedRules { get; } = new();
    public Dictionary<IScopeData, LengthValue> CreepageRules { get; } = new();
    public Dictionary<IScopeData, LengthValue> ZAxisClearanceRules { get; } = new();

    public void AddOverride(IScopeData fromScope, IScopeData toScope)
    {
        if (!Overrides.TryGetValue(fromScope, out var toScopes))
        {
            Overrides.Add(fromScope, toScopes = new List<IScopeData>());
        }
        toScopes.Add(toScope);
    }

    public void AddRule(IScopeData toScope, LayerType layerType, uint layerId, string serializedRule)
    {
        if (!ImportedRules.TryGetValue(toScope, out var rules))
        {
            ImportedRules.Add(toScope, rules = new List<(LayerType, uint, string)>());
        }
        rules.Add((layerType, layerId, serializedRule));
    }

    public void AddCreepageRule(IScopeData toScope, LengthValue distance) => CreepageRules[toScope] = distance;

    public void AddZAxisClearanceRule(IScopeData toScope, LengthValue distance) => ZAxisClearanceRules[toScope] = distance;

    public override bool CopyFrom(IScopeData source)
    {
        if (!base.CopyFrom(source))
        {
            return false;
        }
        if (source is IGroupScopeData group && !ReferenceEquals(group.Scopes, Scopes))
        {
            Scopes.Clear();
            Scopes.AddRange(group.Scopes);
        }
        return true;
    }
}

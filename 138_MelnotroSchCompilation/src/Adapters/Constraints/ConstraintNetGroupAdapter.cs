/*
 * Wraps one named net group and keeps local lists of its members, layer rules, creepage rules,
 * z-axis clearance rules and preserved clearance pairs, alongside the shared constraints data that
 * it edits by group name. Mutating methods call the editor and then update the matching local
 * list. Getters read only those local lists, so counts and indexes reflect what the constructor
 * was given plus what was added through this adapter. Removing the whole group is deferred:
 * callers set ShouldBeRemoved and later call RemoveGroupIfMarked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNetGroupAdapter : ISchNetGroup
{
    private readonly string name;
    private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
    private readonly IConstraintsDataEditor constraintsDataEditor;
    private readonly Action registerConstraintsDataChange;
    private readonly List<ISchNetGroupMember> members;
    private readonly List<ISchNetGroupLayerRule> rules;
    private readonly List<CreepageRuleInfo> creepageRules;
    private readonly List<ZAxisClearanceRuleInfo> zAxisClearanceRules;
    private readonly List<ScopePair> preservedClearancesList;
    /// <summary>
    /// Only RemoveGroupIfMarked reads this flag; setting it does nothing by itself.
    /// </summary>
    public bool ShouldBeRemoved{ get; set; }

    public ConstraintNetGroupAdapter(
        string name,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        IEnumerable<ISchNetGroupMember> members = null,
        IEnumerable<ScopePair> preservedClearances = null,
        IEnumerable<ISchNetGroupLayerRule> rules = null,
        IEnumerable<CreepageRuleInfo> creepageRules = null,
        IEnumerable<ZAxisClearanceRuleInfo> zAxisClearanceRules = null)
    {
        this.name = name;
        this.ownerDocumentAdapter = ownerDocumentAdapter;
        this.constraintsDataEditor = constraintsDataEditor;
        this.registerConstraintsDataChange = registerConstraintsDataChange;
        // A null sequence becomes an empty list, and each list is a new copy, so this adapter
        // never changes the caller's collections.
        this.members = [.. (members ?? Enumerable.Empty<ISchNetGroupMember>())];
        this.rules = [.. (rules ?? Enumerable.Empty<ISchNetGroupLayerRule>())];
        this.creepageRules = [.. (creepageRules ?? Enumerable.Empty<CreepageRuleInfo>())];
        this.zAxisClearanceRules = [.. (zAxisClearanceRules ?? Enumerable.Empty<ZAxisClearanceRuleInfo>())];
        this.preservedClearancesList = [.. (preservedClearances ?? Enumerable.Empty<ScopePair>())];
    }

    public void Clear()
    {
        // The change is reported only when the editor says the group changed; the local lists are
        // cleared to match.
        var isNetGroupChanged = constraintsDataEditor.ClearGroup(name);
        members.Clear();
        rules.Clear();
        creepageRules.Clear();
        zAxisClearanceRules.Clear();
        preservedClearancesList.Clear();

        if (isNetGroupChanged)
        {
            this.registerConstraintsDataChange?.Invoke();
        }
    }

    public string GetName()
    {
        return name;
    }

    public int GetGroupMembersCount()
    {
        return members.Count;
    }

    public ISchNetGroupMember GetGroupMember(int index)
    {
        return members[index];
    }

    public ISchNetGroupMember AddGroupMember(string id)
    {
        // The member adapter is built from the PackedScopeData the editor returns, not from id
        // directly, and the change is reported on every call.
        var metadata = constraintsDataEditor.AddNetGroupMember(name, id);
        var param = new ConstraintNetGroupMemberAdapter(metadata.PackedScopeData, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
        members.Add(param);
        this.registerConstraintsDataChange?.Invoke();

        return param;
    }

    public bool RemoveGroupMember(string id)
    {
        // Ordinal matching removes every member with that id, so duplicates all go, from the local
        // list and from the group's members in the shared data.
        var removed = members.RemoveAll(m => string.Equals(m.GetUniqueId(), id, StringComparison.Ordinal)) > 0;

        if (removed)
        {
            constraintsDataEditor.AddOrUpdateNetGroup(name).Members.RemoveAll(m => string.Equals(m.PackedScopeData, id, StringComparison.Ordinal));
            this.registerConstraintsDataChange?.Invoke();
        }

        return removed;
    }

    public void PreserveClearanceRule(string fromScope, string toScope)
    {
        constraintsDataEditor.PreserveClearanceRuleInGroup(name, fromScope, toScope);
        // Each call appends a new pair, even one already present, so the count grows by one per
        // call.
        preservedClearancesList.Add((fromScope, toScope));
    }

    public int PreservedClearanceRulesCount()
    {
        return preservedClearancesList.Count;
    }

    public bool PreservedClearanceRule(int index, out string fromScope, out string toScope)
    {
        // Valid indexes run from 0 to count minus one; with two pairs stored, index 2 or -1
        // returns false with both outs empty instead of throwing.
        if (index < 0 || index >= preservedClearancesList.Count)
        {
            fromScope = toScope = string.Empty;
            return false;
        }

        (fromScope, toScope) = preservedClearancesList[index];

        return true;
    }

    public ISchNetGroupLayerRule AddLayerRule(uint layerType, uint layerId, string toScope, string attributeString)
    {
        // The editor is called before the adapter is created, and the new rule is both kept in
        // rules and returned to the caller.
        constraintsDataEditor.AddNetGroupLayerRule(name, layerType, layerId, toScope, attributeString);
        var rule = new ConstraintNetGroupLayerRuleAdapter(layerType, layerId, toScope, attributeString, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
        rules.Add(rule);
        registerConstraintsDataChange?.Invoke();

        return rule;
    }

    public int LayerRulesCount()
    {
        return rules.Count;
    }

    /// <summary>
    /// Unlike the out-style getters, an out-of-range index here throws ArgumentOutOfRangeException
    /// from the list indexer.
    /// </summary>
    public ISchNetGroupLayerRule LayerRule(int index)
    {
        return rules[index];
    }

    public void SetCreepage(string toScope, string distance)
    {
        constraintsDataEditor.SetCreepageRuleInGroup(name, toScope, distance);
        // Appends locally on each call, so setting the same scope twice leaves two entries in the
        // local list.
        creepageRules.Add((toScope, distance));
    }

    public int CreepageRulesCount()
    {
        return creepageRules.Count;
    }

    public bool CreepageRule(int index, out string toScope, out string disatance)
    {
        // Same bounds rule as PreservedClearanceRule: an out-of-range index gives false and empty
        // strings.
        if (index < 0 || index >= creepageRules.Count)
        {
            toScope = disatance= string.Empty;

            return false;
        }

        (toScope, disatance) = creepageRules[index];

        return true;
    }

    public void SetZAxisClearance(string toScope, string distance)
    {
        constraintsDataEditor.SetZAxisClearanceRuleInGroup(name, toScope, distance);
        zAxisClearanceRules.Add((toScope, distance));
    }

    public int ZAxisClearanceRulesCount()
    {
        return zAxisClearanceRules.Count;
    }

    public bool ZAxisClearanceRule(int index, out string toScope, out string distance)
    {
        if (index < 0 || index >= zAxisClearanceRules.Count)
        {
            // An out-of-range index gives false and empty strings here too.
            toScope = distance= string.Empty;

            return false;
        }

        (toScope, distance) = zAxisClearanceRules[index];

        return true;
    }

    public void RemoveGroupIfMarked()
    {
        if (ShouldBeRemoved)
        {
            // Removes the group only from the shared data; the local lists stay as they were and
            // no change is reported.
            constraintsDataEditor.RemoveNetGroup(name);
        }
    }
}

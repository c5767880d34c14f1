/*
 * Net group with a settable name; its members, layer rules and preserved clearance, creepage and
 * z-axis rules come back as List instances that callers can change.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNetGroup
    {
        List<ScopePair> PreservedClearanceRules { get; }
        List<CreepageRuleInfo> CreepageRules { get; }
        List<ZAxisClearanceRuleInfo> ZAxisClearanceRules { get; }
        List<ConstraintNetGroupMember> Members { get; }
        List<ConstraintNetGroupLayerRule> Rules { get; }
        string Name { get; set; }
    }
}

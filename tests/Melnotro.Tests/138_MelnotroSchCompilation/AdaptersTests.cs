/*
 * Tests the compiled-design adapters directly. These are a net group adapter built over a stub
 * constraints editor, a net adapter that collects constraint nodes, and the data model helper
 * adapter that reads and writes a rule flag. Each test builds an adapter, changes it through its
 * public methods, and checks the counts or flag it reports afterwards.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Tests.GalroZo;
using RT_SchConstraintsManager;
using Xunit;

namespace Melnotro.Tests.SchCompilation
{
    /// <summary>
    /// The compiled design's adapters as the host and the constraints manager edit them: a net
    /// group cleared, constraint nodes added to a net in more than one go, a rule's
    /// defined-by-logical-document flag set through the data model helper.
    /// </summary>
    public class AdaptersTests
    {
        [Fact]
        public void A_cleared_net_group_reports_no_members_rules_creepage_or_preserved_clearances()
        {
            // The editor stub answers only ClearGroup, always with true.
            var editor = HostObject.Of<IConstraintsDataEditor>(new Dictionary<string, Func<object[], object>> { ["ClearGroup"] = _ => true });
            var member = HostObject.Of<ISchNetGroupMember>(new Dictionary<string, Func<object[], object>>());
            // The group starts with one member, and the four calls below each add a rule of a
            // different kind, so every count checked after Clear has had something in it.
            var group = new ConstraintNetGroupAdapter("G1", null, editor, null, new[] { member });
            group.AddLayerRule(1, 1, "InNet('VCC')", "Gap=10mil");
            group.SetCreepage("InNet('VCC')", "1mm");
            group.SetZAxisClearance("InNet('VCC')", "2mm");
            group.PreserveClearanceRule("InNet('GND')", "InNet('VCC')");

            group.Clear();

            Assert.Equal(0, group.GetGroupMembersCount());
            Assert.Equal(0, group.LayerRulesCount());
            Assert.Equal(0, group.CreepageRulesCount());
            Assert.Equal(0, group.ZAxisClearanceRulesCount());
            Assert.Equal(0, group.PreservedClearanceRulesCount());
        }

        [Fact]
        public void Constraint_nodes_added_to_a_net_in_two_goes_are_all_kept()
        {
            var net = new ConstraintNetAdapter(Guid.NewGuid(), null, null, null, "VCC", true);
            net.AddConstraintNodeAdapters(new[] { new ConstraintNodeAdapter(Guid.NewGuid(), "R1-1", "P1", "C1", net) });
            // The second call appends to the nodes already held instead of replacing them, giving
            // a count of 2 with R2-1 at index 1.
            net.AddConstraintNodeAdapters(new[] { new ConstraintNodeAdapter(Guid.NewGuid(), "R2-1", "P2", "C2", net) });

            Assert.Equal(2, net.GetConstraintNodeCount());
            Assert.Equal("R2-1", net.ConstraintNodeAdapters[1].GetDesignator());
        }

        [Fact]
        public void A_compiled_rules_defined_by_logical_document_flag_is_set_on_the_rule_itself()
        {
            var helper = new DMObjectHelperAdapter();
            var rule = new RuleAdapter(Layer3Id.Create(), RT_PCB.TRuleKind.eRule_Clearance, "All", "All", "Gap=10mil", string.Empty, "Clearance", string.Empty, "R1", null, Array.Empty<string>());

            // The helper writes the flag, and its getter reads it back from the same rule object.
            helper.Rule_SetDefinedByLogicalDocument(rule, true);

            Assert.True(helper.Rule_GetDefinedByLogicalDocument(rule));
        }
    }
}

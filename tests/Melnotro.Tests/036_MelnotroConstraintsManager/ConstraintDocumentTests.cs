using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.ConstraintsManager.Validation.Implementation;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Data.Dimensional;
using Xunit;

namespace Melnotro.Tests.MelnotroConstraintsManager
{
    public class ConstraintDocumentTests
    {
        private static WidthData Width(double minimum, double preferred, double maximum)
        {
            var width = new WidthData { Name = "Width1" };
            var stack = new LayerStackData(Guid.NewGuid(), "Stack");
            width.LayerStackToLayerDataMap.Add(stack, new Dictionary<uint, WidthByLayerData>
            {
                { 1, new WidthByLayerData(width) { LayerId = 1, LayerName = "Top", LayerStackData = stack,
                    Minimum = new LengthValue(minimum, LengthUnit.Mil), Preferred = new LengthValue(preferred, LengthUnit.Mil),
                    Maximum = new LengthValue(maximum, LengthUnit.Mil) } }
            });
            return width;
        }

        [Fact]
        public void Constraint_rules_reach_the_document_maps_as_they_are_added_and_removed()
        {
            var document = new ConstraintDocument();
            var constraint = new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[0]);
            document.AddConstraint(constraint);
            var topology = new RoutingTopologyData();

            constraint.AddRule(topology);
            Assert.Same(topology, document.AllRules[RuleType.RoutingTopology].Single());
            Assert.Same(constraint, document.GetRuleToConstraintMap(RuleType.RoutingTopology)[topology]);

            constraint.RemoveRule(topology);
            Assert.Empty(document.AllRulesFlatList);
        }

        [Fact]
        public void An_edit_is_undone_and_redone_through_the_document()
        {
            var document = new ConstraintDocument();
            var topology = new RoutingTopologyData();
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND"), new IRuleData[] { topology }));
            var editing = new EditingService(document);

            Assert.True(editing.SetProperty(topology, RoutingTopologyType.Vertical, r => r.Topology));
            Assert.False(editing.SetProperty(topology, RoutingTopologyType.Vertical, r => r.Topology));

            document.Undo();
            Assert.Equal(RoutingTopologyType.Shortest, topology.Topology);
            Assert.False(document.CanUndo);
            document.Redo();
            Assert.Equal(RoutingTopologyType.Vertical, topology.Topology);
        }

        [Fact]
        public void A_width_whose_minimum_exceeds_its_maximum_is_an_error()
        {
            var bad = new ValidationService(new ConstraintDocument(), null);
            bad.ValidateRule(Width(20, 10, 10), ValidationKind.RuleValueErrors);
            Assert.Equal(ConclusionKind.Error, Assert.Single(bad.DocumentValidationResults.Conclusions).Kind);

            var good = new ValidationService(new ConstraintDocument(), null);
            good.ValidateRule(Width(5, 10, 20), ValidationKind.RuleValueErrors);
            Assert.Empty(good.DocumentValidationResults.Conclusions);
        }

        [Fact]
        public void Validating_the_document_reports_the_width_rule_with_a_bad_value()
        {
            var document = new ConstraintDocument();
            document.AddConstraintSet(new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[0]) { Name = "All" });
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND"), new IRuleData[] { Width(20, 10, 10), new RoutingTopologyData() }));
            var validation = new ValidationService(document, null);

            validation.ValidateDocument();

            Assert.Contains(validation.DocumentValidationResults.Conclusions, c => c.Kind == ConclusionKind.Error && c.Object is WidthData);
        }

        [Fact]
        public void A_saved_template_loads_back_with_its_sets_constraints_rules_and_scopes()
        {
            var document = new ConstraintDocument();
            var defaultSet = new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[] { Width(4, 6, 8) })
            {
                Name = "All", IntroducedBy = "PCB", Date = new DateTime(2024, 5, 1)
            };
            document.AddConstraintSet(defaultSet);
            var topology = new RoutingTopologyData { Name = "Topo", Topology = RoutingTopologyType.Horizontal };
            topology.AddScopePart(ScopeType.Net);
            topology.AddScopeData(ScopeType.Net, new ScopeData("GND", ScopeType.Net));
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[] { topology }));

            var serializer = new ConstraintDocumentXmlSerializer();
            var stream = new MemoryStream();
            serializer.Serialize(stream, document);
            var loaded = serializer.Deserialize(new MemoryStream(stream.ToArray()));

            Assert.Equal("All", loaded.DefaultSet.Name);
            var width = (WidthData)loaded.DefaultSet.Rules.Single();
            Assert.Equal(4, width.WidthByLayerMap.Single().Minimum.Value);
            var constraint = loaded.Constraints.Single();
            Assert.Equal(ScopeGroupType.Net, constraint.ScopeGroup.GroupType);
            var rule = (RoutingTopologyData)constraint.Rules.Single();
            Assert.Equal(("Topo", RoutingTopologyType.Horizontal, topology.Identity), (rule.Name, rule.Topology, rule.Identity));
            Assert.Equal("GND", ((IRuleData)rule).ScopeParts[ScopeType.Net].Single().Name);
        }

        [Fact]
        public void The_default_set_is_listed_once_among_the_sets_of_its_group_type()
        {
            var document = new ConstraintDocument();
            var defaultSet = new ConstraintSetData(new ScopeGroupData("All", ScopeGroupType.Net) { IsDefault = true }, new IRuleData[0]) { Name = "All" };
            document.AddConstraintSet(defaultSet);

            var sets = document.GetConstraintSetsByGroupTypes(new List<ScopeGroupType> { ScopeGroupType.Net });

            Assert.Same(defaultSet, Assert.Single(sets));
        }

        [Fact]
        public void A_layer_scope_added_to_a_rule_is_undone_without_adding_a_default_layer()
        {
            var document = new ConstraintDocument();
            var topology = new RoutingTopologyData();
            topology.AddScopePart(ScopeType.Layer);
            topology.AddScopeData(ScopeType.Layer, new ScopeData("L1", ScopeType.Layer));
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND"), new IRuleData[] { topology }));
            var editor = (IRuleEditor)new EditingService(document).GetEditor<RoutingTopologyData>();

            editor.AddScopePart(topology, new ScopeData("L2", ScopeType.Layer));
            document.Undo();

            Assert.Equal(new[] { "L1" }, ((IRuleData)topology).ScopeParts[ScopeType.Layer].Select(s => s?.Name));
        }

        [Fact]
        public void A_system_layer_function_in_lower_case_parses_as_in_its_own_case()
        {
            var parser = new ScopeGroupExpressionParser();
            string Parts(string expression) => string.Join("; ", parser.ParseScopeExpression(expression)
                .Select(r => r.ScopeGroup.Name + ":" + string.Join(",", r.ScopeParts.Select(p => p.Kind + "=" + p.Name))));

            Assert.Equal(Parts("OnTopLayer and InNet('GND')"), Parts("ontoplayer and InNet('GND')"));
        }

        [Fact]
        public void A_routing_via_rule_whose_template_has_no_library_is_saved_and_loaded_back()
        {
            var document = new ConstraintDocument();
            var vias = new RoutingViasData { Name = "Vias" };
            vias.Templates.Add(new RoutingViasTemplateData(vias) { TemplateId = "T1", Name = "Via1" });
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[] { vias }));

            var serializer = new ConstraintDocumentXmlSerializer();
            var stream = new MemoryStream();
            serializer.Serialize(stream, document);
            var loaded = serializer.Deserialize(new MemoryStream(stream.ToArray()));

            Assert.Equal("T1", ((RoutingViasData)loaded.Constraints.Single().Rules.Single()).Templates.Single().TemplateId);
        }
    }
}

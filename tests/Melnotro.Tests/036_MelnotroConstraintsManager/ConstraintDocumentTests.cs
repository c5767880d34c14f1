/*
 * Exercises the constraint document model without a board: rule maps, undo and redo, validation,
 * violation checks, XML save and load, and scope expression parsing. The Width helper builds a
 * width rule with one layer whose minimum, preferred and maximum values the tests choose, so (20,
 * 10, 10) is a bad rule and (5, 10, 20) is a good one. Most tests build a ConstraintDocument, add
 * constraint sets and constraints, hand it to a service such as EditingService, ValidationService
 * or ViolationService, and read results back from the document or the service. Two small classes
 * at the end record validation output and report one violation for every rule checked.
 */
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
using Melnotro.ConstraintsManager.Validation.ValidationResults;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Data.Dimensional;
using Xunit;

namespace Melnotro.Tests.MelnotroConstraintsManager
{
    public class ConstraintDocumentTests
    {
        /// <summary>
        /// Every call creates a new layer stack with a new GUID, so two widths built here never
        /// share a stack. Layer 1, named Top, holds the three values in mils.
        /// </summary>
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
            // The constraint starts with no rules and is added to the document before any rule
            // exists, so the test shows that rules added afterwards still reach the document's
            // maps.
            var constraint = new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[0]);
            document.AddConstraint(constraint);
            var topology = new RoutingTopologyData();

            constraint.AddRule(topology);
            Assert.Same(topology, document.AllRules[RuleType.RoutingTopology].Single());
            // GetRuleToConstraintMap maps each rule back to the constraint that owns it.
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

            // One undo restores the default Shortest and leaves nothing to undo, so only the first
            // SetProperty recorded a change.
            document.Undo();
            Assert.Equal(RoutingTopologyType.Shortest, topology.Topology);
            Assert.False(document.CanUndo);
            document.Redo();
            Assert.Equal(RoutingTopologyType.Vertical, topology.Topology);
        }

        [Fact]
        public void A_width_whose_minimum_exceeds_its_maximum_is_an_error()
        {
            // Minimum 20 is above maximum 10, so exactly one Error is expected. The reordered
            // values 5, 10, 20 give no conclusions.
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

            // Contains is used because the topology rule or the default set may add conclusions of
            // their own; only an Error on the width rule is required.
            Assert.Contains(validation.DocumentValidationResults.Conclusions, c => c.Kind == ConclusionKind.Error && c.Object is WidthData);
        }

        [Fact]
        public void A_saved_template_loads_back_with_its_sets_constraints_rules_and_scopes()
        {
            var document = new ConstraintDocument();
            // The default set carries a width of 4/6/8 mil plus IntroducedBy and Date. Only the
            // set's name and the width's minimum are checked after loading.
            var defaultSet = new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[] { Width(4, 6, 8) })
            {
                Name = "All", IntroducedBy = "PCB", Date = new DateTime(2024, 5, 1)
            };
            document.AddConstraintSet(defaultSet);
            var topology = new RoutingTopologyData { Name = "Topo", Topology = RoutingTopologyType.Horizontal };
            // A scope part for Net is opened first, then GND is placed into it.
            topology.AddScopePart(ScopeType.Net);
            topology.AddScopeData(ScopeType.Net, new ScopeData("GND", ScopeType.Net));
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[] { topology }));

            var serializer = new ConstraintDocumentXmlSerializer();
            // Loading reads from a new stream over the saved bytes, so it starts at position 0
            // without rewinding the stream that was written.
            var stream = new MemoryStream();
            serializer.Serialize(stream, document);
            var loaded = serializer.Deserialize(new MemoryStream(stream.ToArray()));

            Assert.Equal("All", loaded.DefaultSet.Name);
            var width = (WidthData)loaded.DefaultSet.Rules.Single();
            Assert.Equal(4, width.WidthByLayerMap.Single().Minimum.Value);
            var constraint = loaded.Constraints.Single();
            Assert.Equal(ScopeGroupType.Net, constraint.ScopeGroup.GroupType);
            var rule = (RoutingTopologyData)constraint.Rules.Single();
            // The rule's Identity is expected to survive the round trip unchanged, along with its
            // name and topology.
            Assert.Equal(("Topo", RoutingTopologyType.Horizontal, topology.Identity), (rule.Name, rule.Topology, rule.Identity));
            // ScopeParts is read through the IRuleData interface.
            Assert.Equal("GND", ((IRuleData)rule).ScopeParts[ScopeType.Net].Single().Name);
        }

        [Fact]
        public void The_default_set_is_listed_once_among_the_sets_of_its_group_type()
        {
            var document = new ConstraintDocument();
            // The default set is also a Net set, so it matches the group-type query as the default
            // and as a Net set. It must still appear only once.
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
            // The editor comes from GetEditor for routing topology rules and is used through
            // IRuleEditor.
            var editor = (IRuleEditor)new EditingService(document).GetEditor<RoutingTopologyData>();

            // L2 is added through the editor and then undone. Only L1 may remain, with no default
            // layer entry; s?.Name lets a null entry appear in the result instead of throwing.
            editor.AddScopePart(topology, new ScopeData("L2", ScopeType.Layer));
            document.Undo();

            Assert.Equal(new[] { "L1" }, ((IRuleData)topology).ScopeParts[ScopeType.Layer].Select(s => s?.Name));
        }

        [Fact]
        public void A_system_layer_function_in_lower_case_parses_as_in_its_own_case()
        {
            var parser = new ScopeGroupExpressionParser();
            // Renders each parse result as "group:kind=name,…" and joins them, so the two
            // expressions compare equal only if every group and scope part matches.
            string Parts(string expression) => string.Join("; ", parser.ParseScopeExpression(expression)
                .Select(r => r.ScopeGroup.Name + ":" + string.Join(",", r.ScopeParts.Select(p => p.Kind + "=" + p.Name))));

            Assert.Equal(Parts("OnTopLayer and InNet('GND')"), Parts("ontoplayer and InNet('GND')"));
        }

        [Fact]
        public void A_routing_via_rule_whose_template_has_no_library_is_saved_and_loaded_back()
        {
            var document = new ConstraintDocument();
            var vias = new RoutingViasData { Name = "Vias" };
            // The template has only a TemplateId and a name. Saving and loading must cope with its
            // unset library fields and keep the id.
            vias.Templates.Add(new RoutingViasTemplateData(vias) { TemplateId = "T1", Name = "Via1" });
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, false, false, false), new IRuleData[] { vias }));

            var serializer = new ConstraintDocumentXmlSerializer();
            var stream = new MemoryStream();
            serializer.Serialize(stream, document);
            var loaded = serializer.Deserialize(new MemoryStream(stream.ToArray()));

            Assert.Equal("T1", ((RoutingViasData)loaded.Constraints.Single().Rules.Single()).Templates.Single().TemplateId);
        }

        /// <summary>
        /// Records every conclusion passed to Output. ClearMessagesOfClass removes only conclusions
        /// of the given kind, and the update brackets do nothing.
        /// </summary>
        private sealed class RecordingOutputer : IValidationConclusionOutputer
        {
            public readonly List<IValidationConclusion> Shown = new List<IValidationConclusion>();
            public void Output(IValidationConclusion conclusion) => Shown.Add(conclusion);
            public void Clear() => Shown.Clear();
            public void ClearMessagesOfClass(ValidationKind validationKind) => Shown.RemoveAll(c => c.ValidationKind == validationKind);
            public void BeginUpdate() { }
            public void EndUpdate() { }
        }

        [Fact]
        public void Revalidating_a_rule_keeps_one_conclusion_each_and_clearing_a_constraint_shows_the_others_again()
        {
            var rule = Width(20, 10, 10);
            var validation = new ValidationService(new ConstraintDocument(), null);
            validation.ValidateRule(rule, ValidationKind.RuleValueErrors);
            // The same bad rule is validated for errors and then for warnings; only one conclusion
            // may remain for it.
            validation.ValidateRule(rule, ValidationKind.RuleValueWarnings);
            Assert.Single(validation.DocumentValidationResults.Conclusions);

            var document = new ConstraintDocument();
            document.AddConstraintSet(new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[0]) { Name = "All" });
            // Both constraints hold the same bad width values, so each produces its own
            // conclusion.
            var gnd = new ConstraintData(new ScopeGroupData("GND"), new IRuleData[] { Width(20, 10, 10) });
            var vcc = new ConstraintData(new ScopeGroupData("VCC"), new IRuleData[] { Width(20, 10, 10) });
            document.AddConstraint(gnd);
            document.AddConstraint(vcc);
            var outputer = new RecordingOutputer();
            var service = new ValidationService(document, null);
            service.AddOutputer(outputer);
            service.ValidateDocument();

            // After this clear, VCC's conclusion must still be shown and GND's must be gone.
            service.ClearValidationForConstraint(gnd);

            Assert.Contains(outputer.Shown, c => c.Object == vcc.Rules.Single());
            Assert.DoesNotContain(outputer.Shown, c => c.Object == gnd.Rules.Single());
        }

        [Fact]
        public void A_brief_follows_conclusions_added_and_removed_in_its_text_and_for_both_objects_of_a_pair()
        {
            object first = "R1", second = "R2", third = "R3";
            // A mirrored conclusion ties two objects, R1 and R2, so looking up R2 finds it too.
            var brief = new ValidationBrief(new IValidationConclusion[] { new MirroredConclusion(ConclusionKind.Warning, first, second, "R1 = R2", ValidationKind.DuplicateRules) });
            Assert.Equal("R1 = R2", brief.Description);
            Assert.Single(brief.GetObjectConclusions(second));

            brief.AddValidationConclusions(new IValidationConclusion[] { new MirroredConclusion(ConclusionKind.Warning, third, second, "R3 = R2", ValidationKind.DuplicateRules) });
            // Descriptions are joined with "\n" in the order the conclusions were added.
            Assert.Equal("R1 = R2\nR3 = R2", brief.Description);
            Assert.Equal(2, brief.GetObjectConclusions(second).Count());

            // Removing by kind and R1 drops the R1 = R2 conclusion and leaves R3 = R2 as R2's only
            // one.
            brief.RemoveValidationConclusionsByRule(ValidationKind.DuplicateRules, first);
            Assert.Equal("R3 = R2", Assert.Single(brief.GetObjectConclusions(second)).Description);
        }

        /// <summary>
        /// Reports exactly one "too close" violation for every rule it checks, keyed by the rule's
        /// ObjectUniqueId. The overloads that take no argument return null.
        /// </summary>
        private sealed class Checker : IDrcViolationChecker
        {
            private static IReadOnlyList<IViolationResult> One(uint id) => new IViolationResult[] { new ViolationResult(id, "too close") };
            public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations() => null;
            /// <summary>
            /// ObjectUniqueId.Value throws when the id is unset, and ToDictionary throws on a
            /// repeated id, so every rule in a checked constraint needs its own id.
            /// </summary>
            public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IConstraintData constraintData) =>
                constraintData.Rules.ToDictionary(r => r.ObjectUniqueId.Value, r => One(r.ObjectUniqueId.Value));
            public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IRuleData ruleData) =>
                new Dictionary<uint, IReadOnlyList<IViolationResult>> { { ruleData.ObjectUniqueId.Value, One(ruleData.ObjectUniqueId.Value) } };
            public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> TryReadViolations() => null;
        }

        [Fact]
        public void Rechecking_a_rule_and_then_its_constraint_keeps_the_flat_and_the_constraint_views_in_step()
        {
            var document = new ConstraintDocument();
            document.AddConstraintSet(new ConstraintSetData(new ScopeGroupData("All") { IsDefault = true }, new IRuleData[0]) { Name = "All" });
            var first = new RoutingTopologyData { ObjectUniqueId = 1 };
            // The ids are 1 and 2, so checking the constraint gives two entries.
            var constraint = new ConstraintData(new ScopeGroupData("GND"), new IRuleData[] { first, new RoutingTopologyData { ObjectUniqueId = 2 } });
            document.AddConstraint(constraint);
            var service = new ViolationService(document, new Checker());

            service.RunViolationCheck(first);
            // Checking rule 1 and then its whole constraint must leave one entry per rule, 2 in
            // all, in the flat view and in the constraint's view.
            service.RunViolationCheck(constraint);
            Assert.Equal(2, service.GetViolations().Count);
            Assert.Equal(2, service.GetViolations(constraint).Count);

            // Rechecking rule 1 alone must neither drop rule 2's entry nor add a second entry for
            // rule 1.
            service.RunViolationCheck(first);
            Assert.Equal(2, service.GetViolations().Count);
            Assert.Equal(2, service.GetViolations(constraint).Count);
        }
    }
}

/*
 * Drives the constraints manager's UI models and view models directly, with no window. It covers a
 * group's type list, template links, range text, dirty tracking of custom scopes, the search key
 * of an advanced row, views that combine several selected rule data, the compare view, the custom
 * scope editor's pending changes, and the overview's filter and count. Each rule model gets an
 * EditingService over a fresh ConstraintDocument through InitializeServices before any data is
 * added; its other service slots are null.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Repositories.Constraints;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.ViewModels.Advanced;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;
using Melnotro.Data.Dimensional;
using Xunit;

namespace Melnotro.Tests.MelnotroConstraintsManagerUI
{
    public class ConstraintsManagerUITests
    {
        [Fact]
        public void A_design_group_has_its_class_type_first_then_its_single_type()
        {
            // For the net group the builder gives two types: the class type first, flagged
            // IsClass, then the single net type.
            var types = ConstrainsGroupBuilder.GetConstraintsTypesByGroup(new ConstraintsGroup(ScopeGroupType.Net, "Nets"));

            Assert.Equal(new[] { "Net Class", "Net" }, types.Select(t => t.Name));
            Assert.Equal(new[] { true, false }, types.Select(t => t.IsClass));
        }

        [Fact]
        public void A_constraint_set_is_used_where_a_rule_takes_it_as_template()
        {
            // Only GND's rule uses the set as its template; VCC's rule has none.
            var document = new ConstraintDocument();
            var set = new ConstraintSetData(new ScopeGroupData("High speed"), new IRuleData[0]);
            document.AddConstraint(new ConstraintData(new ScopeGroupData("GND", ScopeGroupType.Net, true, false, false),
                new IRuleData[] { new RoutingTopologyData { Template = set } }));
            document.AddConstraint(new ConstraintData(new ScopeGroupData("VCC", ScopeGroupType.Net, false, false, false),
                new IRuleData[] { new RoutingTopologyData() }));

            // The repository gets no second service. Asking with a null set returns an empty list
            // rather than matching VCC's rule, whose template is also null.
            var used = new ConstraintSetRepository(document, null).GetLinksToTemplate(set);

            Assert.Equal("GND", used.Single().Name);
            Assert.Equal("Nets Class", used.Single().Group);
            Assert.Empty(new ConstraintSetRepository(document, null).GetLinksToTemplate(null));
        }

        [Fact]
        public void A_range_shows_the_unit_once_and_equal_bounds_as_one_value()
        {
            // With equal units the unit is written once after both bounds, as in 2-5mm. Equal
            // bounds collapse to one value, 2mm.
            Assert.Equal("2-5mm", RangeConverter.Convert(new LengthValue(2, LengthUnit.Millimeter), new LengthValue(5, LengthUnit.Millimeter)));
            Assert.Equal("2mm", RangeConverter.Convert(new LengthValue(2, LengthUnit.Millimeter), new LengthValue(2, LengthUnit.Millimeter)));
        }

        [Fact]
        public void A_custom_scope_edited_after_its_changes_were_reverted_is_dirty_again()
        {
            // Renaming and then reverting leaves the model clean. The later edit, to the
            // expression this time, has to make it dirty again, so reverting does not stop change
            // tracking.
            var scope = new AdvancedScopeExpressionModel(new ExpressionScopeData("Power", "InNet('VCC')"), new EditingService(new ConstraintDocument()));
            scope.Name = "Supply";
            scope.RevertChanges();
            Assert.False(scope.IsDirty);

            scope.Expression = "InNet('GND')";

            Assert.True(scope.IsDirty);
        }

        [Fact]
        public void An_advanced_rows_search_key_follows_a_replaced_from_scope()
        {
            var editing = new EditingService(new ConstraintDocument());
            // The row starts with no rule data and only an editing service. Its rule values
            // include the from-scope expression, and a second SetFromScope replaces it with the
            // new one.
            var row = new AdvancedConstraintModel(null, editing, null, null);
            row.SetFromScope(new AdvancedScopeExpressionModel(new ExpressionScopeData("InNet('GND')"), editing));
            Assert.Contains("InNet('GND')", row.GetRuleValues());

            row.SetFromScope(new AdvancedScopeExpressionModel(new ExpressionScopeData("InNet('VCC')"), editing));

            Assert.Contains("InNet('VCC')", row.GetRuleValues());
        }

        [Fact]
        public void Selected_orientation_rules_with_one_mask_show_its_rotations()
        {
            var rule = new ComponentOrientations();
            rule.InitializeServices(null, new EditingService(new ConstraintDocument()), null, null);
            // The first call uses AddRuleData's default second argument and the second passes
            // false. Both rows are Rotation90, so the combined view gives definite values, false
            // for 0 and true for 90, not null.
            rule.AddRuleData(new ComponentOrientationsData { Orientation = ComponentOrientationKind.Rotation90 });
            rule.AddRuleData(new ComponentOrientationsData { Orientation = ComponentOrientationKind.Rotation90 }, false);

            Assert.Equal(new bool?[] { false, true }, new[] { rule.ZeroDegrees, rule.NinetyDegrees });
        }

        [Fact]
        public void Selected_routing_priority_rules_on_different_layers_compare_as_different_layers()
        {
            RoutingPriorityData OnLayer(string layer)
            {
                // Each data gets a layer scope part before its layer scope data. Priority is 1 on
                // both, so the layer is the only difference.
                var data = new RoutingPriorityData { Priority = 1 };
                data.AddScopePart(ScopeType.Layer);
                data.AddScopeData(ScopeType.Layer, new ScopeData(layer, ScopeType.Layer));
                return data;
            }
            var rule = new RoutingPriority();
            rule.InitializeServices(null, new EditingService(new ConstraintDocument()), null, null);
            rule.AddRuleData(OnLayer("Top Layer"));
            rule.AddRuleData(OnLayer("Bottom Layer"), false);
            // IsAllData is false before Initialize. The Layers row lists values in the order the
            // data were added, and the second is flagged as different from the first.
            var compare = new DesignRulesCompareViewModel(null) { IsAllData = false };

            compare.Initialize(rule);

            var layers = compare.ComparisonResult.Single(x => x.Name == "Layers");
            Assert.Equal(new object[] { "Top Layer", "Bottom Layer" }, layers.Values.Select(x => x.Value));
            Assert.True(layers.Values[1].IsDifferent);
        }

        [Fact]
        public void Selected_room_rules_show_a_placement_range_only_when_their_placements_differ()
        {
            var rule = new RoomDefinition();
            rule.InitializeServices(null, new EditingService(new ConstraintDocument()), null, null);
            // Two Top placements give a single value, so there is no range.
            rule.AddRuleData(new RoomDefinitionData { Placement = RoomPlacementType.Top });
            rule.AddRuleData(new RoomDefinitionData { Placement = RoomPlacementType.Top }, false);
            Assert.False(rule.IsPlacementRangeValue);

            // A Bottom row makes the placements differ, and the range flag turns true.
            rule.AddRuleData(new RoomDefinitionData { Placement = RoomPlacementType.Bottom }, false);

            Assert.True(rule.IsPlacementRangeValue);
        }

        [Fact]
        public void A_custom_scope_added_and_removed_before_committing_is_neither_added_nor_removed()
        {
            var editing = new EditingService(new ConstraintDocument());
            var existing = new AdvancedScopeExpressionModel(new ExpressionScopeData("Power", "InNet('VCC')"), editing);
            // The editor starts with one existing expression. A new expression is added and
            // removed before committing, and the helper and builder commands run with no current
            // item. None of this may leave a pending addition or removal, and the existing model
            // must still be the same instance.
            var viewModel = new EditCustomScopeViewModel(new[] { existing }, null, editing, null);

            viewModel.AddExpressionCommand.Execute(null);
            viewModel.CurrentItem = viewModel.Items.Last();
            viewModel.RemoveExpressionCommand.Execute(null);
            viewModel.CurrentItem = null;
            viewModel.OpenQueryHelperCommand.Execute(null);
            viewModel.OpenQueryBuilderCommand.Execute(null);

            Assert.Empty(viewModel.GetNewScopeExpressions());
            Assert.Empty(viewModel.GetRemovedScopeExpressions());
            Assert.Same(existing, viewModel.Items.Single());
        }

        [Fact]
        public void The_overview_shows_only_the_rules_its_filter_passes_and_counts_the_items_added_later()
        {
            var editing = new EditingService(new ConstraintDocument());
            var rule = new SilkToSolderMaskClearance();
            rule.InitializeServices(null, editing, null, null);
            rule.AddRuleData(new SilkToSolderMaskClearanceData { Name = "A" });

            // The filter rejects every rule, so this overview lists none even though the rule has
            // data.
            var filtered = new OverviewRuleConnectionViewModel(new ObservableCollection<BaseRule> { rule },
                ConstraintsViewType.Constraints, null, null, r => false);
            var overview = new OverviewRuleViewModel(rule, ConstraintsViewType.Constraints, null, null);
            // The second overview was made before B was added, and its count of 2 shows it follows
            // data added afterwards.
            rule.AddRuleData(new SilkToSolderMaskClearanceData { Name = "B" });

            Assert.Empty(filtered.OverviewRules);
            Assert.Equal(2, overview.RuleDataCount);
            Assert.True(overview.IsMultipleRules);
        }
    }
}

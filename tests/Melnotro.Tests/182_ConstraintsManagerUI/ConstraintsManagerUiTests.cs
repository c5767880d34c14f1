/*
 * Tests UI helpers and the view-model base without WPF: the property rules that ViewModelBase
 * reports through INotifyDataErrorInfo, search and navigation over named items, set differences
 * and slash-separated batch values, rule comparison by layer, rule and scope type classes, and
 * naming in the create-set dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.Comparators;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.ConstraintSets;
using Xunit;

namespace Melnotro.Tests.ConstraintsManagerUI
{
    public class ConstraintsManagerUiTests
    {
        /// <summary>
        /// A minimal named view model whose Name setter reruns the name rule.
        /// </summary>
        private sealed class NamedItem : ViewModelBase, INamedViewModel
        {
            private string name;

            public NamedItem(string name)
            {
                this.name = name;
                // The rule holds when the name is not empty; its error is reported otherwise.
                this.Rules.Add(nameof(Name), "A name is required",
                    (item, property) => !string.IsNullOrEmpty(((NamedItem)item).Name));
            }

            public string Name
            {
                get => this.name;
                set
                {
                    // When Set returns false, ApplyRules is skipped and this setter raises no
                    // ErrorsChanged.
                    if (this.Set(ref this.name, value))
                    {
                        this.ApplyRules(nameof(Name));
                    }
                }
            }
        }

        [Fact]
        public void ErrorsFollowTheRulesOfAProperty()
        {
            var item = new NamedItem("GND");
            var changed = new List<string>();
            ((INotifyDataErrorInfo)item).ErrorsChanged += (sender, args) => changed.Add(args.PropertyName);

            Assert.False(item.HasErrors);
            Assert.Empty(item.GetErrors(nameof(NamedItem.Name)).Cast<object>());

            item.Name = string.Empty;
            Assert.True(item.HasErrors);
            Assert.Equal(new object[] { "A name is required" }, item.GetErrors(nameof(NamedItem.Name)).Cast<object>());
            Assert.Equal(new object[] { "A name is required" }, item.GetErrors().Cast<object>());

            item.Name = "VCC";
            Assert.False(item.HasErrors);
            // ErrorsChanged fires once when the name is emptied and once when it is filled again.
            Assert.Equal(new[] { "Name", "Name" }, changed);
        }

        [Fact]
        public void SearchMatchesAnyPartOfTheNameIgnoringCaseAndNavigatesToTheFirstMatch()
        {
            var items = new List<NamedItem> { new NamedItem("VCC"), new NamedItem("GND_NET"), new NamedItem("NET2") };

            // GND_NET contains "net" once case is ignored, and an empty search matches any item.
            Assert.True(NavigationHelper.FilterBySearchString(items[1], "net"));
            Assert.True(NavigationHelper.FilterBySearchString(items[0], string.Empty));
            Assert.False(NavigationHelper.FilterBySearchString(items[0], "gnd"));

            (int parentIndex, int itemIndex)? navigated = null;
            object sender = null;
            // The first match is GND_NET at index 1; the callback gets the list as its sender and
            // a (parent, item) pair whose item index is 0.
            NavigationHelper.NavigateToScopeBySearchString(items, "Net",
                (s, target) => { sender = s; navigated = target; });
            Assert.Equal((1, 0), navigated);
            Assert.Same(items, sender);

            navigated = null;
            // With no match the callback is never called, so navigated stays null.
            NavigationHelper.NavigateToScopeBySearchString(items, "none", (s, target) => navigated = target);
            Assert.Null(navigated);
        }

        [Fact]
        public void MemberDifferencesAndBatchValues()
        {
            // Added are the second list's items that the first lacks, and removed are the reverse:
            // going from {A, B} to {B, C} adds C and removes A.
            var (added, removed) = CollectionHelper.GetMemberDifferences(new[] { "A", "B" }, new[] { "B", "C" });
            Assert.Equal(new[] { "C" }, added);
            Assert.Equal(new[] { "A" }, removed);

            (added, removed) = CollectionHelper.GetMemberDifferences(null, new[] { "B" });
            Assert.Empty(added);
            Assert.Empty(removed);

            // A slash marks several values, and GetBatchValues drops the empty pieces, so "a//b/"
            // gives a and b.
            Assert.True(RuleFormatterHelper.IsBatchValues("10mil/12mil"));
            Assert.False(RuleFormatterHelper.IsBatchValues("10mil"));
            Assert.Equal(new[] { "a", "b" }, RuleFormatterHelper.GetBatchValues("a//b/"));
            // An empty list gives NotAvailable rather than a range.
            Assert.Equal(RuleFormatterHelper.NotAvailable,
                RuleFormatterHelper.GetRangeValue(new List<int>(), _ => default));
        }

        [Fact]
        public void WidthRulesDifferWhenTheSecondHasAnExtraLayer()
        {
            var stack = new LayerStackData(Guid.NewGuid(), "Stack");
            // A width rule on one layer stack, with one entry for each layer id given.
            WidthData Width(params uint[] layers)
            {
                var width = new WidthData();
                width.LayerStacks.Add(stack);
                width.LayerStackToLayerDataMap[stack] = layers.ToDictionary(id => id, id => (IWidthByLayerData)new WidthByLayerData(width));
                return width;
            }

            // Equal layer sets compare equal, while an extra layer 2 makes the rules differ.
            Assert.True(RuleDataComparer.Instance.Equals(Width(1), Width(1)));
            Assert.False(RuleDataComparer.Instance.Equals(Width(1), Width(1, 2)));
        }

        [Fact]
        public void BinaryRulesTakeTwoScopesAndNetClassesCountAsNets()
        {
            // Clearance and diff-pair routing take two scopes, while width takes one.
            Assert.True(RuleType.Clearance.IsBinaryRule());
            Assert.True(RuleType.DiffPairsRouting.IsBinaryRule());
            Assert.False(RuleType.Width.IsBinaryRule());

            // Net classes count as nets and XNets do not; XNets count as net base objects and
            // plain nets do not.
            Assert.True(ScopeType.Net.IsNet());
            Assert.True(ScopeType.NetClass.IsNet());
            Assert.False(ScopeType.XNet.IsNet());
            Assert.True(ScopeType.XNet.IsNetBaseObject());
            Assert.False(ScopeType.Net.IsNetBaseObject());
        }

        [Fact]
        public void A_new_constraint_set_can_be_named_before_its_create_command_is_read()
        {
            // The set passed holds one other name, Used, and Set1 differs from it.
            var dialog = new CreateConstraintSetViewModel(new HashSet<string> { "Used" });

            // Name is set before CreateConstraintSetCommand is read for the first time.
            dialog.Name = "Set1";

            Assert.Equal("Set1", dialog.Name);
            Assert.True(dialog.CreateConstraintSetCommand.CanExecute(null));
        }
    }
}

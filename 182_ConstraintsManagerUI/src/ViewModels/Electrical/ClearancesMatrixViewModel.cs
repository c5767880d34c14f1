/*
 * Shows a set of per-layer clearance rules between two scopes as one combined rule entry. The
 * constructor turns each layer/rule pair into a SubScopeData, keeps only clearance rules, sorts
 * them by the layer's sort value, exposes the layers as a collection view and selects the first
 * one. Selecting a layer creates, or reuses, a ClearanceViewModel for that layer's rule and makes
 * it the current item. MinimumValue summarises the range of cell minima, and Comment merges or
 * broadcasts comments across all layer rules.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical
{
    internal sealed class ClearancesMatrixViewModel : BaseRuleViewModel, IBaseClearanceViewModel
    {
        /// <summary>
        /// Pairs a layer with its clearance rule. No Equals override is shown, so it acts as a
        /// dictionary key by reference.
        /// </summary>
        internal class SubScopeData
        {
            public IClearanceData RuleData { get; set; }
            public ILayerData LayerData { get; set; }
            public LayerViewModel LayerViewModel { get; set; }
        }

        #region Variables

        private readonly IRepository repository;
        private List<SubScopeData> subScopes;
        /// <summary>
        /// A lazy cache, so returning to a layer reuses the view model already built for it.
        /// </summary>
        private Dictionary<SubScopeData, ClearanceViewModel> clearanceViewModels = new Dictionary<SubScopeData, ClearanceViewModel>();
        private SubScopeData currentSubScope;
        private System.Windows.Input.ICommand removeSubScopeCommand;
        private ICollectionView usedLayersView;
        private IClearanceViewModel currentItem;

        #endregion

        #region Ctor

        /// <summary>
        /// InitializeScopes must run before CalculateMinValue, because the latter reads subScopes.
        /// </summary>
        public ClearancesMatrixViewModel(IMessenger messenger, IScopeData fromScopeData,
            IScopeData toScopeData,
            IReadOnlyDictionary<ILayerData, IRuleData> subScopes, IRepository repository, IUndoManager undoManager) : base(
            messenger,
            undoManager, null)
        {
            this.repository = repository;

            this.FromScopeData = fromScopeData;
            this.ToScopeData = toScopeData;
            this.ScopeExpressionValue = fromScopeData.Name;
            this.ScopeExpression2Value = toScopeData.Name;

            this.InitializeScopes(subScopes);
            this.CalculateMinValue();
        }

        #endregion

        #region IScopeConnectorsViewModel Impl

        public IScopeData FromScopeData { get; }
        public IScopeData ToScopeData { get; }

        public System.Windows.Input.ICommand RemoveSubScopeCommand => this.removeSubScopeCommand ??
                                                                      (this.removeSubScopeCommand =
                                                                          new Melnotro.Controls.Wpf.RelayCommand<
                                                                              LayerViewModel>(
                                                                              _ =>
                                                                              {
                                                                              },
                                                                              _ => false));

        public ICollectionView UsedLayersView => this.usedLayersView;

        private void InitializeScopes(IReadOnlyDictionary<ILayerData, IRuleData> scopes)
        {
            // A value that is not IClearanceData becomes null through the as cast and is filtered
            // out. Its LayerViewModel is still built before the filter runs.
            this.subScopes = scopes.Select(kvp => new SubScopeData()
                {
                    RuleData = kvp.Value as IClearanceData,
                    LayerData = kvp.Key,
                    LayerViewModel = new LayerViewModel(kvp.Key, this.Messenger, this.UndoManager)
                }).Where(scope => scope.RuleData != null)
                .OrderBy(scope => scope.LayerViewModel.SortValue).ToList();
            this.usedLayersView =
                CollectionViewSource.GetDefaultView(this.subScopes.Select(scope => scope.LayerViewModel));
            // When no layer remains, this passes null. The setter then returns early, so
            // CurrentClearanceItem stays null.
            this.CurrentSubScope = this.subScopes.FirstOrDefault()?.LayerViewModel;
        }

        public LayerViewModel CurrentSubScope
        {
            get => this.currentSubScope?.LayerViewModel;
            set
            {
                if (value == null)
                {
                    return;
                }

                // A layer is matched by comparing its LayerData with the view model's source
                // object; a layer that is not in subScopes is ignored.
                var selected = this.subScopes.FirstOrDefault(scope => scope.LayerData == value.GetSourceObject());
                if (selected == null)
                {
                    return;
                }

                this.Set(ref this.currentSubScope, selected);
                if (!this.clearanceViewModels.TryGetValue(selected, out var vm))
                {
                    vm = new ClearanceViewModel(selected.RuleData, this.repository, this.Messenger, this.UndoManager, null);
                    this.clearanceViewModels.Add(selected, vm);
                }

                this.CurrentClearanceItem = vm;
            }
        }

        public IClearanceViewModel CurrentClearanceItem
        {
            get => currentItem;
            set => this.Set(ref currentItem, value);
        }

        #endregion

        #region BaseRuleViewModel Impl

        public override string ScopeExpressionValue { get; set; }
        public override string ScopeExpression2Value { get; set; }
        public string MinimumValue { get; set; }
        public override bool IsAdvancedRule => false;

        public override bool? IsEnabled
        {
            get => null;
            set
            {
            }
        }

        public override bool IsEditable => true;
        public override ushort Priority { get; set; }

        /// <summary>
        /// Counts only non-advanced rules that are not the default keep-out rule. For example, cell
        /// minima {8, 10} and {6, 12} give minVal 6 and maxVal 12, which are passed to
        /// GetRangeValue(6, 12).
        /// </summary>
        public void CalculateMinValue()
        {
            var rules = this.subScopes.Select(scope => scope.RuleData);
            // The extreme seeds make the first qualifying rule replace both bounds.
            LengthValue minVal = new LengthValue(double.MaxValue), maxVal = new LengthValue(double.MinValue);
            foreach (var rule in rules.Where(r => r.IsAdvanced == false && !RuleDataHelper.IsDefaultKeepOutRule(r)))
            {
                var curMin = rule.ClearanceByObjectTypeIgnoreHoleScope.Min(item => item.Value.Minimum);
                minVal = curMin < minVal ? curMin : minVal;
                var curMax = rule.ClearanceByObjectTypeIgnoreHoleScope.Max(item => item.Value.Minimum);
                maxVal = curMax > maxVal ? curMax : maxVal;
            }

            // This class calls CalculateMinValue only from its constructor.
            this.MinimumValue = RuleFormatterHelper.GetRangeValue(minVal, maxVal);
        }

        public override uint ObjectUniqueId => 0;

        public override Contracts.DataModels.Rules.RuleType RuleType =>
            Contracts.DataModels.Rules.RuleType.Clearance;

        public override string RuleTypeName { get; }

        public override string Name
        {
            get => Properties.Resources.ViewModel_AllRules_ClearancesMatrix;
            set
            {
            }
        }

        public override bool IsBinaryRule => false;

        public override string Comment
        {
            // Merges the distinct comments of all layer rules through RuleCommentHelper.
            get { return RuleCommentHelper.GetDistinctCommentsAsString(this.subScopes, s => s.RuleData.Comment); }
            set
            {
                // A write goes to every layer rule, so all of them end up with the same comment.
                foreach (var scope in this.subScopes)
                {
                    this.repository.Rules.SetRuleComment(scope.RuleData, value);
                }
            }
        }

        /// <summary>
        /// Returns the rule of the selected layer, or null when no layer is selected.
        /// </summary>
        public override IRuleData GetSourceObject()
        {
            return this.currentSubScope?.RuleData;
        }

        #endregion
    }
}

/*
 * Builds one overview row for each rule in the design model's constraint set that has a matching
 * non-empty design rule, pairing them by rule type. Each design rule's RuleChanged and each row's
 * RuleReseted trigger a full rebuild and re-raise the change properties. Every rebuild and raise
 * also asks the design model to update its constraint set state. The reset-all command can run
 * only while some row differs.
 */
using Melnotro.ConstraintsManager.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.Native;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
	public class OverviewRuleConstraintConnectionViewModel : NotifyPropertyChangedBase
	{
		public bool IsCheckedResetOriginal { get; }

		/// <summary>
		/// Evaluated on every read: true if any row differs, and false for an empty list.
		/// </summary>
		public bool AnyRuleChanged => OverviewRules.Any(r => r.IsDifferent);

		public ObservableCollectionEx<OverviewRuleConstraintViewModel> OverviewRules { get; }

		private readonly IEditingService editingService;
		private readonly IComparisonService comparisonService;
		private readonly INavigationService navigationService;
		private readonly ConstraintsViewType viewType;

		private readonly IConstraintData constraintSet;
		private readonly IRuleModelService ruleModelService;
		private readonly DesignConstraintModel designConstraintModel;

		#region // private properties

		/// <summary>
		/// Empty design rules are dropped here, so they never get a row. The whole sequence is null
		/// when there is no design model.
		/// </summary>
		private IEnumerable<BaseRule> DesignRules =>
			designConstraintModel?.Rules.Where(r => r.IsEmpty == false);

		private IEnumerable<IRuleData> ConstraintRulesData => designConstraintModel?.ConstraintSet.Rules;

		#endregion

		#region // construction

		/// <summary>
		/// A null design model leaves constraintSet null and the list empty; the null-conditional
		/// calls keep the later updates from failing.
		/// </summary>
		public OverviewRuleConstraintConnectionViewModel(DesignConstraintModel designConstraintModel, ConstraintsViewType viewType, IRuleModelService ruleModelService, IEditingService editingService, IComparisonService comparisonService, INavigationService navigationService)
		{
			this.editingService = editingService;
			this.comparisonService = comparisonService;
			this.navigationService = navigationService;
			this.viewType = viewType;

			this.designConstraintModel = designConstraintModel;
			constraintSet = designConstraintModel?.ConstraintSet;
			this.ruleModelService = ruleModelService;

			OverviewRules = new ObservableCollectionEx<OverviewRuleConstraintViewModel>();

			OverviewFillOut();
		}

		#endregion construction

		#region // methods

		public void Refresh()
		{
			// Clearing and refilling happen inside a suppression block, so change events are held
			// back while the list is rebuilt.
			using (OverviewRules.DeclareSuppressChangeEventsBlock())
			{
				OverviewRules.Clear();
				OverviewFillOut();
			}
		}

		private void OverviewFillOut()
		{
			if (DesignRules != null && ConstraintRulesData != null)
			{
				foreach (var constraintRule in ConstraintRulesData)
				{
					// Only the first design rule of the same type is used, and constraint rules
					// without a match get no row. Example: constraint rules of types A and B with
					// only an A design rule give one row.
					var designRule = DesignRules.FirstOrDefault(r => r.GetRuleType() == constraintRule.RuleType);
					if (designRule == null)
						continue;

					// Removing before adding keeps repeated rebuilds from attaching the handler to
					// the same design rule more than once.
					designRule.RuleChanged -= DesignRuleChangedHandler;
					designRule.RuleChanged += DesignRuleChangedHandler;

					var overviewRule = new OverviewRuleConstraintViewModel(designRule, viewType, constraintRule, constraintSet, ruleModelService, editingService, comparisonService, navigationService);
					overviewRule.RuleReseted += OverviewRuleRuleReset;

					OverviewRules.Add(overviewRule);
				}
			}

			UpdateConstraintSetInModel();
		}

		private void DesignRuleChangedHandler(object sender, RuleChangedEventArgs e)
		{
			// Changes that leave the rule empty do not rebuild the list.
			if (e.Rule.IsEmpty == false)
			{
				Refresh();
				RaisePropertyAfterReset();
			}
		}

		private void OverviewRuleRuleReset()
		{
			Refresh();
			RaisePropertyAfterReset();
		}

		private ICommand resetToOriginalAllRulesCommand;

		public ICommand ResetToOriginalAllRulesCommand =>
            resetToOriginalAllRulesCommand ?? (resetToOriginalAllRulesCommand = new SimpleCommand(OnResetToOriginalAllRulesCommand, CanResetToOriginalAllRulesCommand));

		private void OnResetToOriginalAllRulesCommand()
		{
			// The differing rows are copied to an array first, because each reset can raise
			// RuleReseted, and that rebuild clears OverviewRules while it is still being
			// enumerated.
			OverviewRules.Where(r => r.IsDifferent).ToArray().ForEach(r => r.ResetToOriginalRule());
			Refresh();
			RaisePropertyAfterReset();
		}

		private void RaisePropertyAfterReset()
		{
			OnPropertyChanged(nameof(IsCheckedResetOriginal));
			OnPropertyChanged(nameof(AnyRuleChanged));

            UpdateConstraintSetInModel();
		}

		private bool CanResetToOriginalAllRulesCommand()
		{
			return AnyRuleChanged;
		}

		#endregion methods

		#region Temp solution 

		private void UpdateConstraintSetInModel()
		{
			designConstraintModel?.UpdateConstraintSetState();
		}

		#endregion Temp solution 
	}
}

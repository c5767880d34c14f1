/*
 * Builds two lists of overview rows from a rule sequence: every rule that passes the optional
 * filter, and the subset of those that also has violations. A shared IDesignOverviewModeSource
 * holds which view is active (overview, validation or compare). The three Is...Active properties
 * read and write its Mode, and CorrectModeFromData falls back to Overview when the chosen mode has
 * nothing to show. When the rules come as an ObservableCollection, additions and removals are
 * mirrored into both lists, and a reset rebuilds them. Each row gets this instance as its
 * comparator presenter, through which CompareRuleData switches to compare mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels.Design;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class OverviewRuleConnectionViewModel : NotifyPropertyChangedBase, IRuleComparatorPresenter
    {
        /// <summary>
        /// Null means every rule passes; only the ObservableCollection constructor sets it.
        /// </summary>
        private readonly Predicate<BaseRule> filter;
        private readonly INavigationService navigationService;
        private readonly IEnumerable<BaseRule> rules;
        private readonly ConstraintsViewType viewType;
        private readonly IDesignOverviewModeSource source;
        /// <summary>
        /// Null until CompareRuleData runs. Its presence drives IsComparisonModeActive and keeps
        /// Compare mode from being reset to Overview.
        /// </summary>
        private DesignRulesCompareViewModel? compareViewModel;

        public OverviewRuleConnectionViewModel(IEnumerable<BaseRule> rules, ConstraintsViewType viewType, INavigationService navigationService, IDesignOverviewModeSource source)
        {
            this.navigationService = navigationService;
            this.rules = rules;
            this.viewType = viewType;
            this.source = source;
            OverviewRules = new ObservableCollectionEx<OverviewRuleViewModel>();
            ViolationOverviewRules = new ObservableCollectionEx<OverviewRuleViewModel>();
            OverviewFillOut();
            ViolationOverviewFillOut();

            // Must run after both lists are filled, because the fallback checks
            // ViolationOverviewRules and CompareViewModel.
            CorrectModeFromData();
        }

        /// <summary>
        /// Example: if the source is in Validation mode but no filtered rule has violations, Mode
        /// becomes Overview. The same happens in Compare mode with no compare view model. Other
        /// cases leave Mode alone. All four flags are raised either way, so bindings reread a Mode
        /// that may have changed.
        /// </summary>
        private void CorrectModeFromData()
        {
            if (source != null)
            {
                switch (source.Mode)
                {
                    case DesignOverviewMode.Validation when !ViolationOverviewRules.Any():
                        source.Mode = DesignOverviewMode.Overview;
                        break;
                    case DesignOverviewMode.Compare when CompareViewModel == null:
                        source.Mode = DesignOverviewMode.Overview;
                        break;
                }
            }

            OnPropertyChanged(nameof(IsOverviewActive));
            OnPropertyChanged(nameof(IsValidationOverviewActive));
            OnPropertyChanged(nameof(IsComparisonOverviewActive));
            OnPropertyChanged(nameof(IsComparisonModeActive));
        }

        /// <summary>
        /// Each list is cleared and refilled inside its DeclareSuppressChangeEventsBlock scope. The
        /// mode is then rechecked, since the violation list may now be empty.
        /// </summary>
        public void Refresh()
        {
            using (OverviewRules.DeclareSuppressChangeEventsBlock())
            {
                OverviewRules.Clear();
                OverviewFillOut();
            }

            using (ViolationOverviewRules.DeclareSuppressChangeEventsBlock())
            {
                ViolationOverviewRules.Clear();
                ViolationOverviewFillOut();
            }
            
            CorrectModeFromData();
        }

        /// <summary>
        /// Only this overload follows later changes to the collection. Because filter is set after
        /// the chained constructor has already filled both lists, both lists are rebuilt once the
        /// filter is set.
        /// </summary>
        public OverviewRuleConnectionViewModel(ObservableCollection<BaseRule> rules, ConstraintsViewType viewType, INavigationService navigationService, IDesignOverviewModeSource source, Predicate<BaseRule>? filter = null) : this((IEnumerable<BaseRule>) rules, viewType, navigationService, source)
        {
            this.filter = filter;
            Refresh();

            // Subscribed only after the filtered rebuild, so later changes are applied on top of
            // already filtered lists.
            rules.CollectionChanged += SourceRuleCollectionChanged;
        }

        /// <summary>
        /// Handles only Add, Remove and Reset; Replace and Move change nothing here. Added rows are
        /// appended to the end of each list rather than placed at the source index.
        /// </summary>
        private void SourceRuleCollectionChanged(object? sender, NotifyCollectionChangedEventArgs arg)
        {

            switch (arg.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (arg.NewItems != null)
                    {
                        foreach (var baseRule in GetFilteredRules(arg.NewItems.OfType<BaseRule>()))
                        {
                            OverviewRules.Add(new OverviewRuleViewModel(baseRule, viewType, navigationService, this));
                        }

                        // A new rule enters the violation list only if HasViolations is true at
                        // the moment it is added.
                        foreach (var baseRule in GetFilteredRules(arg.NewItems.OfType<BaseRule>(), true))
                        {
                            ViolationOverviewRules.Add(new OverviewRuleViewModel(baseRule, viewType, navigationService, this, true));
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (arg.OldItems != null)
                    {
                        // Removed rules pass through the same filter and violation check as on
                        // add, then are matched to rows by IsSameRule.
                        foreach (var baseRule in GetFilteredRules(arg.OldItems.OfType<BaseRule>()))
                        {
                            RemoveRuleFromOverView(baseRule, OverviewRules);
                        }

                        foreach (var baseRule in GetFilteredRules(arg.OldItems.OfType<BaseRule>(), true))
                        {
                            RemoveRuleFromOverView(baseRule, ViolationOverviewRules);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    Refresh();
                    break;
            }
        }

        /// <summary>
        /// Removes only the first row that IsSameRule matches; a rule without a row is ignored.
        /// </summary>
        private void RemoveRuleFromOverView(BaseRule rule, ObservableCollectionEx<OverviewRuleViewModel> rulesOverview)
        {
            var ruleData = rulesOverview.FirstOrDefault(x => x.IsSameRule(rule));
            if (ruleData != null)
            {
                rulesOverview.Remove(ruleData);
            }
        }

        /// <summary>
        /// Applies the filter predicate first, then HasViolations when isViolation is true. The
        /// result is lazy, so it reflects each rule's state at the time it is enumerated.
        /// </summary>
        private IEnumerable<BaseRule> GetFilteredRules(IEnumerable<BaseRule> collectionRules, bool isViolation = false)
        {
            var result = filter != null ? collectionRules.Where(x => filter(x)) : collectionRules;
            if (isViolation)
            {
                result = result.Where(x => x.HasViolations);
            }

            return result;
        }

        public ObservableCollectionEx<OverviewRuleViewModel> OverviewRules { get; }

        private void OverviewFillOut()
        {
            if (rules != null)
            {
                foreach (var baseRule in GetFilteredRules(rules))
                {
                    OverviewRules.Add(new OverviewRuleViewModel(baseRule, viewType, navigationService, this));
                }
            }
        }

        public ObservableCollectionEx<OverviewRuleViewModel> ViolationOverviewRules { get; }

        private void ViolationOverviewFillOut()
        {
            if (rules != null)
            {
                foreach (var baseRule in GetFilteredRules(rules, true))
                {
                    ViolationOverviewRules.Add(new OverviewRuleViewModel(baseRule, viewType, navigationService, this, true));
                }
            }
        }

        /// <summary>
        /// Recomputed from the rules on each read rather than taken from ViolationOverviewRules. It
        /// raises no change notification of its own.
        /// </summary>
        public bool HasViolations => rules != null && GetFilteredRules(rules, true).Any();

        public bool IsOverviewActive
        {
            // With no source, the plain overview counts as active and the other two flags report
            // false.
            get => source is null or {Mode: DesignOverviewMode.Overview};
            set
            {
                // Setting false leaves Mode untouched and only re-raises the three flags. The mode
                // is therefore decided by whichever flag was set to true.
                if (source != null && value)
                {
                    source.Mode = DesignOverviewMode.Overview;
                }

                OnPropertyChanged(nameof(IsOverviewActive));
                OnPropertyChanged(nameof(IsValidationOverviewActive));
                OnPropertyChanged(nameof(IsComparisonOverviewActive));
            }
        }

        public bool IsValidationOverviewActive
        {
            get => source is {Mode: DesignOverviewMode.Validation};
            set
            {
                if (source != null && value)
                {
                    source.Mode = DesignOverviewMode.Validation;
                }

                OnPropertyChanged(nameof(IsOverviewActive));
                OnPropertyChanged(nameof(IsValidationOverviewActive));
                OnPropertyChanged(nameof(IsComparisonOverviewActive));
            }
        }

        public bool IsComparisonOverviewActive
        {
            get => source is {Mode: DesignOverviewMode.Compare};
            set
            {
                if (source != null && value)
                {
                    source.Mode = DesignOverviewMode.Compare;
                }

                OnPropertyChanged(nameof(IsOverviewActive));
                OnPropertyChanged(nameof(IsValidationOverviewActive));
                OnPropertyChanged(nameof(IsComparisonOverviewActive));
            }
        }

        /// <summary>
        /// Stays true once a comparison has started, since nothing here sets compareViewModel back
        /// to null.
        /// </summary>
        public bool IsComparisonModeActive => compareViewModel != null;

        public DesignRulesCompareViewModel? CompareViewModel
        {
            get => compareViewModel;
            private set => Set(ref compareViewModel, value);
        }

        /// <summary>
        /// Switches Mode to Compare before the compare view model exists, so IsComparisonModeActive
        /// is raised again at the end, once it is set. Each call replaces any earlier compare view
        /// model with a new one.
        /// </summary>
        public void CompareRuleData(BaseRule rule)
        {
            this.IsComparisonOverviewActive = true;
            CompareViewModel = new DesignRulesCompareViewModel(navigationService);
            CompareViewModel.Initialize(rule);
            OnPropertyChanged(nameof(IsComparisonModeActive));
        }
    }
}

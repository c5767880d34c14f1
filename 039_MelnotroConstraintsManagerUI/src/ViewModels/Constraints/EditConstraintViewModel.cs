/*
 * Backs a dialog that creates a new constraint set or edits an existing one, and produces a
 * ConstraintSetModel from the user's choices. One constructor starts create mode from a type, kind
 * and author; the other copies an existing set and marks which available rules it already uses.
 * Both constructors wire the rule filter and register validation rules. Scope type, kind, default
 * status and search text decide which rules the collection view shows. Initialize must be called
 * before GetResult so the result gets the editing, validation and violation services, and
 * SubscribeNotifications should be paired with UnSubscribeNotifications.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Melnotro.ConstraintsManager.Infrastructure.Validations;
using Melnotro.ConstraintsManager.Helpers;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using System.ComponentModel;
using System.Windows.Data;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Models.Scope;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using System;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
    public sealed class EditConstraintViewModel : ViewModelBase
    {
        /// <summary>
        /// Sets the name must not collide with; GetResult never changes this sequence.
        /// </summary>
        private readonly IEnumerable<ConstraintSetModel> existingRulesSets;
        /// <summary>
        /// The set being edited, excluded from the name uniqueness check; null in create mode, so
        /// every existing set takes part in that check.
        /// </summary>
        private readonly ConstraintSetModel source;
        /// <summary>
        /// Built on first read of AvailableScopes and cached after that.
        /// </summary>
        private Dictionary<ScopeGroupType, string> availableScopes;
        private const string NewIntroducedByManufacturer = "Manufacturer";

        public const string DefaultConstraintName = "New Constraint";
        /// <summary>
        /// These services stay null until Initialize runs, and GetResult hands them to the new
        /// model as they are.
        /// </summary>
        private IEditingService editingService = null;
        private IValidationService validationService = null;
        private IViolationService violationService = null;

        private string name;
        private ScopeGroupType scopeType;
        private bool isChanged;
        private string introducedBy;
        private string description;
        private bool isEditMode;
        private ICommand showSearchStringCommand;
        private bool isSearchVisible;
        private string searchString;
        private ICollectionView ruleItemsView;
        private ObservableCollectionEx<ConstraintRuleModel> ruleItems;
        private ConstraintRuleModel currentRule;

        #region Constructors

        /// <summary>
        /// Create mode: IsDefault is never set here, so it stays false and the non-empty rule
        /// collection check is registered.
        /// </summary>
        public EditConstraintViewModel(ConstraintSetType type, ConstraintSetKind constraintKind, string introducedBy, List<ConstraintRuleModel> availableRules, IEnumerable<ConstraintSetModel> existingRulesSets, IMessenger messenger, string name = DefaultConstraintName)
            :base(messenger)
        {
            RuleItems = new ObservableCollectionEx<ConstraintRuleModel>(availableRules);
            IsEditMode = false;
            Type = type;
            IntroducedBy = introducedBy;

            // ConstraintKind is get-only and is assigned here, before the ScopeType setter runs
            // OnScopeTypeChanged, so the Hidden flags set there follow the kind passed in.
            ConstraintKind = constraintKind;

            ScopeType = ScopeGroupType.Net;
            // Writes the field directly, so the Name setter and its IsChanged side effect are not
            // run for the initial name.
            this.name = name;
            this.existingRulesSets = existingRulesSets;

            // Manufacturing sets are limited to the Design scope, replacing the Net default chosen
            // above.
            if (constraintKind == ConstraintSetKind.Manufacturing)
            {
                ScopeType = ScopeGroupType.Design;
            }

            // The filter is attached on first access of RuleItemsView, which also creates and
            // caches the view.
            RuleItemsView.Filter += OnRulesFilter;
            RegisterValidationRules();
        }
        public void Initialize(IEditingService editing, IValidationService validation, IViolationService violation)
        {
            editingService = editing;  
            validationService = validation;
            violationService = violation;
        }
        /// <summary>
        /// Hooks only the top-level entries of RuleItems; children of group rules are not
        /// subscribed.
        /// </summary>
        public void SubscribeNotifications()
        {
            foreach (var item in RuleItems)
            {
                item.EnabledChanged += OnEnabledOfRuleChanged;
                item.ExpandedChanged += OnExpandedChanged;
            }
        }

        private void OnExpandedChanged(object sender, bool e)
        {
            RuleItemsView.Refresh();
        }
        /// <summary>
        /// Removes the same handlers SubscribeNotifications added, and should see the same
        /// RuleItems contents to detach all of them.
        /// </summary>
        public void UnSubscribeNotifications()
        {
                        
            foreach (var item in RuleItems)
            {
                item.EnabledChanged -= OnEnabledOfRuleChanged;
                item.ExpandedChanged -= OnExpandedChanged;
            }
        }

        /// <summary>
        /// Enabling or disabling a rule can change whether the 'Rule collection can't be empty'
        /// rule passes, so it is checked again.
        /// </summary>
        private void OnEnabledOfRuleChanged(object sender, bool? e)
        {
            // item was changed - check again
            this.ApplyRules(nameof(RuleItems));

            // CanCommitChanges
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        /// <summary>
        /// Adds the name and rule-collection rules, then evaluates the rule collection once so the
        /// initial error state and CanCommitChanged are correct before any edit.
        /// </summary>
        private void RegisterValidationRules()
        {
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(Name), "Name can not be empty",
                vm => !string.IsNullOrEmpty(this.Name)));

            // Compared case-insensitively: with an existing set named "Clearance", typing
            // "clearance" fails, unless that existing set is the one being edited.
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(Name), "Name must be unique",
            vm => !existingRulesSets.Where(x => x != source).Any(x => string.Equals(x.Name, this.Name, StringComparison.InvariantCultureIgnoreCase ))));

            if (!IsDefault)
            {
                // Passes when at least one non-group rule has IsEnabled equal to true; null counts
                // as not enabled.
                Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(RuleItems), "Rule collection can't be empty",
                vm => this.RuleItems.Where(x => !x.IsGroup).Any(x => x.IsEnabled == true)));
            }
            
            this.ApplyRules(nameof(RuleItems));

            // CanCommitChanges
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        /// <summary>
        /// Edit mode: copies the source values through the property setters, then marks each
        /// non-group available rule enabled if the source holds a rule of the same RuleType.
        /// </summary>
        public EditConstraintViewModel(ConstraintSetModel source, List<ConstraintRuleModel> availableRules, IEnumerable<ConstraintSetModel> existingRulesSets, IMessenger messenger)
            : base(messenger)
        {
            RuleItems = new ObservableCollectionEx<ConstraintRuleModel>(availableRules);
            IsEditMode = true;
            Name = source.Name;
            Description = source.Description;
            IntroducedBy = source.IntroducedBy;
            ScopeType = source.ScopeType;
            ConstraintKind = source.Kind;
            IsDefault = source.IsDefault;
            this.existingRulesSets = existingRulesSets;
            this.source = source;

            RuleItemsView.Filter += OnRulesFilter;

            if (source.IsDefault)
            {
                // For a default set, source rules whose IsEmpty is true are ignored when matching.
                foreach (var availableRule in availableRules.Where(x=>!x.IsGroup))
                {
                    availableRule.IsEnabled = source.Rules.Where(x=>!x.IsEmpty).Any(x => x.RuleData.RuleType == availableRule.RuleType);
                }
            }
            else
            {
                // For other sets, only source rules that carry RuleData are matched.
                foreach (var availableRule in availableRules.Where(x => !x.IsGroup))
                {
                    availableRule.IsEnabled = source.Rules.Where(x => x.RuleData != null).Any(x => x.RuleData.RuleType == availableRule.RuleType);
                }
            }

            

            RegisterValidationRules();
        }

        /// <summary>
        /// Returns whether an item stays visible in RuleItemsView. Items that are not
        /// ConstraintRuleModel are always shown, and hidden rules are never shown.
        /// </summary>
        private bool OnRulesFilter(object sourceModel)
        {
            if(sourceModel is ConstraintRuleModel rule)
            {
                if (rule.Hidden)
                {
                    return false;
                }

                // For manufacturing sets every rule not hidden is listed, narrowed only by the
                // search text.
                if(ConstraintKind == ConstraintSetKind.Manufacturing)
                {
                    if (!string.IsNullOrEmpty(SearchString))
                    {
                        // Case-insensitive substring match: the search "clear" keeps a rule named
                        // "Clearance".
                        return rule.Name.ToLower().Contains(SearchString?.ToLower());
                    }
                    else
                    {
                        return true;
                    }
                }
                
                // DXP load up all manufacturing constraints, it is same as custom rule - no need to filter
                if(IsDefault)
                {
                    if (!string.IsNullOrEmpty(SearchString))
                    {
                        return rule.Name.ToLower().Contains(SearchString?.ToLower());
                    }
                    else
                    {
                        return true;
                    }
                }

                // Construct group rule is part of routing design rule, but does not support new scope type, should ignore it
                if (rule.IsScopeGroupSupported(ScopeType) || (rule.IsGroup && rule.ChildrenRules.Any(x =>x.IsScopeGroupSupported(ScopeType))))
                {
                    if (!string.IsNullOrEmpty(SearchString))
                    {
                        return rule.Name.ToLower().Contains(SearchString?.ToLower());
                    }
                    else
                    {
                        return true;
                    }
                }
                // Rules that fail the scope check are hidden even when they would match the search
                // text.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cached on first access, so it stays bound to whatever collection RuleItems held then.
        /// </summary>
        public ICollectionView RuleItemsView => ruleItemsView ?? (ruleItemsView = GetDefaultView());

        private ICollectionView GetDefaultView()
        {
            return CollectionViewSource.GetDefaultView(RuleItems);
        }

        public ObservableCollectionEx<ConstraintRuleModel> RuleItems
        {
            get => ruleItems;
            set
            {
                ruleItems = value;
                this.RaisePropertyChanged(nameof(RuleItems));
            }
        }
        /// <summary>
        /// Enables every rule of the given type, including matches inside groups, and leaves
        /// CurrentRule on the last match visited.
        /// </summary>
        public void EnableRuleByRuleType(RuleType ruleType)
        {
            EnableRuleByRuleType(RuleItems, ruleType);
        }
        private void EnableRuleByRuleType(IEnumerable<ConstraintRuleModel> items, RuleType ruleType)
        {
            foreach (var item in items)
            {
                // Children are visited before the group itself is compared with ruleType, so a
                // matching group is set as CurrentRule after its children.
                if (item.IsGroup)
                {
                    EnableRuleByRuleType(item.ChildrenRules, ruleType);
                }
                if (item.RuleType == ruleType)
                {
                    item.IsEnabled = true;
                    CurrentRule = item;
                }
            }
        }
        public ConstraintRuleModel CurrentRule
        {
            get => currentRule;
            set => this.Set(ref currentRule, value, nameof(CurrentRule));
        }
        public ConstraintSetType Type { get; }
        public ConstraintSetKind ConstraintKind { get; }
        public bool IsDefault { get; }
        /// <summary>
        /// Scope must be picked only when creating a design set; edit mode and manufacturing sets
        /// do not require it.
        /// </summary>
        public bool IsScopeRequired => ConstraintKind == ConstraintSetKind.Design && !IsEditMode;
        public bool IsEditMode
        {
            get => isEditMode;
            set => this.Set(ref isEditMode, value, nameof(IsEditMode));
        }

        public string Name
        {
            get => name;
            set => SetAndRun(ref name, value, () => { IsChanged = true; });
        }
        public string IntroducedBy
        {
            get => introducedBy;
            set => SetAndRun(ref introducedBy, value, () => { IsChanged = true; });
        }
        public string Description
        {
            get => description;
            set => SetAndRun(ref description, value, () => { IsChanged = true; });
        }

        public ScopeGroupType ScopeType
        {
            get => scopeType;
            set => SetAndRun(ref scopeType, value, () =>{ OnScopeTypeChanged(); }); 
        }

        public ScopeGroupType[] AvailableGroupTypes { get; set; }

        /// <summary>
        /// For non-manufacturing sets, each non-group rule is hidden when it does not support the
        /// new scope, and a hidden rule is also disabled. Rules that become visible again keep
        /// their enabled state, and group rules are not touched.
        /// </summary>
        private void OnScopeTypeChanged()
        {
            IsChanged = true;
            foreach (var item in RuleItems.Where(x => !x.IsGroup))
            {
                if(ConstraintKind != ConstraintSetKind.Manufacturing)
                {
                    item.Hidden = !item.IsScopeGroupSupported(ScopeType);
                    if(item.Hidden)
                    {
                        item.IsEnabled = false;
                    }
                }
                
            }

            // Refreshing reapplies OnRulesFilter so the list reflects the new Hidden flags.
            RuleItemsView.Refresh();
            // CanCommitChanges
            OnPropertyChanged(nameof(CanCommitChanged));
        }

        public bool IsChanged
        {
            get => isChanged;
            set => this.Set(ref isChanged, value, nameof(IsChanged));
        }
        /// <summary>
        /// Commit is allowed only after some change and while no validation rule fails.
        /// </summary>
        public bool CanCommitChanged => IsChanged && !this.HasErrors;

        public bool IsSearchVisible
        {
            get => isSearchVisible;
            set => this.Set(ref isSearchVisible, value, nameof(IsSearchVisible));
        }

        public string SearchString
        {
            get => searchString;
            set => SetAndRun(ref searchString, value, ()=> { RuleItemsView.Refresh(); });
        }
        public ICommand ShowSearchStringCommand => showSearchStringCommand ?? (showSearchStringCommand = new SimpleCommand(OnShowSearchCommand));
       
        /// <summary>
        /// The toggle runs only while the search text is empty, so the search box cannot be hidden
        /// while it still filters the list.
        /// </summary>
        private void OnShowSearchCommand()
        {
            if(string.IsNullOrEmpty(SearchString))
            {
                this.IsSearchVisible = !IsSearchVisible;
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Calls the base method directly so raising CanCommitChanged does not re-enter this
            // override and recurse.
            base.OnPropertyChanged(nameof(CanCommitChanged));
        }

        /// <summary>
        /// Built once and cached, so AvailableGroupTypes has to be assigned before the first read
        /// to have any effect.
        /// </summary>
        public Dictionary<ScopeGroupType, string> AvailableScopes
        {
            get
            {
                if (availableScopes == null)
                {
                    availableScopes = new Dictionary<ScopeGroupType, string>();
                    // Default sets offer only the Design scope.
                    if (IsDefault)
                    {
                        availableScopes.Add(ScopeGroupType.Design, EnumHelper<ScopeGroupType>.GetDisplayValue(ScopeGroupType.Design));
                    }
                    else
                    {
                        foreach (var scope in EnumHelper<ScopeGroupType>.GetValues())
                        {
                            if (ConstraintKind == ConstraintSetKind.Design)
                            {
                                // Design sets exclude NetClass and Design, while manufacturing
                                // sets exclude only NetClass.
                                if (scope == ScopeGroupType.NetClass || scope == ScopeGroupType.Design)
                                {
                                    continue;
                                }
                            }
                            if (ConstraintKind == ConstraintSetKind.Manufacturing)
                            {
                                if (scope == ScopeGroupType.NetClass)
                                {
                                    continue;
                                }
                            }
                            // When AvailableGroupTypes is null no extra filtering is applied.
                            if (AvailableGroupTypes != null && !AvailableGroupTypes.Contains(scope))
                            {
                                continue;
                            }

                            string value = EnumHelper<ScopeGroupType>.GetDisplayValue(scope);
                            availableScopes.Add(scope, value);
                        }
                    }
                }

                return availableScopes;
            }
        }

        #endregion

        #region Api
        /// <summary>
        /// Builds a new model from the current values, stamped with the local time, and adds the
        /// enabled non-group rules that have a Source.
        /// </summary>
        public ConstraintSetModel GetResult()
        {
            var result = new ConstraintSetModel(ConstraintKind, Type, null, editingService, validationService, violationService)
            {
                Name = Name,
                Description = Description,
                Date = DateTime.Now,
                IntroducedBy = IntroducedBy,
                ScopeType = ScopeType
            };
            if (IsDefault)
            {
                // For a default set every enabled rule with a Source is kept, whatever the scope.
                result.AddRangeRule(RuleItems.Where(x => !x.IsGroup && x.IsEnabled == true && x.Source != null).Select(x => x.Source), true);
            }
            else
            {
                // Other sets keep a rule only if it supports the chosen scope, or, for a
                // manufacturing set, if its Source is a manufacturing rule class.
                result.AddRangeRule(RuleItems.Where(x => !x.IsGroup && x.IsEnabled == true && x.Source != null && (x.IsScopeGroupSupported(ScopeType) || (ConstraintKind == ConstraintSetKind.Manufacturing && x.Source.RuleClassType == RuleClassType.Manufacturing)))
                    .Select(x => x.Source), true);
            }

            return result;
        }
        #endregion

    }
}

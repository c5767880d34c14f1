/*
 * Row-level view models for the rule overview. OverviewRuleData groups a rule's name, violation
 * state and a copied list of OverviewRuleDataProperty entries. Both OverviewRuleDataProperty and
 * OverviewRuleProperty carry a title and a value, and expose a lazily created command that asks
 * INavigationService to open the rule at the stored property name. OverviewRuleDataProperty raises
 * NavigateToRule before navigating and passes the IRuleData it was given. OverviewRuleProperty
 * passes the rule's RuleData as it is when the command runs.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using System.Windows.Input;
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class OverviewRuleData : NotifyPropertyChangedBase
    {
        public OverviewRuleData(string name, IEnumerable<OverviewRuleDataProperty> properties, bool isViolation, string violationDescription)
        {
            Name = name;
            // Copies the sequence, enumerating it once, so later changes to the caller's
            // collection are not seen here.
            Properties = new List<OverviewRuleDataProperty>(properties);
            IsViolation = isViolation;
            ViolationDescription = violationDescription;
        }

        public string Name { get; }
        
        public bool IsViolation { get; }

        public string ViolationDescription { get; }

        public ICollection<OverviewRuleDataProperty> Properties { get; }
    }

    public class OverviewRuleDataProperty : NotifyPropertyChangedBase
    {
        private readonly INavigationService navigationService;
        private readonly ConstraintsViewType viewType;
        private readonly BaseRule rule;
        private readonly string propertyName;
        private readonly IRuleData ruleData;
        private ICommand? navigateToRuleCommand;

        public event EventHandler<EventArgs>? NavigateToRule;
        
        public OverviewRuleDataProperty(ConstraintsViewType viewType, BaseRule rule, string propertyName, IRuleData ruleData, string title, string value, INavigationService navigationService)
        {
            this.navigationService = navigationService;
            Title = title;
            Value = value;
            this.viewType = viewType;
            this.rule = rule;
            this.propertyName = propertyName;
            this.ruleData = ruleData;
        }

        /// <summary>
        /// Created on first read and then reused. The string parameter is ignored, and the command
        /// can always execute.
        /// </summary>
        public ICommand NavigateToRuleCommand => navigateToRuleCommand ??= new RelayCommand<string>(OnNavigateToRule, (s) => true);

        private void OnNavigateToRule(string obj)
        {
            // Subscribers are told before navigation starts.
            NavigateToRule?.Invoke(this, new EventArgs());
            navigationService.NavigateToRule(viewType, rule, propertyName, ruleData);
        }

        public string Title { get; }
        public string Value { get; }
    }
    
    

    /// <summary>
    /// Display-only entry with no change notification; its value is a DisplayValue rather than a
    /// string.
    /// </summary>
    public class OverviewRuleProperty : OverviewRuleBase.IOverviewRuleProperty
    {
        private readonly BaseRule rule;
        private readonly string propertyName;
        private readonly ConstraintsViewType viewType;
        private readonly INavigationService navigationService;
        private ICommand? navigateToRuleCommand;

      
        public OverviewRuleProperty(BaseRule rule, string propertyName, string title, DisplayValue displayValue, ConstraintsViewType viewType, INavigationService navigationService)
        {
            Title = title;
            DisplayValue = displayValue;
            this.rule = rule;
            this.propertyName = propertyName;
            this.viewType = viewType;
            this.navigationService = navigationService;
        }

 
        public ICommand NavigateToRuleCommand => navigateToRuleCommand ??= new RelayCommand<string>(OnNavigateToRule, (s) => true);

        private void OnNavigateToRule(string obj)
        {
            // RuleData is read from the rule when the command runs, unlike
            // OverviewRuleDataProperty, which stores its IRuleData at construction.
            navigationService.NavigateToRule(viewType, rule, propertyName,rule.RuleData);
        }

        public string Title { get; }
        public DisplayValue DisplayValue { get; }
    }
}

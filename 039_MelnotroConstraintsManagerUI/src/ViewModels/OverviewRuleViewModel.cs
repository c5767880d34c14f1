/*
 * Builds the summary shown for one rule: a list of rule-level properties, and a list of
 * per-data-entry summaries that each carry their own properties. The constructor counts the data
 * entries, fills both lists and subscribes to the rule's RuleChanged and PropertyChanged events.
 * Either event later rebuilds both lists and recomputes the counts through RefreshProperties.
 * RoutingVias rules take their own path, with a "Type" entry and per-template enabled flags. Other
 * rules draw their entries from OverviewPropertyManager metadata for the rule or data type.
 * Navigating from a data property closes the overview, and CompareCommand passes the rule to the
 * comparator presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels;

public class OverviewRuleViewModel : NotifyPropertyChangedBase
{
    private readonly IRuleComparatorPresenter ruleComparatorPresenter;
    private readonly INavigationService navigationService;
    private readonly BaseRule sourceRule;
    private readonly ConstraintsViewType viewType;
    private ICommand compareCommand;
    private bool isOverviewOpened;
    private bool isCompareOpened;
    private int ruleDataCount;
    private bool isMultipleRules;
    private bool showMore;

    /// <summary>
    /// In violation mode the count, the descriptions and the data entries cover only data models
    /// with HasRuleViolations. For example, a rule with three data models of which one violates
    /// gives RuleDataCount 1 and IsMultipleRules false.
    /// </summary>
    public OverviewRuleViewModel(BaseRule rule, ConstraintsViewType viewType, INavigationService navigationService, IRuleComparatorPresenter comparatorPresenter, bool isViolation = false)
    {
        this.navigationService = navigationService;
        ruleComparatorPresenter = comparatorPresenter;
        sourceRule = rule;
        this.viewType = viewType;
        Title = rule.Title;
        if (isViolation)
        {
            ViolationDescription = rule.ViolationDescriptions;
            RuleDataCount = sourceRule.RuleDataModels?
                .Where(x => x.HasRuleViolations)
                .Count() ?? 0;

            IsMultipleRules = RuleDataCount > 1;
        }
        else
        {
            RuleDataCount = rule.GetRulesData()?.Count ?? 0;
            IsMultipleRules = RuleDataCount > 1;
        }

        // Both collections and IsViolation must be set before the fill methods run, because they
        // add to these lists and RuleDataFillOut filters on IsViolation.
        Properties = [];
        RuleDatas = [];
        IsViolation = isViolation;
        PropertiesFillOut();
        RuleDataFillOut();
        // With one data entry, 5 properties give true and 4 give false; any second data entry
        // gives true on its own.
        ShowMore = RuleDataCount > 1 || Properties.Count > 4;
        // Both handlers lead to the same full rebuild in RefreshProperties.
        rule.RuleChanged += RuleChangedHandler;
        rule.PropertyChanged += RulePropertyChangedHandler;
    }

    private void RulePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
    {
        RefreshProperties();
    }

    public string Title { get; }

    public int RuleDataCount
    {
        get => ruleDataCount;
        private set => Set(ref ruleDataCount, value);
    }

    public bool IsMultipleRules
    {
        get => isMultipleRules;
        private set => Set(ref isMultipleRules, value);
    }

    public bool IsViolation { get; }

    public string ViolationDescription { get; }

    public ObservableCollectionEx<OverviewRuleProperty> Properties { get; }

    public ObservableCollectionEx<OverviewRuleData> RuleDatas { get; }

    /// <summary>
    /// Compares by reference, so a distinct rule instance with equal content does not match.
    /// </summary>
    public bool IsSameRule(BaseRule rule)
    {
        return ReferenceEquals(sourceRule, rule);
    }

    /// <summary>
    /// Adds one OverviewRuleData per data model, keeping only violating models in violation mode.
    /// For RoutingVias, template-type vias list a type entry plus their templates, and other via
    /// types list metadata properties.
    /// </summary>
    private void RuleDataFillOut()
    {
        if (sourceRule.GetRuleType() == RuleType.RoutingVias)
        {
            foreach (var ruleData in (sourceRule as RoutingVias).RuleDataModels.Where(x => !IsViolation || (IsViolation && x.HasRuleViolations)))
            {
                var routingViasRuleData = ruleData.Source as RoutingViasData;
                if (routingViasRuleData.ViaType == RoutingViaType.Template)
                {
                    RuleDatas.Add(new OverviewRuleData(routingViasRuleData.Name, GetOverviewPropertyInfoRoutingViaType(sourceRule, routingViasRuleData), IsViolation, ruleData.ViolationDescriptions));
                }
                else
                {
                    RuleDatas.Add(new OverviewRuleData(routingViasRuleData.Name, GetRuleDataPropertiesForRoutingViaStyle(routingViasRuleData, routingViasRuleData.ViaType), IsViolation, ruleData.ViolationDescriptions));
                }
            }
        }
        else
        {
            foreach (var ruleData in sourceRule.RuleDataModels.Where(x => !IsViolation || (IsViolation && x.HasRuleViolations)))
            {
                var data = ruleData.Source;
                RuleDatas.Add(new OverviewRuleData(data.Name, GetRuleDataProperties(data), IsViolation, ruleData.ViolationDescriptions));
            }
        }
    }
    
    /// <summary>
    /// Returns a "Type" property holding the via type name, then one property per template whose
    /// value is IsEnabled as text ("True" or "False"). The Type entry is built against sourceRule
    /// with null rule data and gets no NavigateToRule handler, unlike the template entries.
    /// </summary>
    private List<OverviewRuleDataProperty> GetOverviewPropertyInfoRoutingViaType(BaseRule rule, RoutingViasData ruleData)
    {
        List<OverviewRuleDataProperty> enabledProperties = new List<OverviewRuleDataProperty>();
        string appendedValue = ruleData.ViaType.ToString();
        var marginProperty = new OverviewRuleDataProperty(viewType, sourceRule, appendedValue, null, "Type", appendedValue, navigationService);

        enabledProperties.Add(marginProperty);
        
        foreach (var template in ruleData.Templates)
        {
            OverviewRuleDataProperty property = new OverviewRuleDataProperty(viewType, rule, template.Name, ruleData, template.Name, template.IsEnabled.ToString(), navigationService);
            property.NavigateToRule += NavigateToRuleHandler;
            enabledProperties.Add(property);
        }
     
        return enabledProperties;
    }

    private IEnumerable<OverviewRuleDataProperty> GetRuleDataPropertiesForRoutingViaStyle(IRuleData ruleData, RoutingViaType type)
    {
        List<OverviewRuleDataProperty> enabledProperties = new List<OverviewRuleDataProperty>();
        enabledProperties.AddRange(GetRuleDataProperties(ruleData));
        return enabledProperties;
    }
    
    /// <summary>
    /// Reads overview metadata for the data's runtime type and gets each listed property's value by
    /// reflection; a null value becomes a null display string. If there is no metadata, an empty
    /// list is returned. Each property's NavigateToRule event closes the overview.
    /// </summary>
    private IEnumerable<OverviewRuleDataProperty> GetRuleDataProperties(IRuleData ruleData)
    {
        List<OverviewRuleDataProperty> enabledProperties = new List<OverviewRuleDataProperty>();
        var overviewData = OverviewPropertyManager.GetPropertiesOverview(ruleData.GetType());
        if (overviewData != null)
        {
            foreach (var data in overviewData)
            {
                var itemProperty = new OverviewRuleDataProperty(viewType, sourceRule, data.Property.Name, ruleData, data.Title, data.Property.GetValue(ruleData)?.ToString(), navigationService);
                itemProperty.NavigateToRule += NavigateToRuleHandler;
                enabledProperties.Add(itemProperty);
            }
        }

        return enabledProperties;
    }

    public ICommand CompareCommand
    {
        get {
          // Created on first access and then reused; it does nothing when no comparator presenter
          // was supplied.
          return compareCommand ??= new SimpleCommand(() =>
            {
                ruleComparatorPresenter?.CompareRuleData(sourceRule);
            });
        }
    }

    public bool ShowMore
    {
        get => showMore;
        private set => Set(ref showMore, value);
    }

    public bool IsOverviewOpened
    {
        get => isOverviewOpened;
        set => Set(ref isOverviewOpened, value);
    }

    public bool IsCompareOpened
    {
        get => isCompareOpened;
        set => Set(ref isCompareOpened, value);
    }

    private void RuleChangedHandler(object sender, RuleChangedEventArgs e)
    {
        RefreshProperties();
    }

    /// <summary>
    /// For RoutingVias, a "Type" entry showing Style always comes first. If any via is
    /// template-type, one entry follows for each template across all template vias, and no metadata
    /// properties are added. Otherwise the metadata properties follow. Other rule types get only
    /// metadata properties.
    /// </summary>
    private void PropertiesFillOut()
    {
        if (sourceRule.GetRuleType() == RuleType.RoutingVias)
        {
            var styleDisplayValue = (sourceRule as RoutingVias).Style.ToString();
            var hasViaStyle = (sourceRule as RoutingVias).RulesData.Any(r => r.ViaType == RoutingViaType.Template);
            if (hasViaStyle)
            {
                var themeProperty = new OverviewRuleProperty(sourceRule, styleDisplayValue, "Type", new DisplayValue(sourceRule, styleDisplayValue, nameof(RoutingVias.Style)), viewType, navigationService);
                Properties.Add(themeProperty);
                foreach (var key in (sourceRule as RoutingVias).RulesData)
                {
                    if (key.ViaType == RoutingViaType.Template)
                    {
                        foreach (var template in key.Templates)
                        {
                            OverviewRuleProperty property = new OverviewRuleProperty(sourceRule, template.Name, template.Name, new DisplayValue(sourceRule, (bool?)template.IsEnabled, "Template"), viewType, navigationService);
                            Properties.Add(property);
                        }
                    }
                }
            }
            else 
            {
                var themeProperty = new OverviewRuleProperty(sourceRule, styleDisplayValue, "Type", new DisplayValue(sourceRule, styleDisplayValue, nameof(RoutingVias.Style)), viewType, navigationService);
                Properties.Add(themeProperty);
                FillOverviewsFromProperties();
                return;
            }
        } 
        else
        {
            FillOverviewsFromProperties();
        }
    }

    /// <summary>
    /// For each metadata entry, this looks on the rule for a companion property named after it plus
    /// "DisplayValue", so Width becomes WidthDisplayValue. Entries whose companion is missing or
    /// does not hold a DisplayValue are skipped.
    /// </summary>
    private void FillOverviewsFromProperties()
    {
        var overviewData = OverviewPropertyManager.GetPropertiesOverview(sourceRule.GetType());
        if (overviewData != null)
        {
            foreach (var data in overviewData)
            {
                var property = sourceRule.GetType().GetProperty(data.Property.Name + "DisplayValue");
                if (property != null)
                {
                    if (property.GetValue(sourceRule) is DisplayValue value)
                    {
                        var routingColorsProperty = new OverviewRuleProperty(sourceRule, data.Property.Name, data.Title, value, viewType, navigationService);
                        Properties.Add(routingColorsProperty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Any data property navigating to a rule closes the overview popup.
    /// </summary>
    private void NavigateToRuleHandler(object sender, EventArgs e)
    {
        IsOverviewOpened = false;
    }

    /// <summary>
    /// Clears and refills both lists inside blocks that hold back change notifications during the
    /// rebuild. It then recomputes RuleDataCount, IsMultipleRules and ShowMore by the same rules as
    /// the constructor, so a rule that gains a second violating data model starts showing
    /// IsMultipleRules and ShowMore.
    /// </summary>
    private void RefreshProperties()
    {
        using (Properties.DeclareSuppressChangeEventsBlock())
        {
            Properties.Clear();
            PropertiesFillOut();
        }

        using (Properties.DeclareSuppressChangeEventsBlock())
        {
            RuleDatas.Clear();
            RuleDataFillOut();
        }

        RuleDataCount = IsViolation
            ? sourceRule.RuleDataModels?.Where(x => x.HasRuleViolations).Count() ?? 0
            : sourceRule.GetRulesData()?.Count ?? 0;
        IsMultipleRules = RuleDataCount > 1;
        ShowMore = RuleDataCount > 1 || Properties.Count > 4;
    }
}

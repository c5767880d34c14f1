/*
 * Compares the data sets held by one rule against each other, using the first data set as the
 * reference and flagging each later value that differs. FillRuleComparison rebuilds both
 * collections: Items gets one header per data model name, and ComparisonResult gets one row per
 * comparable property, built and filtered by RegisterDifference. Changing IsAllData or
 * SearchString reruns it for CurrentRule, and NavigateToBasicRuleCommand opens the data behind a
 * chosen cell.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Design
{
  public class DesignRulesCompareViewModel : NotifyPropertyChangedBase
  {
    private string searchString;
    private BaseRule currentRule;
    private ICommand navigateToRuleCommand;



    #region Properties

    public ObservableCollectionEx<CompareModel> Items { get; } = new ObservableCollectionEx<CompareModel>();
    public ObservableCollectionEx<CompareModel> ComparisonResult { get; } = new ObservableCollectionEx<CompareModel>();
    #endregion

    public DesignRulesCompareViewModel(INavigationService navigationService)
    {
      NavigationService = navigationService;
    }
    /// <summary>
    /// SearchString is reset before CurrentRule is assigned, and the comparison is then built for
    /// the new rule.
    /// </summary>
    public void Initialize(BaseRule rule)
    {
      SearchString = null;
      CurrentRule = rule;
      FillRuleComparison(rule);
    }

    public INavigationService NavigationService { get; }

    public BaseRule CurrentRule
    {
      get => currentRule;
      set => Set(ref currentRule, value);
    }

    private void FillRuleComparison(BaseRule rule)
    {
      Items.Clear();
      ComparisonResult.Clear();

      // With a null rule both collections stay empty.
      if (rule == null)
        return;

      foreach (var rulesData in rule.RuleDataModels)
      {
        Items.Add(new CompareModel(rulesData.Name));
      }


      var comparableNormalProp = rule.GetComparableProperties(false);
      var comparableAdditionalProp = rule.GetComparableProperties(true);

      var rules = rule.GetRulesData();

      // The first data set is the reference every other one is compared against.
      var refRule = rules.FirstOrDefault();

      // Additional properties are registered first with isNormal false, so their rows come before
      // the normal properties' rows in ComparisonResult.
      foreach (var property in comparableAdditionalProp)
      {
        RegisterDifference(rule, property, refRule, rules, false);
      }

      foreach (var property in comparableNormalProp)
      {
        RegisterDifference(rule, property, refRule, rules, true);
      }

    }

    private void RegisterDifference(BaseRule rule, string property, IRuleData referenceData, IReadOnlyList<IRuleData> rules, bool  isNormal)
    {
      var ruleTitle = rule.GetPropertyTitle(property);

      var refCompModel = GetCompareValueModel(rule, referenceData, property);
      // The reference cell is never flagged; each later data set's cell is flagged when
      // CompareRulesProperty reports a difference from the reference.
      refCompModel.IsDifferent = false;

      var values = new List<CompareValueModel> { refCompModel };

      foreach (var ruleData in rules.Skip(1))
      {
        DesignCompareValueModel compareModel = GetCompareValueModel(rule, ruleData, property);
        compareModel.IsDifferent = !RulesPropertyEquals(rule, referenceData, ruleData, property);
        values.Add(compareModel);
      }


      var compare = new CompareModel(ruleTitle, values, isNormal);
      // With IsAllData false, a row whose values all match the reference is dropped. The search
      // then keeps only rows whose title contains SearchString, ignoring case.
      if (IsAllData)
      {
        //no filtering
      }
      else
      {

        //filtering
        if (!values.Any(x => x.IsDifferent))
          return;

      }

      if (string.IsNullOrEmpty(SearchString) || ruleTitle.ToLower().Contains(SearchString.ToLower()))
      {
        ComparisonResult.Add(compare);
      }
    }

    private bool RulesPropertyEquals(BaseRule rule, IRuleData origRuleData, IRuleData diffRuleData, string propertyName)
    {
      if (rule == null)
        return false;

      return rule.CompareRulesProperty(origRuleData, diffRuleData, propertyName);
    }

    private DesignCompareValueModel GetCompareValueModel(BaseRule rule, IRuleData ruleData, string property)
    {
      if (rule != null)
        return new DesignCompareValueModel(rule.GetPropertyValue(ruleData, property), false, ruleData); ;

      // Even the "N/A" cell carries its rule data, so navigation can still reach that data set.
      return new DesignCompareValueModel("N/A", false,  ruleData); ;
    }

    /// <summary>
    /// Created on first read and reused afterwards. It can run only for a cell whose Data is not
    /// null.
    /// </summary>
    public ICommand NavigateToBasicRuleCommand =>
      navigateToRuleCommand ?? (navigateToRuleCommand = new RelayCommand<DesignCompareValueModel>(NavigateToRule, CanNavigateToRule));

    private void NavigateToRule(DesignCompareValueModel model)
    {
       // The target is passed as a string of the form "Identity=" followed by the cell data's
       // Identity.
       string identityString = model.Data?.Identity.ToString();
        NavigationService.NavigateToRule($"Identity={identityString}");
    }


    private bool CanNavigateToRule(DesignCompareValueModel model) => model?.Data != null;
     
    private bool isAllData = true;
    
    public bool IsAllData
    {
      get => isAllData;
      // Each change rebuilds the comparison for CurrentRule.
      set => SetAndRun(ref isAllData, value, () => FillRuleComparison(CurrentRule));
    }
   
    public string SearchString
    {
      get => searchString;
      set => SetAndRun(ref searchString, value, () => FillRuleComparison(CurrentRule));
    }
  }
}

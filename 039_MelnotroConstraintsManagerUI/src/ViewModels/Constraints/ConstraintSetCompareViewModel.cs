/*
 * Builds a three-level comparison tree (rule class group, rule, property) across several
 * constraint sets: the first set is the baseline, and a later set's value is flagged when it
 * differs from it. Initialize loads the sets and builds the tree, and changing IsAllRules or
 * SearchString rebuilds it from Items. GetRuleTypeMap picks one representative rule per rule type,
 * and RulesPropertyEquals sets each flag. GetCompareValueModel fills each cell, showing "N/A"
 * where a set lacks the rule.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Infrastructure.ViewModels;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using global::Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
  public class ConstraintSetCompareViewModel : BaseItemsViewModel<ConstraintSetModel>
  {
    private string searchString;
    private bool isAllRules = true;

    #region Properties

    public ObservableCollectionEx<CompareGroupModel> CompareHierarchy { get; } = new ObservableCollectionEx<CompareGroupModel>();

    #endregion

    public ConstraintSetCompareViewModel(IMessenger messenger) : base(messenger)
    {
    }

    /// <summary>
    /// CurrentItem becomes the first set, and FillRuleHierarchy compares it with the Items after
    /// the first. With an empty array the type map is empty, so CurrentItem is never read.
    /// </summary>
    public void Initialize(ConstraintSetModel[] models)
    {
      base.Initialize(models);
      SearchString = null;
      CurrentItem = models.FirstOrDefault();
      Items.Clear();
      Items.AddRange(models);
      FillRuleHierarchy(Items);
    }

    private void FillRuleHierarchy(IList<ConstraintSetModel> models)
   {
      var ruleTypeMap = GetRuleTypeMap(models);

      using (CompareHierarchy.DeclareSuppressChangeEventsBlock())
      {
        CompareHierarchy.Clear();

        foreach (var item in ruleTypeMap)
        {
          var group = new CompareGroupModel(EnumHelper.GetDisplayValue(item.Key));

          foreach (var rule in item.Value)
          {
            var groupChild = new CompareGroupModel(rule.Title);

            // The baseline set may lack this rule type. The result is then null and its cell shows
            // "N/A", while each other set that has the rule is flagged as different.
            var currentBaseRule = CurrentItem.Rules.FirstOrDefault(x => x?.RuleData?.RuleType == rule.RuleData.RuleType);

            var comparableProperties = rule.GetComparableProperties(false);

            foreach (var property in comparableProperties)
            {
              var prpopetyTitle = rule.GetPropertyTitle(property);

              var currentCompareValueModel = GetCompareValueModel(currentBaseRule, property);
              // The baseline cell is never flagged; only the cells after it can be.
              currentCompareValueModel.IsDifferent = false;

              var values = new List<CompareValueModel> { currentCompareValueModel };

              foreach (var cm in Items.Skip(1))
              {

                var cmRule = cm.Rules.FirstOrDefault(x => x?.RuleData?.RuleType == rule.RuleData.RuleType);
                var dbCompareValueModel = GetCompareValueModel(cmRule, property);
                dbCompareValueModel.IsDifferent = !RulesPropertyEquals(currentBaseRule, cmRule, property);
                values.Add(dbCompareValueModel);
              }


              var compare = new CompareModel(prpopetyTitle, values, true);

              // When IsAllRules is false, a property whose values all match the baseline is
              // dropped, and the checks below then drop rules and groups left empty.
              if (IsAllRules)
              {
              }
              else
              {
                if (!values.Any(x => x.IsDifferent)) 
                  continue;
              }

              if (string.IsNullOrEmpty(SearchString) || prpopetyTitle.ToLower().Contains(SearchString.ToLower()))
              { 
                groupChild.Children.Add(compare);
              }
            }

            if (IsAllRules)
            {

            }
            else
            {
              if (groupChild.Children.Count <= 0)
                continue;
            }

            // A rule node is kept if there is no search, if its own title matches, or if a
            // property under it matched. So with IsAllRules true, a title match alone adds the
            // node with no children. Example: searching "max" keeps a property titled "Max Count",
            // so its rule and its group stay too.
            if (string.IsNullOrEmpty(SearchString) || groupChild.Name.ToLower().Contains(SearchString.ToLower()) || groupChild.Children.Count >0)
            {
              group.Children.Add(groupChild);
            }
          }
          if (IsAllRules)
          {
          }
          else
          {
            if (group.Children.Count <= 0)
              continue;
          }
          if (string.IsNullOrEmpty(SearchString) || group.Name.ToLower().Contains(SearchString.ToLower()) || group.Children.Count > 0)
          {
            CompareHierarchy.Add(group);
          }
        }
      }
    }

    /// <summary>
    /// Two missing rules count as equal and one missing rule as different. Only when both exist
    /// does the baseline rule's CompareRulesProperty compare their data.
    /// </summary>
    private bool RulesPropertyEquals(BaseRule baseRule, BaseRule difRule, string propertyName)
    {
      if (baseRule == null && difRule == null)
        return true;

      if (baseRule == null)
        return false;

      if (difRule == null)
        return false;

      return baseRule.CompareRulesProperty(baseRule.RuleData, difRule.RuleData, propertyName);
    }

    private CompareValueModel GetCompareValueModel(BaseRule rule, string property)
    {
      if (rule != null)
        return new CompareValueModel(rule.GetPropertyValue(rule.RuleData, property), false); ;

      return new CompareValueModel("N/A", false); ;
    }

   

    /// <summary>
    /// Flattens every set's rules, drops those with null RuleData and keeps the first rule seen per
    /// RuleType, so each type appears once however many sets hold it. The survivors are then
    /// bucketed by RuleClassType, filled in ascending RuleClassType order.
    /// </summary>
    private Dictionary<RuleClassType, List<BaseRule>> GetRuleTypeMap(IList<ConstraintSetModel> models)
    {
      var rules = models.SelectMany(x => x.Rules).Where(x => x.RuleData != null).GroupBy(x => x.RuleData.RuleType).Select(g => g.First()).ToList();

      var retMap = new Dictionary<RuleClassType, List<BaseRule>>();

      foreach (var rule in rules.OrderBy(x=>x.RuleClassType))
      {
        if (!retMap.ContainsKey(rule.RuleClassType))
        {
          retMap.Add(rule.RuleClassType, new List<BaseRule>());
        }
        retMap[rule.RuleClassType].Add(rule);
      }
      return retMap;
    }
    public bool IsAllRules
    {
      get => isAllRules;
      // Each change rebuilds the tree from Items through SetAndRun.
      set => SetAndRun(ref isAllRules, value, () => FillRuleHierarchy(Items));
    }

    public string SearchString
    {
      get => searchString;
      set => SetAndRun(ref searchString, value, () => FillRuleHierarchy(Items));
    }
  }
}

/*
 * Builds the overview of one design rule by comparing it with the constraint rule it came from.
 * The constructor records the rule-data count, then fills Properties with one entry per overview
 * property that has a matching display value, and flags entries that differ from the constraint
 * rule. RuleDatas builds a breakdown per rule data the first time it is read. The reset command is
 * enabled while IsDifferent is true. It replaces all of the design rule's rule data with the
 * constraint rule's template in one editing transaction, then raises RuleReseted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.UI.Mappers;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class OverviewRuleConstraintViewModel : NotifyPropertyChangedBase
    {
        private readonly BaseRule designRule;
        private readonly IEditingService editingService;
        private readonly IComparisonService comparisonService;
        private readonly INavigationService navigationService;
        private readonly ConstraintsViewType viewType;
        private readonly IRuleData constraintRule;
        private readonly IConstraintData constraintSet;
        private readonly IRuleModelService ruleModelService;

        /// <summary>
        /// Built by GetRuleData on the first read of RuleDatas and kept afterwards; nothing here
        /// clears it, even after a reset.
        /// </summary>
        private ICollection<OverviewRuleDataConstraint> ruleDatas;
        private ICommand resetToOriginalRuleCommand;
        private bool isDifferent;
        private bool isOverviewOpened;
        /// <summary>
        /// Obtained once from the comparison service for the constraintRule field by
        /// RuleDataComparator, then reused for every comparison.
        /// </summary>
        private IComparator ruleDataComparator;

        public OverviewRuleConstraintViewModel(BaseRule designRule, ConstraintsViewType viewType, IRuleData constraintRule, IConstraintData constraintSet, IRuleModelService ruleModelService, IEditingService editingService, IComparisonService comparisonService, INavigationService navigationService)
        {
            this.editingService = editingService;
            this.comparisonService = comparisonService;
            this.navigationService = navigationService;
            this.designRule = designRule;
            this.viewType = viewType;
            this.constraintRule = constraintRule;
            this.constraintSet = constraintSet;
            this.ruleModelService = ruleModelService;

            Title = designRule.Title;

            // Runs before Properties is filled; ShowMore reads both RuleDataCount and
            // Properties.Count.
            this.SetMultipleRules();
            
            Properties = new ObservableCollectionEx<OverviewRuleConstraintProperty>();
            this.PropertiesFillOut();
        }

        public event Action RuleReseted;

        public string Title { get; }

        public int RuleDataCount { get; private set; }

        public bool IsMultipleRules { get; private set; }

        public virtual ObservableCollectionEx<OverviewRuleConstraintProperty> Properties { get; }

        /// <summary>
        /// Reading this the first time can also set IsDifferent to true, when any rule data turns
        /// out to be a constraint profile.
        /// </summary>
        public ICollection<OverviewRuleDataConstraint> RuleDatas => ruleDatas ?? (ruleDatas = GetRuleData());

        /// <summary>
        /// The command can run only while IsDifferent is true; running it resets the rule and then
        /// raises RuleReseted.
        /// </summary>
        public ICommand ResetToOriginalRuleCommand => resetToOriginalRuleCommand ?? (resetToOriginalRuleCommand = new SimpleCommand(OnResetToOriginalRuleCommand, () => IsDifferent));

        public bool IsDifferent
        {
            get => isDifferent;
            set => Set(ref isDifferent, value);
        }

        public bool IsOverviewOpened
        {
            get => isOverviewOpened;
            set => Set(ref isOverviewOpened, value);
        }

        /// <summary>
        /// For example, one rule data with five properties gives true, and two rule datas with two
        /// properties also give true.
        /// </summary>
        public bool ShowMore => RuleDataCount > 1 || Properties.Count > 4;

        public void ResetToOriginalRule()
        {
            // The removal and the re-application are handed to the editing service together as a
            // single transaction.
            editingService.DoInTransaction(() =>
            {
                // ToArray takes a snapshot, so removing each rule data does not change the
                // sequence being enumerated.
                foreach (var designRuleRuleDataGroupping in designRule.GetRulesData().ToArray())
                {
                    designRule.RemoveRuleDataFromConstraint(designRuleRuleDataGroupping, false);
                }
                // Once every rule data is removed, the constraint rule's template is applied again
                // under the constraint rule's own name.
                designRule.ApplyRuleTemplate(constraintRule, constraintSet, constraintRule.Name);
            });
        }
        
        private void ResetRule()
        {
            ResetToOriginalRule();
            // Raised only after the reset has run, so handlers see the restored rule.
            this.OnRuleReseted();
        }

        private ICollection<OverviewRuleDataConstraint> GetRuleData()
        {
            var rulesData = new List<OverviewRuleDataConstraint>();
            foreach (var ruleData in this.designRule.GetRulesData())
            {
                // Each rule data gets its own rule model, set to per-instance grouping, the design
                // view and non-advanced mode before its data is attached.
                var rule = ruleModelService.CreateRuleByType(ruleData.RuleType, true);
                rule.GroupType = ScopeGroupType.PerRuleInstance; 
                rule.ViewType = ConstraintsViewType.Design;
                rule.IsAdvancedRule = false;
                rule.SetRuleData(ruleData);
                // For example, with two rule datas whose models are template-linked, both count as
                // constraint profiles; a single linked rule data does not.
                var isConstraintProfile = rule.IsTemplateLinked && designRule.NumberRuleDatas > 1;
                var ruleProperties =  GetRuleDataProperties(ruleData, rule, isConstraintProfile);
                rulesData.Add(new OverviewRuleDataConstraint(ruleData.Name, isConstraintProfile, ruleProperties));
            }
            return rulesData;
        }

        private IEnumerable<OverviewRuleDataConstraintProperty> GetRuleDataProperties(IRuleData ruleData, BaseRule rule, bool isConstraintProfile)
        {
            var result = new List<OverviewRuleDataConstraintProperty>();
            // The lookup uses the rule data's runtime type; when it finds no overview list, the
            // result is empty.
            var overviewProperties = OverviewPropertyManager.GetPropertiesOverview(ruleData.GetType());
            if (overviewProperties != null)
            {
                // One constraint profile is enough to mark the whole overview as different, even
                // when PropertiesFillOut found no differences.
                if (isConstraintProfile)
                {
                    this.IsDifferent = true;
                }

                foreach (var overviewPropertyInfo in overviewProperties)
                {
                    // The shown value is read by reflection and turned into a string; a null
                    // property value stays null.
                    var overviewPropertyConstraint = new OverviewRuleDataConstraintProperty(viewType, rule,
                        overviewPropertyInfo.Property.Name, ruleData, overviewPropertyInfo.Title,
                        overviewPropertyInfo.Property.GetValue(ruleData)?.ToString(), navigationService);
                    // Navigating to a rule from any property closes the overview through
                    // NavigateToRuleHandler.
                    overviewPropertyConstraint.NavigateToRule += NavigateToRuleHandler;
                    overviewPropertyConstraint.IsConstraintProfile = isConstraintProfile;
                    result.Add(overviewPropertyConstraint);
                }
            }
            return result;
        }

        private IComparator RuleDataComparator
        {
            get
            {
                if (ruleDataComparator == null)
                {
                    ruleDataComparator = comparisonService.GetComparator(constraintRule);
                }

                return ruleDataComparator;
            }
        }

        private Dictionary<string,List<IPropertiesDifference>> GetDifferences(IRuleData constraintRule, IEnumerable<IRuleData> designRulesData)
        {
            var result = new Dictionary<string,List<IPropertiesDifference>>();
            foreach (var designRuleData in designRulesData)
            {
                // Rule data whose TemplateRule is this exact constraint rule instance is skipped;
                // only the others are compared.
                if (!ReferenceEquals(designRuleData.TemplateRule, constraintRule))
                {
                    // Differences are grouped by property name; for example, two rule datas that
                    // both differ in one property give one key holding a list of two differences.
                    foreach (var difference in RuleDataComparator.Compare(constraintRule, designRuleData, ComparisonPattern.FullDifference).Cast<IPropertiesDifference>())
                    {
                        if (!result.TryGetValue(difference.PropertyName, out var propertyDifferences))
                        {
                            propertyDifferences = new List<IPropertiesDifference>();
                            result.Add(difference.PropertyName,propertyDifferences);
                        }
                        propertyDifferences.Add(difference);
                    }
                }
            }
            return result;
        }
            
        private void PropertiesFillOut()
        {
            // With no overview list for the design rule's runtime type, Properties stays empty and
            // IsDifferent is left unchanged.
            var overviewProperties = OverviewPropertyManager.GetPropertiesOverview(designRule.GetType());
            if (overviewProperties == null)
            {
                return;
            }

            // A separate rule model for the constraint rule supplies the original value shown
            // beside each current value.
            var rule = ruleModelService.CreateRuleByType(constraintRule.RuleType, true);
            rule.GroupType = ScopeGroupType.PerRuleInstance;
            rule.ViewType = ConstraintsViewType.Design;
            rule.IsAdvancedRule = false;
            rule.SetRuleData(constraintRule);

            var differences = GetDifferences(constraintRule, designRule.GetRulesData().ToArray());
            foreach (var overviewPropertyInfo in overviewProperties)
            {
                // A property is shown only when the design rule has a public instance property
                // with the DisplayValue suffix that returns a DisplayValue; otherwise it is
                // skipped.
                var propertyInfo = designRule.GetType().GetProperty(overviewPropertyInfo.Property.Name + "DisplayValue", BindingFlags.Public | BindingFlags.Instance);
                if (propertyInfo == null )
                {
                    continue;
                }
                
                if (!(propertyInfo.GetValue(designRule) is DisplayValue cleanDisplayValue))
                {
                    continue;
                }

                var overviewProperty = new OverviewRuleConstraintProperty(designRule, overviewPropertyInfo.Property.Name, overviewPropertyInfo.Title, cleanDisplayValue, viewType, navigationService);
                // The original value is looked up by title, while the difference check below uses
                // the property name.
                var originalValue = rule.GetPropertyValue(constraintRule, overviewPropertyInfo.Title);

                overviewProperty.IsDifferent = differences.ContainsKey(overviewPropertyInfo.Property.Name);
                overviewProperty.OriginalValue = originalValue;
                
                this.Properties.Add(overviewProperty);
            }

            // Any rule-data count other than one, including zero, marks the rule as different;
            // with exactly one rule data, the result depends on whether any difference was found.
            this.IsDifferent = designRule.NumberRuleDatas != 1 || differences.Any();
        }

        private void NavigateToRuleHandler(object sender, EventArgs e)
        {
            this.IsOverviewOpened = false;
        }

        private void OnResetToOriginalRuleCommand()
        {
            this.ResetRule();
        }

        private void SetMultipleRules()
        {
            // A null rule-data collection counts as zero, so IsMultipleRules is false.
            RuleDataCount = designRule.GetRulesData()?.Count ?? 0;
            IsMultipleRules = RuleDataCount > 1;
        }

        private void OnRuleReseted()
        {
            RuleReseted?.Invoke();
        }
    }
}

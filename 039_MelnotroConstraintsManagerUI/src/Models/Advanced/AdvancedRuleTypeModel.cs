/*
 * Describes one rule type as a list entry with a key, display name, group and class type, and
 * reads that type's rule counts live from the constraint document. RulesCount and IsRulesExists
 * look at document.CustomRules, while AllRulesCount looks at document.AllRules without mirror
 * copies. These values are computed on each read, so ReCalculateRulesCount must be called for
 * bindings to pick up new counts.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using System.Linq;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public sealed class AdvancedRuleTypeModel : EntityModel
    {
        private readonly IConstraintDocument document;
        
        public AdvancedRuleTypeModel(string key, string name, string group, RuleType ruleType, RuleClassType classType, IConstraintDocument document)
        {
            RuleType = ruleType;
            Name = name;
            Group = group;
            Key = key;
            RuleClassType = classType;
            this.document = document;
        }

        public string Key { get; }

        public RuleType RuleType { get; }

        public RuleClassType RuleClassType { get; }

        /// <summary>
        /// Sum of both order values; for example, GroupOrder 100 with OrderInGroup 3 gives 103.
        /// </summary>
        public int Position => OrderInGroup + GroupOrder;
        
        public int OrderInGroup { get; set; }
        
        public int GroupOrder { get; set; }

        public string Name { get; }

        public string Group { get; }

        public bool IsBinaryRule { get; set; }
        
        /// <summary>
        /// Guarded by IsRulesExists, so a rule type missing from CustomRules yields 0 instead of a
        /// failed lookup.
        /// </summary>
        public int RulesCount => !IsRulesExists ? 0 : document.CustomRules[RuleType].Count;

        public int AllRulesCount => !document.AllRules.ContainsKey(RuleType) ? 0 : document.AllRules[RuleType].Count(x => !x.IsMirrorCopy);

        public bool IsRulesExists => document.CustomRules.ContainsKey(RuleType) && document.CustomRules[RuleType].Count > 0;

        public void ReCalculateRulesCount()
        {
            OnPropertyChanged(nameof(RulesCount));
            OnPropertyChanged(nameof(AllRulesCount));
            OnPropertyChanged(nameof(IsRulesExists));
        }

        public override string ToString() => Name;
    }
}

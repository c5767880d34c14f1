/*
 * Keeps an in-memory map from rules to their schematic additional info, with add-or-replace,
 * lookup and clear operations. Refresh empties the map, so every entry must be added again
 * afterwards.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories.Parts;

namespace ConstraintsManager.Module.Repositories.Parts
{
  internal class SchematicDirectiveRules : ISchematicDirectiveRulesRepository
  {
    public void AddOrUpdateRuleAdditionalInfo(IRuleData ruleData, ISchematicRuleAdditionalInfo ruleAdditionalInfo)
    {
      // The indexer replaces an existing entry for the same rule, where Add would throw.
      directiveRuleAdditionalInfo[ruleData] = ruleAdditionalInfo;
    }

    public bool GetRuleAdditionalInfo(IRuleData ruleData, out ISchematicRuleAdditionalInfo ruleAdditionalInfo)
    {
      return directiveRuleAdditionalInfo.TryGetValue(ruleData, out ruleAdditionalInfo);
    }

    public void Refresh()
    {
      directiveRuleAdditionalInfo.Clear();
    }
    private readonly Dictionary<IRuleData, ISchematicRuleAdditionalInfo> directiveRuleAdditionalInfo =
      new Dictionary<IRuleData, ISchematicRuleAdditionalInfo>();
  }
}

/*
 * Contract for attaching schematic additional info to a rule, reading it back as a bool result
 * with the info in an out parameter, and refreshing. Every member carries IgnoreTrackModification.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts
{
    public interface ISchematicDirectiveRulesRepository
    {
        [IgnoreTrackModification]
        void AddOrUpdateRuleAdditionalInfo(IRuleData ruleData, ISchematicRuleAdditionalInfo ruleAdditionalInfo);

        [IgnoreTrackModification]
        bool GetRuleAdditionalInfo(IRuleData ruleData, out ISchematicRuleAdditionalInfo ruleAdditionalInfo);

        [IgnoreTrackModification]
        void Refresh();
    }
}

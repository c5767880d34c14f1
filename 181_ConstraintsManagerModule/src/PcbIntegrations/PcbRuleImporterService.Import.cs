using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.Parsers;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// The import of a board into the document: its scopes (nets, classes, pairs, x-nets, pin
    /// pairs, rooms), the constraint sets, custom scopes and filters the board keeps from the last
    /// save, then each board rule: one stored as advanced, or whose scope is not a plain scope of
    /// its domain, stays advanced; the others become the default or a scope's rule of their domain
    /// (clearance, creepage and z-axis rules through the clearance matrix). Net groups, x-net pairs
    /// and the required default rules follow.
    /// </summary>
    internal partial class PcbRuleImporterService
    {
        public void ImportFrom(IConstraintDocument document, object sourceData)
        {
            if (sourceData is not IPCB_Board4 board)
            {
                return;
            }

            var storedDocument = LoadStoredConstraintDocument(board);

            var importedScopes = new List<(IScopeData scope, object source)>();
            var hierarchyInfo = ImportScopesHierarchy(board, (scope, source) => importedScopes.Add((scope, source)));
            Repository.Scopes.InitializeScopes(document, hierarchyInfo);
            foreach (var (scope, source) in importedScopes)
            {
                OnScopeImported(document, scope, source);
            }
            ProcessRoomRules(document, hierarchyInfo);

            ImportStoredDocumentData(document, storedDocument);

            var advancedRulesIds = GetAdvancedRulesIdsSet(storedDocument);
            var scopesMap = GetScopesMap(document);
            var creepageRules = new List<((ScopeParsingResult[], ScopeParsingResult[]), IRuleData)>();
            var zAxisClearanceRules = new List<((ScopeParsingResult[], ScopeParsingResult[]), IRuleData)>();

            foreach (var rule in board.GetPrimitives(new TObjectSet(TObjectId.eRuleObject)).OfType<IPCB_Rule>().ToList())
            {
                var ruleData = CreateRuleData(rule, Repository, document, rule.GetState_UniqueId());
                if (ruleData == null || IsStoredAsAdvancedRule(document, advancedRulesIds, rule.GetState_UniqueId(), ruleData))
                {
                    continue;
                }

                var parsingResults = BaseRuleImportExportService.ParseScopeExpressions(ruleData);
                switch (ruleData.RuleType)
                {
                    case RuleType.Creepage:
                        creepageRules.Add((parsingResults, ruleData));
                        continue;
                    case RuleType.ZAxisClearance:
                        zAxisClearanceRules.Add((parsingResults, ruleData));
                        continue;
                    case RuleType.Clearance when rule is IPCB_ClearanceMatrixConstraint:
                        TryUseAsClearanceConstraintSource(document, !IsSimpleScope(parsingResults, ruleData, Repository), ruleData, rule);
                        continue;
                }

                if (!IsSimpleScope(parsingResults, ruleData, Repository) || !TryAddDomainRule(document, parsingResults, rule, ruleData, scopesMap))
                {
                    AddAdvancedRule(document, ruleData);
                }
            }

            ProcessCreepageRules(document, creepageRules, scopesMap);
            ProcessZAxisClearanceRules(document, zAxisClearanceRules, scopesMap);

            ImportNetGroups(document, storedDocument, board);
            ImportXNetDiffPairs(document, board);
            AddMissingDefaultRules(document);
            UpdateTopologyBasedOnFromTo(document);

            ClearanceDataHelper.ProjectClearanceObjectToAllRulesToPhysicalDomain(Repository, document);
        }

        /// <summary>
        /// The rule as its domain's rule of the scope (or the default): physical clearances, then
        /// physical, differential pair, net and pin pair rules. False where the domain already
        /// holds such a rule for the scope or the rule belongs to none.
        /// </summary>
        private bool TryAddDomainRule(IConstraintDocument document, (ScopeParsingResult[], ScopeParsingResult[]) parsingResults,
            IPCB_Rule rule, IRuleData ruleData, Dictionary<(ScopeType, bool, string), IScopeData> scopesMap)
        {
            var type = ruleData.RuleType;
            if (type == RuleType.PcbClearance || type == RuleType.PcbClearanceObject || type == RuleType.PcbCleareanceByObjectType)
            {
                return TryAddPhysicalClearanceRules(document, parsingResults, rule, scopesMap);
            }
            if (Repository.PhysicalDomain.IsPhysicalRule(type))
            {
                return TryAddPhysicalRule(document, parsingResults, ruleData, scopesMap);
            }
            if (Repository.ElectricalDomain.IsElectricalDiffPairsRules(type) && TryAddElectricalDiffPairRule(document, parsingResults, ruleData, scopesMap))
            {
                return true;
            }
            if (Repository.ElectricalDomain.IsElectricalNetsRules(type))
            {
                return TryAddElectricalNetRule(document, parsingResults, ruleData, scopesMap);
            }
            return Repository.ElectricalDomain.IsElectricalPinPairsRules(type)
                && TryAddElectricalPinPairRule(document, parsingResults, ruleData, scopesMap);
        }
    }
}

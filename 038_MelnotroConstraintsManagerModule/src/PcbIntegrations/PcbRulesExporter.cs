/*
 * Writes a constraint document back onto a PCB board as native rules and stores the serialized
 * document on the board. ExportFrom does everything between the PCB server's clustered pre- and
 * post-process calls. It exports the default set with priority UInt16.MaxValue, assigns temporary
 * priorities, exports the other constraints, unregisters board rules that no rule data claimed,
 * applies the final names, sorts by priority, stores the document and refreshes the views. Both
 * export passes share two collections: the board's existing rules keyed by unique id, which
 * shrinks as rules are matched, and a map from rule data to native rule that stops the same rule
 * data being exported twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.DataModel;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.ConstraintsManager.Serialization.DTO;
using Microsoft.Win32;
using static Basic.DotNetHelpers;

using RuleData = Melnotro.ConstraintsManager.Abstractions.IRuleData;
using ConstraintData = Melnotro.ConstraintsManager.Abstractions.IConstraintData;
using PCBInterfaces;
using RT_PCB;
using RT_InterfaceListAdapter;
using RT_ClientServerInterface;
using System.Runtime.InteropServices;
using System.Text;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbRulesExporter
    {
        /// <summary>
        /// PCB server interface shared by all instances. It is looked up by the module name PCB on
        /// the first ExportFrom and reused afterwards.
        /// </summary>
        static IPCB_ServerInterface pcbIntf;

        private readonly IPCB_Board4 board;
        private readonly IRuleModelBridge modelBridge;

        public PcbRulesExporter(IPCB_Board4 pcbBoard, IRuleModelBridge modelBridge)
        {
            this.board = pcbBoard;
            this.modelBridge = modelBridge;
        }

        /// <summary>
        /// Leaves modelBridge null, so ExportFrom on an instance built this way throws.
        /// </summary>
        public PcbRulesExporter(IPCB_Board4 pcbBoard)
        {
            board = pcbBoard;
        }

        protected static IPCB_ServerInterface PcbIntf
        {
            get =>  pcbIntf;
            private set
            {
                pcbIntf = value;
            }
        }

        /// <summary>
        /// Unregisters each rule still in existingRules. After both export passes these are only
        /// the board rules that no rule data matched by id.
        /// </summary>
        private void DeleteAllUnusedRulesFromBoard(Dictionary<uint, IPCB_Rule> existingRules)
        {
            foreach (var existingRule in existingRules.Values)
            {
                board.CancelPrimaryWarehouseRegistration(existingRule);
            }
        }

        /// <summary>
        /// For each rule of the given constraints, either updates the board rule whose unique id
        /// the rule data carries or creates a new native rule through the model bridge. It then
        /// sets a placeholder name, the scope expressions and the priority, and writes the computed
        /// scope expressions back into the rule data.
        /// </summary>
        private void ExportConstrains(IEnumerable<ConstraintData> constraints, Dictionary<uint, IPCB_Rule> existingRules, bool defaultRules,  Dictionary<RuleData, IPCB_Rule> ruleDataToRuleMap)
        {
            if (constraints == null)
            {
                return;
            }

            var scopeParser = new ScopeGroupExpressionParser();

            foreach (var constraintData in constraints)
            {
                IReadOnlyList<RuleData> rules;

                if (constraintData.ScopeGroup.IsCustom)
                {
                    rules = constraintData.Rules;
                }
                else   // Type class
                {
                    // Mirror rules are not saved in PCB
                    rules = constraintData.Rules.Where(x => !x.IsMirrorCopy).ToList();
                }

                foreach (var ruleData in rules)
                {
                    // Rule data already exported, in this pass or in the default pass, is skipped,
                    // so its first export sets its scopes and priority.
                    if (ruleDataToRuleMap.ContainsKey(ruleData))
                    {
                        continue;
                    }

                    bool isNew = false;
                    bool isModified = false;
                    IPCB_Rule pcbRule;

                    // A rule matched by id is taken out of existingRules so it survives
                    // DeleteAllUnusedRulesFromBoard. BeginModify is called before
                    // UpdateNativeModel changes it.
                    if (ruleData.ObjectUniqueId != null &&
                        existingRules.ContainsKey((uint)ruleData.ObjectUniqueId))
                    {
                        var uniqueId = (uint)ruleData.ObjectUniqueId;
                        pcbRule = existingRules[uniqueId];
                        existingRules.Remove(uniqueId);
                        pcbRule.BeginModify();
                        isModified = true;
                        modelBridge.UpdateNativeModel(pcbRule, ruleData);
                    }
                    else
                    {
                        pcbRule = modelBridge.GetNativeModel(ruleData) as IPCB_Rule;
                        isNew = true;

                        // Rule data the bridge cannot turn into an IPCB_Rule is dropped and never
                        // added to the map.
                        if (pcbRule == null)
                        {
                            continue;
                        }
                    }

                    if (!isModified)
                    {
                        pcbRule.BeginModify();
                    }

                    // Every exported rule gets a fresh Guid as its name here. ExportFrom replaces
                    // it with the rule data's name only after both passes and the removal of
                    // unused rules.
                    pcbRule.SetState_Name(Guid.NewGuid().ToString());
                    ruleDataToRuleMap.Add(ruleData, pcbRule);

                    // BottomSolderMaskedDie in the default scope always gets IsPad as its first
                    // scope instead of the parsed expression.
                    if (ruleData.RuleType == RuleType.BottomSolderMaskedDie &&
                        constraintData.ScopeGroup.IsDefault)
                    {
                        pcbRule.SetState_Scope1Expression("IsPad");
                        ruleData.OriginalScopeExpression1 = "IsPad";
                    }
                    else
                    {
                        var scopeExpression = scopeParser.ParseFirstScopeData(constraintData, ruleData);
                        pcbRule.SetState_Scope1Expression(scopeExpression);
                        ruleData.OriginalScopeExpression1 = scopeExpression;
                    }

                    // Only binary rules get a second scope expression.
                    if (ruleData is BinaryRuleData)
                    {
                        var scopeExpression = scopeParser.ParseSecondScopeData(constraintData, ruleData);
                        pcbRule.SetState_Scope2Expression(scopeExpression);
                        ruleData.OriginalScopeExpression2 = scopeExpression;
                    }

                    // Every default-set rule gets UInt16.MaxValue (65535). Other rules use the
                    // TempPriority that RulesPriority.AssignTempPriority sets before the second
                    // pass.
                    if (defaultRules)
                    {
                        (pcbRule as IPCB_Rule1)?.SetState_Priority(UInt16.MaxValue);
                    }
                    else
                    {
                        (pcbRule as IPCB_Rule1)?.SetState_Priority((UInt16)ruleData.TempPriority);
                    }

                    // New rules are registered and their local unique id is written back to the
                    // rule data. On the next export they are then found in existingRules and
                    // updated rather than created again.
                    if (isNew)
                    {
                        board.RegisterWithPrimaryWarehouse(pcbRule);
                        ruleData.ObjectUniqueId = (pcbRule as IPCB_Primitive3)?.GetLocalUniqueID();
                    }

                    pcbRule.EndModify();
                }
            }
        }

        private void ExportAdditionalData(IConstraintDocument document)
        {
            // Serializes the whole document to XML in memory, decodes the bytes as UTF-8 and
            // stores the text on the board, then turns on the board's constraint manager flag. It
            // throws if the board lacks IPCB_BoardEx.
            var serializer = new ConstraintDocumentXmlSerializer();

            var boardEx = board as IPCB_BoardEx;

            if (boardEx == null)
            {
                throw new NullReferenceException("IPCB_BoardEx interface is not supported");
            }

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, document);
                var conf= Encoding.UTF8.GetString(stream.ToArray());

                boardEx.SetState_ConstraintManagerData(conf);
                boardEx.SetState_UseConstraintManager(true);
            }
        }

        public void ExportFrom(IConstraintDocument sourceDocument)
        {
            if (board == null)
            {
                throw new NullReferenceException("PCB board is not assigned");
            }
            if (modelBridge == null)
            {
                throw new NullReferenceException("Model Bridge is not assigned");
            }
            if (PcbIntf == null)
            {
                PcbIntf = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface;
            }
            try
            {
                // The PostProcess_Clustered call in finally closes the clustered operation even if
                // the export throws.
                PcbIntf.PreProcess_Clustered();

                var existingRules = GetAllRulesFromBoard();
                var ruleDataToRuleMap = new Dictionary<RuleData, IPCB_Rule>();

                var defaultSet = sourceDocument.DefaultSet;

                // The default set goes first, so rule data it shares with ordinary constraints
                // keeps the default priority and scopes.
                ExportConstrains(new[] { defaultSet }, existingRules, true, ruleDataToRuleMap);

                RulesPriority.AssignTempPriority(sourceDocument.Constraints);

                ExportConstrains(sourceDocument.Constraints, existingRules, false, ruleDataToRuleMap);

                // Runs only after both passes, once every matched rule has been removed from
                // existingRules.
                DeleteAllUnusedRulesFromBoard(existingRules);

                // Each rule gets its final name from its rule data in a separate modify step.
                foreach (var item in ruleDataToRuleMap)
                {
                    item.Value?.BeginModify();
                    try
                    {
                        item.Value?.SetState_Name(item.Key.Name);
                    }
                    finally
                    {
                        item.Value?.EndModify();
                    }
                }

                var boardEx = board as IPCB_BoardEx;
                if (boardEx == null)
                {
                    throw new NullReferenceException("IPCB_BoardEx interface is not supported");
                }

                // Sorting runs after every priority has been set by the two passes.
                boardEx.SortRulesByPriority();

                ExportAdditionalData(sourceDocument);

                // Refreshes layer data, pad caches, layer tabs and views so the board shows the
                // new rules.
                board.UpdateDataAfterLayersChanged(true);
                (board as IPCB_BoardEx)?.InvalidatePadCaches();
                board.ViewManager_UpdateLayerTabs();
                board.ViewManager_UpdateViews();
                board.ViewManager_FullUpdate();

            }
            finally
            {
                PcbIntf.PostProcess_Clustered();
            }
        }
    }
}

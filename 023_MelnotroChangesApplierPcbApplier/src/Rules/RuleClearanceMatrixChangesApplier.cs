/*
 * Applies clearance-matrix rule properties and the matrix items that sit below such a rule. Scope
 * properties are not written from their values: one scope list is parsed as JSON from the property
 * metadata, another is read from the rule, and UpdateMatrixItems adds and removes infrastructure
 * items by comparing the two. Child differences go one by one to an owned item applier, which
 * InitIfNeeded prepares for the same board and which reports through this applier's Callback.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_PCB.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    internal class RuleClearanceMatrixChangesApplier : BaseRuleChangesApplier
    {
        /// <summary>
        /// Owned by this applier and created with the same client and logger, so it shares their
        /// configuration.
        /// </summary>
        private RuleClearanceMatrixItemChangesApplier clearanceMatrixItemApplier;

        public RuleClearanceMatrixChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
            clearanceMatrixItemApplier = new RuleClearanceMatrixItemChangesApplier(client, logger);
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "RuleClearanceMatrix";
        }

        public override bool InitIfNeeded(IPCB_Board destBoard)
        {
            // When the base setup fails, the item applier is not initialised and false is
            // returned.
            if (!base.InitIfNeeded(destBoard))
                return false;

            // The item applier is prepared with the same board, so child items land on the board
            // this rule belongs to.
            clearanceMatrixItemApplier.InitIfNeeded(destBoard);

            return true;
        }

        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            if (rule is not IPCB_ClearanceMatrixConstraint matrixRule)
                return false;

            switch (propValue.GetName())
            {
                case "ClearanceMatrixScopes":
                    if (SetClearanceMatrixRuleScopes(matrixRule, propValue))
                        return true;
                    break;

                case "ClearanceMatrixSameNetScopes":
                    if (SetClearanceMatrixSameNetScopes(matrixRule, propValue))
                        return true;
                    break;
            }

            return false;
        }

        public void ProcessChildrenItems(IPCB_Rule rule, ICMP_ObjectDifference changes)
        {
            ProcessChildren(GetChildrenChanges(changes), rule);
        }

        private bool SetClearanceMatrixRuleScopes(IPCB_ClearanceMatrixConstraint matrixRule, ICMP_PropertyValue propValue)
        {
            TeldeZa.Helpers.CommonHelper.TryParseJson(propValue.GetMetadata(), out List<ClearanceMatrixRuleScope> oldScopes);
            var newScopes = PcbRulesHelper.CollectRuleScopes(matrixRule);

            // The scopes read from the rule are passed as the first list and the metadata scopes
            // as the second, in the order UpdateMatrixItems takes them.
            UpdateMatrixItems(matrixRule.GetState_ClearanceRulesInfrastructure(), newScopes, oldScopes);
            // Reports the property as handled whenever the rule type matched.
            return true;
        }

        private bool SetClearanceMatrixSameNetScopes(IPCB_ClearanceMatrixConstraint matrixRule,
            ICMP_PropertyValue propValue)
        {
            TeldeZa.Helpers.CommonHelper.TryParseJson(propValue.GetMetadata(), out List<ClearanceMatrixRuleScope> oldScopes);
            var newScopes = PcbRulesHelper.CollectSameNetScopes(matrixRule);

            UpdateMatrixItems(matrixRule.GetState_SameClearanceRulesInfrastructure(), newScopes, oldScopes);
            return true;
        }

        /// <summary>
        /// Removes each item of the first list that the second lacks, then adds each item of the
        /// second that the first lacks; for example, a first list {A, B} and a second list {B, C}
        /// remove A and add C, and Contains decides matches by the scope type's equality.
        /// </summary>
        private void UpdateMatrixItems(IPCB_ClearanceMatrixInfrastructure matrix,
            List<ClearanceMatrixRuleScope> oldScopes, List<ClearanceMatrixRuleScope> newScopes)
        {
            oldScopes.ForEach(os =>
            {
                if (!newScopes.Contains(os))
                    matrix.RemoveMatrixItem(os.Name, os.Type);
            });

            newScopes.ForEach(ns =>
            {
                if (!oldScopes.Contains(ns))
                    matrix.AddMatrixItem(ns.Name, ns.Type);
            });
        }

        private List<ICMP_ObjectDifference> GetChildrenChanges(
            ICMP_ObjectDifference parentChanges)
        {
            var childrenChanges = DiffHelper
                .EnumerateObjectDifferences(parentChanges, false, false)
                .ToList();

            return childrenChanges;
        }

        private void ProcessChildren(List<ICMP_ObjectDifference> childrenChanges, object parentObject)
        {
            for (var i = 0; i < childrenChanges.Count; i++)
            {
                var childChanges = childrenChanges[i];
                // Set on every pass, so the item applier reports through whatever callback this
                // applier holds at that moment.
                clearanceMatrixItemApplier.Callback = Callback;
                // Each child is applied with the matrix rule as its parent, on the board this
                // applier was initialised with.
                clearanceMatrixItemApplier.ApplyChanges(DestinationBoard, childChanges, parentObject);
            }
        }
    }
}

/*
 * Exports the document's clearances as one board clearance matrix rule. ExportClearanceMatrix
 * claims the board's existing matrix or creates one, then rebuilds it inside a
 * BeginModify/EndModify pair. It first adds every scope as a matrix item and then sets one cell
 * rule per exported pair. CreateCellRule builds each cell from per-layer rules through
 * CreateClearanceRule, which uses the shared PcbIntegrationMapper. The claimed matrix is removed
 * from existingRules, the caller's shared collection.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories.Parts;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// The document's clearances written into the board's clearance matrix, the reverse of
    /// PcbIntegrationMapper.MapClearanceMatrixData: every scope that has or is the target of a
    /// clearance becomes a matrix item; each (from, to) pair gets a cell rule whose own values are
    /// the Plane layer's rule, with the Substrate rule on the substrate back key and each signal
    /// layer's rule on that layer.
    /// </summary>
    internal partial class PcbRuleExporterService
    {
        /// <summary>
        /// Returns null when no matrix rule can be claimed or created. ignorePadToPad is written to
        /// the matrix and to every clearance rule created for its cells.
        /// </summary>
        private IPCB_ClearanceMatrixConstraint ExportClearanceMatrix(IConstraintDocument document, IPCB_Board4 board,
            Dictionary<uint, IPCB_Rule> existingRules, bool ignorePadToPad)
        {
            var matrix = ClaimOrCreateClearanceMatrix(board, existingRules);
            if (matrix == null)
            {
                return null;
            }

            // The signal layers are listed once here and reused for every cell.
            var signalLayers = BoardInformationRepository.GetSignalLayersImpl((IPCB_Board)board).ToList();

            matrix.BeginModify();
            // EndModify sits in the finally block, so the modification is closed even if a step in
            // between throws.
            try
            {
                matrix.SetState_IgnorePadToPad(ignorePadToPad);
                var infrastructure = matrix.GetState_ClearanceRulesInfrastructure();
                // Removing all items first means the matrix holds only the items this export adds,
                // not earlier ones.
                infrastructure.RemoveAllMatrixItems();

                // A pair is skipped if either scope is null, deleted or missing, or if its layer
                // map is empty. For example, scope A with targets B (two layer rules) and C
                // (deleted) yields only the cell (A, B).
                var cells = document.ClearanceConstraints
                    .Where(entry => IsExported(entry.Key))
                    .SelectMany(entry => entry.Value.ScopesToClearanceRulesMap
                        .Where(target => IsExported(target.Key) && target.Value.Count != 0)
                        .Select(target => (From: entry.Key, To: target.Key, Layers: target.Value)))
                    .ToList();

                // Distinct adds a scope only once, even when it is both a source and a target or
                // appears in several pairs.
                foreach (var scope in cells.SelectMany(cell => new[] { cell.From, cell.To }).Distinct())
                {
                    infrastructure.AddMatrixItem(scope.Name, PcbHelper.GetClearanceMatrixItemTypeByScopeType(scope.ScopeType, scope.IsClass));
                }

                foreach (var (from, to, layers) in cells)
                {
                    var cellRule = CreateCellRule(board, layers, signalLayers, ignorePadToPad);
                    if (cellRule == null)
                    {
                        // A failed cell rule skips only that pair; both of its scopes still stay
                        // as matrix items.
                        continue;
                    }

                    infrastructure.SetCellRule(
                        from.Name, PcbHelper.GetClearanceMatrixItemTypeByScopeType(from.ScopeType, from.IsClass),
                        to.Name, PcbHelper.GetClearanceMatrixItemTypeByScopeType(to.ScopeType, to.IsClass),
                        cellRule);
                }
            }
            finally
            {
                matrix.EndModify();
            }

            return matrix;
        }

        private static bool IsExported(IScopeData scope) => scope != null && !scope.IsDeleted && !scope.IsMissing;

        /// <summary>The board's matrix rule, taken out of the rules left to delete; a new one when it has none.</summary>
        private static IPCB_ClearanceMatrixConstraint ClaimOrCreateClearanceMatrix(IPCB_Board4 board, Dictionary<uint, IPCB_Rule> existingRules)
        {
            // Only the first matching entry is claimed. When none matches, existing is the default
            // pair, and its null Value fails the type test below.
            var existing = existingRules.FirstOrDefault(entry => PcbHelper.IsClearanceMatrix(entry.Value));
            if (existing.Value is IPCB_ClearanceMatrixConstraint found)
            {
                existingRules.Remove(existing.Key);
                return found;
            }

            // A new rule is requested as a clearance rule, flagged as a matrix, then registered
            // with the board. It is null when the created object is not a matrix constraint.
            if (board.CreateRuleObject(TRuleKind.eRule_Clearance) is not IPCB_ClearanceMatrixConstraint created)
            {
                return null;
            }

            created.SetState_IsMatrix(true);
            board.RegisterWithPrimaryWarehouse(created);
            return created;
        }

        /// <summary>
        /// A cell's clearance rule: its own values from the Plane layer's rule (else the first
        /// rule), the Substrate rule under the substrate back key, the signal layers' rules under
        /// their layers (matched by layer id).
        /// </summary>
        private IPCB_ClearanceConstraint CreateCellRule(IPCB_Board4 board, IReadOnlyDictionary<ILayerData, IRuleData> layers,
            IReadOnlyList<IPCB_LayerObject> signalLayers, bool ignorePadToPad)
        {
            // layers.Values.First() throws on an empty map, which the Count filter in
            // ExportClearanceMatrix rules out.
            var planeRule = layers.FirstOrDefault(entry => entry.Key?.LayerType == LayerType.Plane).Value ?? layers.Values.First();
            var cellRule = CreateClearanceRule(board, planeRule, ignorePadToPad);
            // Only a rule that takes per-layer gaps gets substrate and signal-layer sub-rules. Any
            // other result, including null, is returned as it is.
            if (cellRule is not IPCB_ClearanceGapByLayerConstraint gapByLayer)
            {
                return cellRule;
            }

            var substrateRule = layers.FirstOrDefault(entry => entry.Key?.LayerType == LayerType.Substrate).Value;
            if (substrateRule != null)
            {
                gapByLayer.SetState_RuleOnLayer(new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.GBLL_SubstrateBackLayer },
                    CreateClearanceRule(board, substrateRule, ignorePadToPad));
            }

            foreach (var signalLayer in signalLayers)
            {
                // Plane and substrate entries are excluded here, so a matching layer id cannot
                // attach their rules to a signal layer.
                var layerRule = layers.FirstOrDefault(entry => entry.Key != null &&
                    entry.Key.LayerType != LayerType.Plane && entry.Key.LayerType != LayerType.Substrate &&
                    entry.Key.LayerId == signalLayer.V7_LayerID().ID).Value;
                if (layerRule != null)
                {
                    gapByLayer.SetState_RuleOnLayer(new TGapByLayerInfoKey { Layer = signalLayer.V7_LayerID() },
                        CreateClearanceRule(board, layerRule, ignorePadToPad));
                }
            }

            return cellRule;
        }

        private IPCB_ClearanceConstraint CreateClearanceRule(IPCB_Board4 board, IRuleData ruleData, bool ignorePadToPad)
        {
            if (board.CreateRuleObject(TRuleKind.eRule_Clearance) is not IPCB_ClearanceConstraint rule)
            {
                return null;
            }

            rule.SetState_Board((IPCB_Board)board);
            PcbIntegrationMapper.MapDataToPcbRule(ruleData, rule, Repository.BoardInformation);
            // Pad-to-pad is set after mapping, so it overrides whatever the mapper wrote for that
            // setting.
            rule.SetState_IgnorePadToPad(ignorePadToPad);
            return rule;
        }
    }
}

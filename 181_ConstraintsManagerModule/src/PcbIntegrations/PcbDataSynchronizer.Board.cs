using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// What the synchroniser reads from the board itself: its rooms as room definitions, and
    /// whether a rule's DRC switch on the board differs from the document's rule.
    /// </summary>
    internal partial class PcbDataSynchronizer
    {
        /// <summary>
        /// The board's rooms (its confinement rules) as room definition data, keyed by the room's
        /// local unique id, which is the InstanceUniqueId the document's room rules carry. No board,
        /// no rooms.
        /// </summary>
        private IReadOnlyDictionary<uint, IRoomDefinitionData> ImportRoomDefinitionData(object sourceData, IConstraintDocument document)
        {
            var rooms = new Dictionary<uint, IRoomDefinitionData>();
            if (sourceData is not IPCB_Board4 board)
            {
                return rooms;
            }

            foreach (var room in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eRuleObject)).OfType<IPCB_ConfinementConstraint>())
            {
                var id = (uint)((room as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0);
                if (id == 0 || rooms.ContainsKey(id))
                {
                    continue;
                }

                if (PcbRuleImporterService.CreateRuleData((IPCB_Rule)room, repository, document, ((IPCB_Rule)room).GetState_UniqueId()) is IRoomDefinitionData roomData)
                {
                    rooms.Add(id, roomData);
                }
            }

            return rooms;
        }

        /// <summary>
        /// True when a board rule that the document also holds (same local unique id) has its DRC
        /// switched otherwise than the document's rule is enabled.
        /// </summary>
        private static bool RulesDrcChanged(IConstraintDocument document, IPCB_Board4 board)
        {
            if (board == null)
            {
                return false;
            }

            var documentRules = new Dictionary<uint, IRuleData>();
            foreach (var rule in GetDocumentRules(document))
            {
                if (rule is DataModels.Rules.RuleData { InstanceUniqueId: not 0 } data && !documentRules.ContainsKey(data.InstanceUniqueId))
                {
                    documentRules.Add(data.InstanceUniqueId, rule);
                }
            }

            if (documentRules.Count == 0)
            {
                return false;
            }

            foreach (var boardRule in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eRuleObject)).OfType<IPCB_Rule>())
            {
                var id = (uint)((boardRule as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0);
                if (documentRules.TryGetValue(id, out var rule) && rule.IsEnabled != boardRule.GetState_DRCEnabled())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Every rule the document holds: by type, in the default and scoped constraints.</summary>
        private static IEnumerable<IRuleData> GetDocumentRules(IConstraintDocument document)
        {
            foreach (var rule in document.RulesByTypesMap.Values.SelectMany(rules => rules))
            {
                yield return rule;
            }

            var constraintRules = new[]
                {
                    document.DefaultPhysicalConstraint?.RulesByTypeMap,
                    document.DefaultElectricalNetsConstraint?.RulesByTypeMap,
                    document.DefaultElectricalDiffPairsConstraint?.RulesByTypeMap
                }
                .Concat(document.PhysicalConstraints.Values.Select(c => c.RulesByTypeMap))
                .Concat(document.ElectricalNetsConstraints.Values.Select(c => c.RulesByTypeMap))
                .Concat(document.ElectricalDiffPairsConstraints.Values.Select(c => c.RulesByTypeMap));

            foreach (var map in constraintRules.Where(map => map != null))
            {
                foreach (var rule in map.Values)
                {
                    yield return rule;
                }
            }

            foreach (var clearance in document.ClearanceConstraints.Values)
            {
                foreach (var rule in clearance.ScopesToClearanceRulesMap.Values.SelectMany(layers => layers.Values))
                {
                    yield return rule;
                }
            }
        }
    }
}

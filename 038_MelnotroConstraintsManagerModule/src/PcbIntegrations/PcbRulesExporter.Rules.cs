using System.Collections.Generic;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbRulesExporter
    {
        /// <summary>
        /// The board's rules by their local unique id, which exported rule data keep as
        /// ObjectUniqueId; what the export leaves in the map is removed from the board.
        /// </summary>
        private Dictionary<uint, IPCB_Rule> GetAllRulesFromBoard()
        {
            var rules = new Dictionary<uint, IPCB_Rule>();
            foreach (var rule in PcbRules.GetRules(board as IPCB_Board))
            {
                if (PcbRules.GetUniqueId(rule) is uint id)
                {
                    rules[id] = rule;
                }
            }

            return rules;
        }
    }
}

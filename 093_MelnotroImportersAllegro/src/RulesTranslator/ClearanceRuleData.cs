/*
 * Holds a base clearance constraint, its main logic condition, and a map from per-layer clearance
 * constraints to their own conditions. The map is kept as the same object that was passed in, and
 * only MainCondition can be replaced later.
 */
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.Importers.Allegro.RulesTranslator
{
    internal class ClearanceRuleData
    {
        public ClearanceRuleData(IPCB_ClearanceConstraint baseRule,
            LogicExpressionData mainCondition, 
            Dictionary<IPCB_ClearanceConstraint, LogicExpressionData> layersRulesConditions)
        {
            BaseRule = baseRule;
            MainCondition = mainCondition;
            LayersRulesConditions = layersRulesConditions;
        }
        
        public IPCB_ClearanceConstraint BaseRule { get; }
        public LogicExpressionData MainCondition { get; set; }

        public Dictionary<IPCB_ClearanceConstraint, LogicExpressionData> LayersRulesConditions { get; }
    }
}

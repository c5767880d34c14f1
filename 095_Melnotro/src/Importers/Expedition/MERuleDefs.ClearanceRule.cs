namespace Melnotro.Importers.Expedition
{
    public static partial class MERuleDefs
    {
        /// <summary>
        /// The board's default clearance rule ("Clearance"), or a new clearance rule of that name
        /// when the board has none.
        /// </summary>
        private static RT_PCB.IPCB_ClearanceConstraint GetClearanceRule(RT_PCB.IPCB_Board board)
        {
            if (Common.Utils.ImporterUtil.FindRuleByName(board, "Clearance") is RT_PCB.IPCB_ClearanceConstraint rule)
                return rule;
            rule = (RT_PCB.IPCB_ClearanceConstraint)PCB.GlobalVars.PCBServer.PCBRuleFactory(RT_PCB.TRuleKind.eRule_Clearance);
            rule.SetState_Name("Clearance");
            return rule;
        }
    }
}




/*
 * Helpers for PCB design rules stored as parameter strings. A pair of overloads strips parameters
 * such as Priority, Enabled, Layer and RuleKind. TryToFixRuleFieldsByPCBRule rewrites a clearance
 * rule's parameter string: it loads the string into a temporary PCB rule object, exports it again,
 * and strips the result with those overloads.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
	static class ReaderPCBUtils
    {
        /// <summary>
        /// Removes each named parameter from the list in place; all other parameters are kept.
        /// </summary>
        public static void RemoveNonRequiredParametersForRule(DXP.ParameterList aParameters)
        {
            aParameters.RemoveParameter("Priority");
            aParameters.RemoveParameter("Enabled");
            aParameters.RemoveParameter("Comment");
            aParameters.RemoveParameter("Selection");
            aParameters.RemoveParameter("Layer");
            aParameters.RemoveParameter("Locked");
            aParameters.RemoveParameter("PolygonOutline");
            aParameters.RemoveParameter("UserRouted");
            aParameters.RemoveParameter("TearDrop");
            aParameters.RemoveParameter("Tenting");
            aParameters.RemoveParameter("TestPoint_Top");
            aParameters.RemoveParameter("TestPoint_Bottom");
            aParameters.RemoveParameter("Keepout");
            aParameters.RemoveParameter("RuleKind");
            aParameters.RemoveParameter("UnionIndex");
        }

        /// <summary>
        /// Parses the text into a list, strips it with the overload above, and writes the
        /// re-serialised text back through the ref argument.
        /// </summary>
        public static void RemoveNonRequiredParametersForRule(ref string parameters)
        {
            DXP.ParameterList lParameterList = new DXP.ParameterList(parameters);
            RemoveNonRequiredParametersForRule(lParameterList);
            parameters = lParameterList.ToString();
        }

        public static void TryToFixRuleFieldsByPCBRule(LogicalRule aRule, RT_PCB.IPCB_Board aBoard = null)
        {
            // Rules of any other kind are returned unchanged.
            if (aRule.RuleKind != RT_PCB.TRuleKind.eRule_Clearance)
                return;
            if (PCB.GlobalVars.PCBServer == null)
                DXP.GlobalVars.Client.StartServer("PCB");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            RT_PCB.IPCB_Rule pcbRule = PCB.GlobalVars.PCBServer.PCBRuleFactory(aRule.RuleKind);
            EDP.ParameterList edpParameters = null;
            RT_PCB.IPCB_Primitive pcbObjectHandle = null;
            RT_PCB.IPCB_PrimitiveSerialize serializeIface = null;

            try
            {
                pcbObjectHandle = pcbRule;
                // The board is attached only while the rule is imported and exported, and it is
                // detached again before the object is destroyed.
                if (aBoard != null)
                    pcbRule.SetState_Board(aBoard);
                ((RT_PCB.IPCB_Rule1)pcbRule).Import_FromParameters(new System.Text.StringBuilder(aRule.AsParamStr));
                // Rules that offer the serialize interface export into an EDP list, and others
                // export text into sb. Below, serializeIface tells which of the two holds the
                // result.
                if (pcbRule is RT_PCB.IPCB_PrimitiveSerialize)
                {
                    serializeIface = pcbRule as RT_PCB.IPCB_PrimitiveSerialize;
                    edpParameters = new EDP.ParameterList();
                    serializeIface.ExportToParameters(edpParameters);
                }
                else
                {
                    pcbRule.Export_ToParameters(sb);
                }
                if (aBoard != null)
                    pcbRule.SetState_Board(null);
            }
            finally
            {
                pcbRule = null;
                // Being in finally, DestroyPCBObject is called even when import or export throws.
                PCB.GlobalVars.PCBServer.DestroyPCBObject(ref pcbObjectHandle);
                pcbObjectHandle = null;
            }

            if (serializeIface != null)
            {
                RemoveNonRequiredParametersForRule(edpParameters);
                aRule.AsParamStr = edpParameters.ToString();
            }
            else
            {
                DXP.ParameterList dxpParameters = new DXP.ParameterList(sb.ToString());
                RemoveNonRequiredParametersForRule(dxpParameters);
                aRule.AsParamStr = dxpParameters.ToString();
            }
        }
    }
}

/*
 * Extends the messages manager so that deleting a message also drops the object-mapper entries its
 * callbacks refer to; the mapper is taken from the EDP workspace once, when the manager is built.
 */
using DXP;
using EDP;
using WS_Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel {
    internal class WSMMessagesManager : MessagesManager {
        private IObjectMapper objectMapper;

        public WSMMessagesManager()
        {
            objectMapper = EDP.GlobalVars.EDPWorkspace as IObjectMapper;
        }

        protected override void BeforeDeleteMessage(IDXPMessageItem aItem)
        {
            // Reads the key from CrossProbeConnective and falls back to ShowError, returning 0
            // when neither holds an integer; parameters with CrossProbeConnective 12 and ShowError
            // 5 yield 12.
            int GetMappedObjectKey(string aParameters)
            {
                DXP.ParameterList lParameterList = new DXP.ParameterList(aParameters);
                int lValue = 0;
                if (lParameterList.GetParameterValueAsInt("CrossProbeConnective", ref lValue))
                {
                    return lValue;
                }
                if (lParameterList.GetParameterValueAsInt("ShowError", ref lValue))
                {
                    return lValue;
                }
                return 0;
            }

            base.BeforeDeleteMessage(aItem);
            int lKey = GetMappedObjectKey(aItem.GetCallBackParameters());
            // Only a positive key names an entry, so the 0 returned for a missing key removes
            // nothing; both callback parameter strings are checked because each may refer to its
            // own entry.
            if (lKey > 0)
            {
                objectMapper.Remove(lKey);
            }
            lKey = GetMappedObjectKey(aItem.GetCallBackParameters2());
            if (lKey > 0)
            {
                objectMapper.Remove(lKey);
            }
        }
    }
}

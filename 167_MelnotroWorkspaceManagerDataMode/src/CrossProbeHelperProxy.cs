/*
 * Passes each DoCrossProbeBase call on to the static CrossProbeHelper, so that helper can be used
 * where RT_Workspace.ICrossProbeHelper is expected.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class CrossProbeHelperProxy : RT_Workspace.ICrossProbeHelper
    {
        public void DoCrossProbeBase(RT_Workspace.IDMObject argDmObject)
        {
            CrossProbeHelper.DoCrossProbeBase(argDmObject);
        }
    }
}

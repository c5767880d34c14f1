/*
 * Print job handler for 3D PCB output that adds nothing of its own; construction and all
 * processing are inherited from PCBJobHandler.
 */
using Basic;
using DXP;
using RT_PCB;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    // TJobHandlerPCB3D
    internal class PCB3DJobHandler : PCBJobHandler
    {
        public PCB3DJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration,
                               PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }
    }
}

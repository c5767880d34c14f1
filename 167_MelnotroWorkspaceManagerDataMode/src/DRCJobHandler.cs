/*
 * Handles a design rules check job with the base handler's behaviour unchanged; the factory picks
 * it for PCB outputs whose set name matches "Design Rules Check".
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DRCJobHandler : JobHandler
    {
        public DRCJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }
    }
}

/*
 * Handles a differences report job with the base handler's behaviour unchanged; the factory picks
 * it for PCB outputs whose set name matches "Differences Report".
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DiffJobHandler : JobHandler
    {
        public DiffJobHandler(IProject aProject, string aOutJobFilePath, OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs)
            : base(aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
        {
        }
    }
}

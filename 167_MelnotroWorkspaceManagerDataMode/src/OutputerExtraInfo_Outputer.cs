/*
 * Exposes an output configuration to the outputer-info interface. It provides the configuration's
 * IOutputer view, looked up through BasicUtils.ObjectSupports, and its current page options
 * record.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    class OutputerExtraInfo_Outputer : IOutputerExtraInfo_Outputer
    {
        private OutputConfiguration fOutputConfiguration;
        public OutputerExtraInfo_Outputer(OutputConfiguration aOutputConfiguration)
        {
            fOutputConfiguration = aOutputConfiguration;
        }

        public IOutputer GetOutputConfiguration()
        {
            IOutputer Result;
            // Result is whatever ObjectSupports sets in its out parameter, returned without a
            // check.
            BasicUtils.ObjectSupports(fOutputConfiguration, out Result);
            return Result;
        }

        public TPageOptionsRecord GetPageOptions()
        {
            return fOutputConfiguration.PageOptions.GetOptions();
        }
    }
}

using System.Collections.Generic;
using Melnotro.SCH.ServerViews.Models;
using RT_Workspace;

namespace Melnotro.SCH.ServerViews.Collectors
{
    public partial class EsdCollector
    {
        /// <summary>
        /// The net a signal is assigned to in this project, as its key components' parts are
        /// (KeyComponentImplementation); null when the signal is assigned to no net.
        /// </summary>
        private SignalImplementation CreateSignalImplementation(IElectronicsSystemDesignNet signal)
        {
            var implementation = signal.DM_Implementation();
            var netName = implementation?.DM_AssignedNetName();
            if (string.IsNullOrEmpty(netName))
            {
                return null;
            }

            return new SignalImplementation(
                implementation.DM_SchHandle(),
                netName,
                getIsInContext,
                new List<string> { project.DM_ProjectFullPath() });
        }
    }
}

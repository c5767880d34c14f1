/*
 * Exposes a PCB configuration through IPCBConfiguration, with all behavior inherited from
 * ProjectReleaserConfigurationAdapter.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PCBConfigurationAdapter : ProjectReleaserConfigurationAdapter, IPCBConfiguration, IBaseConfiguration, IDMObject
{
    public PCBConfigurationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }
}

/*
 * Exposes a schematic pin as INetItem and IDMObject, relying entirely on inherited NetItemAdapter
 * behavior.
 */
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PinAdapter : NetItemAdapter, INetItem, IDMObject
{
    public PinAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }
}

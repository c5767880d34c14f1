/*
 * Wraps a pin pair for the data model, reporting its name, whether it is a source, and its
 * primitives by count and index.
 */
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PinPairAdapter : ConnectiveAdapter, IPinPair, IDMObject
{
    private PinPair AdaptedObject => GetAdaptedObject<PinPair>();

    public PinPairAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
    {
    }

    public bool DM_IsSource()
    {
        return AdaptedObject.IsSource;
    }

    public string DM_Name()
    {
        return AdaptedObject.PinPairName;
    }

    public IDMObject DM_Primitive(int argIndex)
    {
        // argIndex goes straight to PinPairPrimitives, the same collection whose size
        // DM_PrimitivesCount reports.
        BasicUtils.ObjectSupports(AdaptedObject.PinPairPrimitives[argIndex], out IDMObject rSupport);
        return rSupport;
    }

    public int DM_PrimitivesCount()
    {
        return AdaptedObject.PinPairPrimitives.Count;
    }
}

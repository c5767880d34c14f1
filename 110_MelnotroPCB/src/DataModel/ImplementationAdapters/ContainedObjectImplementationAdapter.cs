/*
 * Exposes a ContainedObjectImplementation through the IContainedObjectImplementation interface for
 * native callers. Each member casts the shared adapted object to ContainedObjectImplementation and
 * forwards to it. Returned objects are turned back into their interface form, and incoming
 * interface arguments are resolved to their managed wrappers. The native wrapper is built through
 * the contained-object factory, passing this adapter.
 */
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.Common;
using BaseImplementation_intf;
using ContainedObject_intf;
using RT_PCB;

using System;
using System.Runtime.CompilerServices;
namespace Melnotro.Pcb.DataModel.ImplementationAdapters;

internal class ContainedObjectImplementationAdapter(BaseImplementation adaptedObject) : BaseImplementationAdapter(adaptedObject), IContainedObjectImplementation
{
    protected override nint CreateNativeWrapper()
    {
        // Called by the base class only when the adapted object has no native wrapper handle yet.
        return NativeWrapperFactory.Instance.CreateContainedObjectWrapper(this);
    }

    public IContainedObjectImplementation GetProperty_LastState()
    {
        // With no saved state, LastState is null and the null-conditional makes the result null
        // rather than throwing.
        return GetAdaptedObject<ContainedObjectImplementation>().LastState?.Implementation;
    }

    public nint GetProperty_vQuadTreeNode()
    {
        return GetAdaptedObject<ContainedObjectImplementation>().vQuadTreeNode;
    }

    public void SetProperty_vQuadTreeNode(nint aValue)
    {
        GetAdaptedObject<ContainedObjectImplementation>().vQuadTreeNode = aValue;
    }

    public IContainedObjectImplementation Replicate(TCopyMode copyMode)
    {
        // A null replica likewise comes back as null.
        return GetAdaptedObject<ContainedObjectImplementation>().Replicate(copyMode)?.Implementation;
    }

    public void CopyTo(IContainedObjectImplementation p, TCopyMode copyMode)
    {
        // The incoming interface is resolved to its managed ContainedObject wrapper before the
        // copy, because the implementation works on managed wrappers.
        GetAdaptedObject<ContainedObjectImplementation>().CopyTo(
            Wrappers.BaseWrapper.GetManagedWrapper<Wrappers.ContainedObject>(p),
            copyMode);
    }

    public void PushSelfOnly()
    {
        GetAdaptedObject<ContainedObjectImplementation>().PushSelfOnly();
    }

    public void PushState(TCopyMode copyMode)
    {
        GetAdaptedObject<ContainedObjectImplementation>().PushState(copyMode);
    }

    public void PopState()
    {
        GetAdaptedObject<ContainedObjectImplementation>().PopState();
    }

    public void ClearLastState()
    {
        GetAdaptedObject<ContainedObjectImplementation>().ClearLastState();
    }

    public void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
    {
        // The four corners are written back through the ref parameters, so the caller's variables
        // receive the state's bounds.
        GetAdaptedObject<ContainedObjectImplementation>().GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
    }

    public TCoordRectWrapper Get_BoundingRectangle()
    {
        return GetAdaptedObject<ContainedObjectImplementation>().Get_BoundingRectangle();
    }
}

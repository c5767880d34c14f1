/*
 * Resolves a conflict by moving Target onto another net, in a way that can be undone. The
 * destination's net and pin names are copied in the constructor, so later edits to the destination
 * do not change what ExecuteAction applies. ExecuteAction marks the conflict resolved with
 * ResolveType.SwapWire, saves Target's old pin and net names and writes the new ones.
 * RollbackAction clears the resolution and restores both names.
 */
using System;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public class SwapWireAction : IAtomicAction
{
    private readonly Action callback;
    private readonly string newNetName;
    private readonly string newPinName;
    private string oldNetName;
    private string oldPinName;

    public SwapWireAction(ConnectionAddressModel source, ModuleNetModel target, ModuleNetModel destination, Action callback = null)
    {
        Source = source;
        Target = target;
        this.callback = callback;

        newNetName = destination.NetName;
        newPinName = destination.PinName;
    }

    public ConnectionAddressModel Source { get; }

    public ModuleNetModel Target { get; }

    public bool CanApply(ConnectionAddressModel source)
    {
        return ReferenceEquals(Source, source);
    }

    public void ExecuteAction()
    {
        Target.Conflict.ResolveType = ResolveType.SwapWire;
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = true;

        oldNetName = Target.NetName;
        oldPinName = Target.PinName;
        // PinName is written before NetName, and only the NetName write runs with Initializing
        // set; RollbackAction keeps the same order.
        Target.PinName = newPinName;
        Target.Initializing = true;
        Target.NetName = newNetName;
        Target.Initializing = false;

        callback?.Invoke();
    }

    public void RollbackAction()
    {
        Target.Conflict.ResolveType = null;
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = false;

        Target.PinName = oldPinName;
        Target.Initializing = true;
        Target.NetName = oldNetName;
        Target.Initializing = false;

        callback?.Invoke();
    }
}

/*
 * Resolves a net-name conflict by reverting, in a way that can be undone. ExecuteAction marks
 * Target's conflict resolved with ResolveType.Revert and sets Target.NetName to the given value.
 * RollbackAction clears that resolution and restores the saved name. The optional callback runs
 * after each.
 */
using System;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public class RevertAction : IAtomicAction
{
    private readonly string newValue;
    private readonly Action callback;
    private string oldValue;

    public RevertAction(ConnectionAddressModel source, ModuleNetModel target, string newValue, Action callback = null)
    {
        Source = source;
        Target = target;
        this.newValue = newValue;
        this.callback = callback;
    }

    public ConnectionAddressModel Source { get; }

    public ModuleNetModel Target { get; }

    public void ExecuteAction()
    {
        Target.Conflict.ResolveType = ResolveType.Revert;
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = true;

        // The previous name is captured only here, so RollbackAction restores whatever was present
        // when the action executed.
        oldValue = Target.NetName;
        Target.NetName = newValue;
        callback?.Invoke();
    }

    public void RollbackAction()
    {
        Target.Conflict.ResolveType = null;
        // IsChanged is set true in both directions; only ResolveType and IsResolved are undone.
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = false;

        Target.NetName = oldValue;
        callback?.Invoke();
    }

    public bool CanApply(ConnectionAddressModel source)
    {
        return ReferenceEquals(Source, source);
    }
}

/*
 * Resolves a conflict by swap, in a way that can be undone. The new net name is written to the
 * other net of Source's connection, not to Target, and to the pin of the pair conflict's current
 * conflict that is not the conflict source. ExecuteAction marks Target's conflict resolved with
 * ResolveType.Swap and saves the pair net's old name. RollbackAction clears the resolution and
 * writes that old name back to the same two places. The optional callback runs after each.
 */
using System;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public class SwapAction : IAtomicAction
{
    private readonly ModuleNetModel pairNetModel;
    private readonly ModuleNetPairConflict conflict;
    private readonly Action callback;

    private readonly string newNetName;
    private string oldNetName;

    public SwapAction(ConnectionAddressModel source, ModuleNetModel target, string value, Action callback = null)
    {
        Source = source;
        Target = target;
        this.callback = callback;
        conflict = target.Conflict as ModuleNetPairConflict;
        // Picks the opposite end of the connection: if target is Source.FromModuleNet the pair is
        // Source.ToModuleNet, otherwise it is FromModuleNet.
        pairNetModel = ReferenceEquals(Source.FromModuleNet, target) ? Source.ToModuleNet : Source.FromModuleNet;
        newNetName = value;
    }

    public ConnectionAddressModel Source { get; }

    public ModuleNetModel Target { get; }

    public void ExecuteAction()
    {
        Target.Conflict.ResolveType = ResolveType.Swap;
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = true;

        oldNetName = pairNetModel.NetName;
        // The name is written while the pair net's Initializing flag is set, and the flag is reset
        // to false right after.
        pairNetModel.Initializing = true;
        pairNetModel.NetName = newNetName;
        pairNetModel.Initializing = false;
        var currentConflict = conflict.CurrentConflict;
        // Whichever pin is not marked as the conflict source receives the new name; for example,
        // when FromPin is the source, ToPin is renamed.
        if (currentConflict.FromPin.IsConflictSource)
        {
            currentConflict.ToPin.NetName = newNetName;
        }
        else
        {
            currentConflict.FromPin.NetName = newNetName;
        }

        callback?.Invoke();
    }

    public void RollbackAction()
    {
        Target.Conflict.ResolveType = null;
        Target.Conflict.IsChanged = true;
        Target.Conflict.IsResolved = false;

        pairNetModel.Initializing = true;
        pairNetModel.NetName = oldNetName;
        pairNetModel.Initializing = false;
        var currentConflict = conflict.CurrentConflict;
        if (currentConflict.FromPin.IsConflictSource)
        {
            currentConflict.ToPin.NetName = oldNetName;
        }
        else
        {
            currentConflict.FromPin.NetName = oldNetName;
        }

        callback?.Invoke();
    }

    public bool CanApply(ConnectionAddressModel source)
    {
        return ReferenceEquals(Source, source);
    }
}

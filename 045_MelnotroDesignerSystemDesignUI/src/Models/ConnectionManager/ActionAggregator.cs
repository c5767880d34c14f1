/*
 * Keeps an undo/redo history of user actions and answers per-item change questions from it. Do,
 * Undo and Redo move an action between two stacks, executing or rolling it back on the way, and
 * every change to the stacks raises property-changed for CanUndo and CanRedo. For one
 * ConnectionAddressModel, it gathers the undo-history actions that apply to it, including members
 * of compound actions and the partner halves of pair conflicts. It then drops those already
 * contained in revert compounds, so callers can ask whether the item still has changes or roll
 * them back as one undoable step.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

[Export(typeof(IActionAggregator))]
public class ActionAggregator : ObservableObject, IActionAggregator
{
    /// <summary>
    /// The top of undoStack is the most recently executed action; Undo takes from here.
    /// </summary>
    private readonly Stack<IUserAction> undoStack = new Stack<IUserAction>();
    private readonly Stack<IUserAction> redoStack = new Stack<IUserAction>();

    public void Do(IUserAction action)
    {
        action.ExecuteAction();
        // Any new action discards the redo branch, as in a usual linear history.
        redoStack.Clear();
        undoStack.Push(action);
        ResetHistoryState();
    }

    public void Undo()
    {
        // CanUndo should be checked first, since Pop on an empty Stack throws
        // InvalidOperationException.
        var action = undoStack.Pop();
        action.RollbackAction();
        redoStack.Push(action);
        ResetHistoryState();
    }

    public void Redo()
    {
        // Likewise requires CanRedo; the re-executed action becomes undoable again.
        var action = redoStack.Pop();
        action.ExecuteAction();
        undoStack.Push(action);
        ResetHistoryState();
    }

    public void Reset()
    {
        undoStack.Clear();
        redoStack.Clear();
        ResetHistoryState();
    }

    private void ResetHistoryState()
    {
        OnPropertyChanged(nameof(CanUndo));
        OnPropertyChanged(nameof(CanRedo));
    }

    public void Clear()
    {
        undoStack.Clear();
        redoStack.Clear();
        ResetHistoryState();
    }

    /// <summary>
    /// An item has changes only if at least one applicable action is not a member of a revert
    /// compound still on the undo stack.
    /// </summary>
    public bool HaveChangesForItem(ConnectionAddressModel source)
    {
        var actions = GetChangesForItem(source);
        var newActions = RemoveRevertedActions(actions);
        return newActions.Any();
    }

    public void ResetSourceChanges(ConnectionAddressModel source)
    {
        var actions = GetChangesForItem(source);
        if (actions.Count == 0)
        {
            return;
        }

        var newActions = RemoveRevertedActions(actions);
        // The compound is built as a revert and, as in Do, the redo stack is cleared before it is pushed.
        var compound = new CompoundAction(newActions, true);
        compound.ExecuteAction();
        redoStack.Clear();
        undoStack.Push(compound);
        ResetHistoryState();
    }

    private IUserAction[] RemoveRevertedActions(List<IUserAction> actions)
    {
        // Flattens the members of every revert compound in the history; Contains below then
        // matches by Equals.
        var compoundActions = undoStack
            .OfType<CompoundAction>()
            .Where(c => c.IsRevert)
            .SelectMany(a => a.Actions)
            .ToArray();
        return actions
            .Where(a => !compoundActions.Contains(a))
            .ToArray();
    }

    private List<IUserAction> GetChangesForItem(ConnectionAddressModel source)
    {
        // Compound actions are skipped here because their members are examined individually below.
        var resultActions = undoStack.Where(action => action is not CompoundAction && action.CanApply(source)).ToList();

        bool IsConflictResolvedAction(IAtomicAction action, ModuleNetConflict conflict)
        {
            return action.Target.Conflict.GetPairConflict() != null && action.Target.Conflict.GetPairConflict() == conflict;
        }

        // For each pair-conflict member that applies to source, the compound's atomic members
        // resolving the pair's current conflict are added too, so both halves of a pair resolution
        // count as changes of this item.
        foreach (var compoundAction in undoStack.OfType<CompoundAction>())
        {
            var appliedActions = compoundAction.Actions.Where(a => a.CanApply(source)).ToArray();
            resultActions.AddRange(appliedActions);

            var atomicResolveActions = appliedActions.OfType<IAtomicAction>();

            foreach (var action in atomicResolveActions)
            {
                if (action.Target?.Conflict is not ModuleNetPairConflict pair)
                {
                    continue;
                }

                var currentConflict = pair.CurrentConflict;
                var actions = compoundAction.Actions
                    .OfType<IAtomicAction>()
                    .Where(a => IsConflictResolvedAction(a, currentConflict))
                    .ToArray();

                if (actions.Length != 0)
                {
                    resultActions.AddRange(actions);
                }
            }
        }

        // Distinct removes actions added twice, for example once directly and once as a pair
        // partner.
        return resultActions.Distinct().ToList();
    }

    public bool CanUndo => undoStack.Count != 0;

    public bool CanRedo => redoStack.Count != 0;

    /// <summary>
    /// Same test as CanUndo, but no property-changed notification is raised for it.
    /// </summary>
    public bool HasActions => undoStack.Count != 0;
}

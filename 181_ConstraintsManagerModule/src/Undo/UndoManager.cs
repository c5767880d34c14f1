/*
 * Undo history is built from change notifications. The first BeginModify of an object in a step
 * snapshots its state, and each EndModify snapshots it again. A step is one Transaction. It stays
 * in current while either depth counter is above zero, then goes onto the undo stack. Undo pops a
 * step, writes its before snapshots back and pushes it onto the redo stack; redo does the reverse
 * with the after snapshots. Both run under the isApplying flag, so the notifications their own
 * restores raise are ignored. Undo and redo are refused while a step is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;

namespace ConstraintsManager.Module.Undo;

/// <summary>
/// Undo and redo of the edits the repositories announce (OnBeginModify/OnEndModify around each
/// change of a document, constraint, rule or scope). An edit's objects are snapshotted before and
/// after it; undo puts the before state back into the same objects, redo the after state.
/// Edits between BeginTransaction and FinishTransaction (or inside StartTransaction's scope) are
/// one step; nested transactions join the outer one. An announced edit outside any transaction is
/// a step of its own.
/// </summary>
public class UndoManager : IUndoManager
{
    private readonly IAnalyticsService analyticsService;
    /// <summary>
    /// Steps that can be undone, latest on top. A newly committed step clears redoStack, so redo
    /// only ever replays steps undone since the last new edit.
    /// </summary>
    private readonly Stack<Transaction> undoStack = new();
    private readonly Stack<Transaction> redoStack = new();

    /// <summary>
    /// The step that is being recorded, or null when none is open.
    /// </summary>
    private Transaction current;
    /// <summary>
    /// Counts the explicit Begin calls that are still open; nested calls only raise it, so only the
    /// outermost Finish can commit.
    /// </summary>
    private int transactionDepth;
    /// <summary>
    /// Counts BeginModify calls made while no explicit transaction was open. Example:
    /// OnBeginModify(rule) outside a transaction makes it 1, and the matching OnEndModify brings it
    /// to 0 and commits that edit as its own step.
    /// </summary>
    private int implicitModifyDepth;
    /// <summary>
    /// Set only inside Apply; while it is true every Begin, Finish and modify notification returns
    /// at once.
    /// </summary>
    private bool isApplying;

    /// <summary>
    /// The service may be null; it is passed to each step's context as it stands when an undo or
    /// redo is reported.
    /// </summary>
    public UndoManager(IAnalyticsService analyticsService = null)
    {
        this.analyticsService = analyticsService;
    }

    /// <summary>
    /// Empty when there is nothing to undo or the top step has no context or description.
    /// </summary>
    public string UndoCommandCaption => undoStack.Count != 0 ? undoStack.Peek().Context?.Description ?? string.Empty : string.Empty;

    public string RedoCommandCaption => redoStack.Count != 0 ? redoStack.Peek().Context?.Description ?? string.Empty : string.Empty;

    /// <summary>
    /// False while a step is open, so a step that is still being recorded is never reverted or
    /// reordered.
    /// </summary>
    public bool CanUndo() => undoStack.Count != 0 && current == null;

    public bool CanRedo() => redoStack.Count != 0 && current == null;

    public bool IsUndoEnabled() => CanUndo();

    public bool IsRedoEnabled() => CanRedo();

    public bool DoUndo() => Undo();

    public bool DoRedo() => Redo();

    public bool Undo()
    {
        if (!CanUndo())
        {
            return false;
        }

        // Popped before it is reverted and pushed onto redo after, so a restore that throws leaves
        // the step on neither stack.
        var transaction = undoStack.Pop();
        Apply(() => transaction.Revert());
        redoStack.Push(transaction);
        transaction.Context?.ReportAnalytics(analyticsService, Operation.Undo);
        return true;
    }

    public bool Redo()
    {
        if (!CanRedo())
        {
            return false;
        }

        var transaction = redoStack.Pop();
        Apply(() => transaction.Execute());
        undoStack.Push(transaction);
        transaction.Context?.ReportAnalytics(analyticsService, Operation.Redo);
        return true;
    }

    /// <summary>
    /// Forgets all history and any open step without reverting the open step's changes.
    /// </summary>
    public void Reset()
    {
        undoStack.Clear();
        redoStack.Clear();
        current = null;
        transactionDepth = 0;
        implicitModifyDepth = 0;
    }

    public void BeginTransaction(ModificationContext context) => Begin(context);

    public void BeginCompoundTransaction(IModificationContext context) => Begin(context);

    public void FinishTransaction() => Finish();

    public void FinishCompoundTransaction() => Finish();

    /// <summary>Puts back what the open transaction changed so far and drops it (all levels).</summary>
    public void CancelTransaction()
    {
        if (current == null)
        {
            return;
        }

        // The state is cleared before the revert runs, and the revert runs under Apply, so the
        // restore is not recorded as a new step. The cancelled step is not kept for redo.
        var transaction = current;
        current = null;
        transactionDepth = 0;
        implicitModifyDepth = 0;
        Apply(() => transaction.Revert());
    }

    public void CancelCompoundTransaction() => CancelTransaction();

    public IUndoTransactionScope StartTransaction(ModificationContext context)
    {
        // The returned scope calls Finish when disposed, which makes StartTransaction usable in a
        // using block.
        Begin(context);
        return new TransactionScope(this);
    }

    public void OnBeginModify(IConstraintDocument document) => BeginModify(document);

    public void OnEndModify(IConstraintDocument document) => EndModify(document);

    public void OnBeginModify(IConstraintData constraint) => BeginModify(constraint);

    public void OnEndModify(IConstraintData constraint) => EndModify(constraint);

    public void OnBeginModify(IRuleData rule) => BeginModify(rule);

    public void OnEndModify(IRuleData rule) => EndModify(rule);

    public void OnBeginModify(IEnumerable<IRuleData> rules)
    {
        // A null sequence is treated as empty.
        foreach (var rule in rules ?? Enumerable.Empty<IRuleData>())
        {
            BeginModify(rule);
        }
    }

    public void OnEndModify(IEnumerable<IRuleData> rules)
    {
        foreach (var rule in rules ?? Enumerable.Empty<IRuleData>())
        {
            EndModify(rule);
        }
    }

    public void OnBeginModify(IScopeData scope) => BeginModify(scope);

    public void OnEndModify(IScopeData scope) => EndModify(scope);

    private void Begin(IModificationContext context)
    {
        // Transactions opened by the restore code during undo or redo are ignored.
        if (isApplying)
        {
            return;
        }

        if (current == null)
        {
            current = new Transaction(context);
        }
        else if (current.Context == null && context != null)
        {
            current.UpdateContext(context);
        }

        transactionDepth++;
    }

    private void Finish()
    {
        // An unmatched Finish (no open step, or depth already zero) does nothing.
        if (isApplying || current == null || transactionDepth == 0)
        {
            return;
        }

        transactionDepth--;
        // When an explicit transaction was opened inside an implicit modify, the step waits for
        // the last EndModify before it commits.
        if (transactionDepth == 0 && implicitModifyDepth == 0)
        {
            Commit();
        }
    }

    private void Commit()
    {
        var transaction = current;
        current = null;
        // A step that never saw a BeginModify is dropped and leaves the redo history as it was.
        if (transaction != null && !transaction.IsEmpty)
        {
            undoStack.Push(transaction);
            redoStack.Clear();
        }
    }

    private void BeginModify(object target)
    {
        if (isApplying || target == null)
        {
            return;
        }

        if (current == null)
        {
            current = new Transaction(null);
        }

        // Inside an explicit transaction the edit joins that step and is not counted, so only
        // Finish commits it.
        if (transactionDepth == 0)
        {
            implicitModifyDepth++;
        }

        current.Begin(target);
    }

    private void EndModify(object target)
    {
        if (isApplying || target == null || current == null)
        {
            return;
        }

        // A target that was never begun in this step is skipped by Transaction.End.
        current.End(target);
        if (transactionDepth == 0 && implicitModifyDepth > 0)
        {
            implicitModifyDepth--;
            if (implicitModifyDepth == 0)
            {
                Commit();
            }
        }
    }

    /// <summary>Restoring state must not itself be recorded as an edit.</summary>
    private void Apply(Action action)
    {
        // The flag is cleared in finally, so a restore that throws does not leave recording
        // switched off for good.
        isApplying = true;
        try
        {
            action();
        }
        finally
        {
            isApplying = false;
        }
    }

    private sealed class TransactionScope : IUndoTransactionScope
    {
        /// <summary>
        /// Cleared after the first Dispose, so disposing twice calls Finish only once.
        /// </summary>
        private UndoManager owner;

        public TransactionScope(UndoManager owner) => this.owner = owner;

        public void Dispose()
        {
            owner?.Finish();
            owner = null;
        }
    }

    /// <summary>One undo step: the objects it changed, each with its state before and after.</summary>
    private sealed class Transaction : ITransaction
    {
        /// <summary>
        /// Keeps the objects in the order of their first BeginModify, which fixes the order of
        /// Revert and Execute.
        /// </summary>
        private readonly List<ObjectState> states = new();
        /// <summary>
        /// Lookup through ReferenceComparer that makes the second and later Begin calls of an
        /// object in the same step find its existing entry.
        /// </summary>
        private readonly Dictionary<object, ObjectState> byTarget = new(ReferenceComparer.Instance);

        public Transaction(IModificationContext context) => Context = context;

        public IModificationContext Context { get; private set; }

        public bool IsEmpty => states.Count == 0;

        public void UpdateContext(IModificationContext context) => Context = context;

        public bool Revert()
        {
            // Restores the before states last-begun first, the reverse of the order in which they
            // were taken.
            for (var i = states.Count - 1; i >= 0; i--)
            {
                StateCopier.Restore(states[i].Target, states[i].Before);
            }

            return states.Count != 0;
        }

        public bool Execute()
        {
            foreach (var state in states)
            {
                // When End was never called for an object, its present state is snapshotted and
                // written back, so redo leaves it as it is.
                StateCopier.Restore(state.Target, state.After ?? StateCopier.Snapshot(state.Target));
            }

            return states.Count != 0;
        }

        public void Begin(object target)
        {
            // Only the first Begin of an object in a step takes the before snapshot. Example: a
            // rule edited twice in one transaction is undone to its state before the first edit.
            if (!byTarget.ContainsKey(target))
            {
                var state = new ObjectState(target, StateCopier.Snapshot(target));
                byTarget.Add(target, state);
                states.Add(state);
            }
        }

        public void End(object target)
        {
            if (byTarget.TryGetValue(target, out var state))
            {
                // Each End replaces the after snapshot, so the last End of the step is the state
                // that redo brings back.
                state.After = StateCopier.Snapshot(target);
            }
        }

        /// <summary>
        /// These ITransaction notifications go straight to Begin and End, without the depth
        /// counting of UndoManager.
        /// </summary>
        public void OnBeginModify(IConstraintDocument document) => Begin(document);
        public void OnEndModify(IConstraintDocument document) => End(document);
        public void OnBeginModify(IConstraintData constraint) => Begin(constraint);
        public void OnEndModify(IConstraintData constraint) => End(constraint);
        public void OnBeginModify(IRuleData rule) => Begin(rule);
        public void OnEndModify(IRuleData rule) => End(rule);
        public void OnBeginModify(IScopeData scope) => Begin(scope);
        public void OnEndModify(IScopeData scope) => End(scope);
    }

    private sealed class ObjectState
    {
        public ObjectState(object target, object before)
        {
            Target = target;
            Before = before;
        }

        public object Target { get; }

        public object Before { get; }

        /// <summary>
        /// Null until the first End for the target.
        /// </summary>
        public object After { get; set; }
    }
}

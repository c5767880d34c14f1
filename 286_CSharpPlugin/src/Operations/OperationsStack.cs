/*
 * Keeps the undo and redo history for one document view. Push finalizes a new operation and drops
 * it when it reports no changes. Otherwise it merges the operation into the top undo entry when
 * allowed or stacks it, and clears redo either way. Undo and Redo move one operation between the
 * two stacks after calling Rollback or Execute. They suppress pushing meanwhile, so operations
 * created during replay are ignored. Each change to the stacks' contents raises
 * CanUndoOrRedoChanged.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using CSharpPlugin.Parts.Camera;
using RT_MBA.DataModel;
using CSharpPlugin.DocumentPanel;
using CSharpPlugin.Export.TreeViewPanel;
using CSharpPlugin.Parts;

namespace CSharpPlugin.Operations
{
    public class OperationsStack
    {
        public DocumentViewInstance DocumentViewInstance { get; private set; }

        private Stack<Operation> undoStack = new Stack<Operation>();
        private Stack<Operation> redoStack = new Stack<Operation>();
        /// <summary>
        /// Only ever 0 or 1: Start throws unless it is 0 and Stop throws unless it is 1, so
        /// suppression does not nest.
        /// </summary>
        private int pushingSuppressingCounter = 0;

        public bool PushingSuppressed
        {
            get => pushingSuppressingCounter > 0;
        }

        class OrderLocker
        {
            public bool Flag { get; set; }
        }
        /// <summary>
        /// Private lock object shared by Undo, Redo and Push, so a replay and a push never
        /// interleave.
        /// </summary>
        OrderLocker orderLocker = new OrderLocker();

        public OperationsStack(DocumentViewInstance documentViewInstance)
        {
            DocumentViewInstance = documentViewInstance;

            pushingSuppressingCounter = 0;
        }

        public void Reset()
        {
            undoStack.Clear();
            redoStack.Clear();

            OnCanUndoOrRedoChanged();
        }

        /// <summary>
        /// Undo and Redo call this themselves, so calling them with undo or redo available while an
        /// outside caller holds suppression throws.
        /// </summary>
        public void StartPushingSuppressing()
        {
            if (0 != pushingSuppressingCounter)
                throw new Exception("Error at StartPushingSuppressing()");

            pushingSuppressingCounter++;
        }

        public void StopPushingSuppressing()
        {
            if (1 != pushingSuppressingCounter)
                throw new Exception("Error at StopPushingSuppressing()");

            pushingSuppressingCounter--;
        }

        public void StopSuppressingAndReset()
        {
            StopPushingSuppressing();
            Reset();
        }

        public void Undo()
        {
            lock (orderLocker)
            {
                if (!CanUndo)
                    return;

                DocumentViewInstance.BeforeUpdo();

                StartPushingSuppressing();
                // Measured distances are cleared before every rollback.
                DocumentViewInstance.ProcessCommand(Command.CommandType.Command_RemoveMeasuredDistances);

                Operation operation = undoStack.Pop();
                operation.Rollback();

                redoStack.Push(operation);
                StopPushingSuppressing();

                OnCanUndoOrRedoChanged();
            }
        }

        public void Redo()
        {
            lock (orderLocker)
            {
                if (!CanRedo)
                    return;

                DocumentViewInstance.BeforeRedo();

                StartPushingSuppressing();
                DocumentViewInstance.ProcessCommand(Command.CommandType.Command_RemoveMeasuredDistances);

                Operation operation = redoStack.Pop();
                operation.Execute();

                undoStack.Push(operation);
                StopPushingSuppressing();

                OnCanUndoOrRedoChanged();
            }
        }

        public bool CanUndo
        {
            get => PossibleUndoCount > 0;
        }

        public bool CanRedo
        {
            get => PossibleRedoCount > 0;
        }

        private void OnCanUndoOrRedoChanged()
        {
            if (CanUndoOrRedoChanged != null)
                CanUndoOrRedoChanged(this, EventArgs.Empty);
        }

        public event EventHandler? CanUndoOrRedoChanged;

        public int PossibleUndoCount
        {
            get => undoStack.Count;
        }

        public int PossibleRedoCount
        {
            get => redoStack.Count;
        }

        public void Push(Operation operation)
        {
            lock (orderLocker)
            {
                if (PushingSuppressed)
                    return;

                bool hasChanges = false;
                operation.Finalize(out hasChanges);

                if (!hasChanges)
                    return;

                // LINQ First on a Stack returns the most recently pushed item, which is the top of
                // the stack.
                if (undoStack.Count > 0 && undoStack.First().CanAppend(operation))
                {
                    undoStack.First().Append(operation);
                }
                else
                {
                    undoStack.Push(operation);
                }

                // A new or merged change invalidates the redo history; this point is reached only
                // when hasChanges is true.
                redoStack.Clear();

                OnCanUndoOrRedoChanged();
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// The undo and redo stacks. A new frame clears the redo stack; Undo moves the top frame to the
    /// redo stack after taking it back, Redo moves it back after doing it again.
    /// </summary>
    public class UndoRedoManager : IUndoRedoManager
    {
        private readonly Stack<UndoFrame> undoStack = new Stack<UndoFrame>();
        private readonly Stack<UndoFrame> redoStack = new Stack<UndoFrame>();

        public bool CanUndo => undoStack.Count > 0 && !IsUndoingOrRedoing;

        public bool CanRedo => redoStack.Count > 0 && !IsUndoingOrRedoing;

        /// <summary>True while a frame is being taken back or done again; nothing is recorded then.</summary>
        internal bool IsUndoingOrRedoing { get; private set; }

        internal UndoFrame LastFrame => undoStack.Count > 0 ? undoStack.Peek() : null;

        internal void Push(UndoFrame frame)
        {
            undoStack.Push(frame);
            redoStack.Clear();
        }

        public void Undo()
        {
            if (!CanUndo)
                throw new InvalidOperationException("There is nothing to undo.");
            var frame = undoStack.Pop();
            Run(frame.Undo);
            redoStack.Push(frame);
        }

        public void Redo()
        {
            if (!CanRedo)
                throw new InvalidOperationException("There is nothing to redo.");
            var frame = redoStack.Pop();
            Run(frame.Redo);
            undoStack.Push(frame);
        }

        private void Run(Action action)
        {
            IsUndoingOrRedoing = true;
            try
            {
                action();
            }
            finally
            {
                IsUndoingOrRedoing = false;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// Records changes as frames of an <see cref="UndoRedoManager"/>. Scopes nest: the outermost
    /// one owns the frame, which goes on the undo stack when every scope of it completed (an empty
    /// frame is not kept); if one is disposed without Complete, the changes recorded since it was
    /// opened are taken back and the frame is not kept. The states of the registered state
    /// managers are taken when the frame opens and when it closes.
    /// </summary>
    public class UndoRecorder : IUndoRecorder
    {
        private readonly UndoRedoManager manager;
        private readonly List<IStateManager> stateManagers = new List<IStateManager>();
        private UndoFrame openFrame;
        private bool openFrameAppended;
        private bool openFrameFailed;
        private int openScopes;

        [ThreadStatic] private static List<UndoRecorder> recordersWithOpenFrame;

        /// <summary>
        /// The recorder whose frame was opened last on this thread and is still open, or null; the
        /// data sources add the changes of their committed transactions to it.
        /// </summary>
        internal static UndoRecorder Active =>
            recordersWithOpenFrame != null && recordersWithOpenFrame.Count > 0 ? recordersWithOpenFrame[recordersWithOpenFrame.Count - 1] : null;

        public UndoRecorder(IUndoRedoManager manager)
        {
            this.manager = manager as UndoRedoManager
                ?? throw new ArgumentException($"The recorder works with an {nameof(UndoRedoManager)}.", nameof(manager));
        }

        public IUndoFrame LastFrame => manager.LastFrame;

        public IUndoScope BeginScope(string name)
        {
            if (openFrame == null)
            {
                if (SuppressUndoTransactionScope.IsActive || manager.IsUndoingOrRedoing)
                    return new Scope(this, null, 0);
                openFrame = new UndoFrame(name, CaptureStates());
                openFrameAppended = false;
                openFrameFailed = false;
                FrameOpened();
            }
            openScopes++;
            return new Scope(this, openFrame, openFrame.UnitCount);
        }

        public IUndoScope AppendScope(IUndoFrame frame)
        {
            if (!(frame is UndoFrame undoFrame) || undoFrame != manager.LastFrame)
                throw new ArgumentException("Only the last undo frame can be appended to.", nameof(frame));
            if (openFrame != null && openFrame != undoFrame)
                return BeginScope(undoFrame.Name);
            if (openFrame == null)
            {
                openFrame = undoFrame;
                openFrameAppended = true;
                openFrameFailed = false;
                FrameOpened();
            }
            openScopes++;
            return new Scope(this, openFrame, openFrame.UnitCount);
        }

        public void AddUnit(IUndoUnit unit)
        {
            if (unit == null)
                throw new ArgumentNullException(nameof(unit));
            if (openFrame == null || manager.IsUndoingOrRedoing)
                return;
            openFrame.Add(unit);
        }

        public void RegisterStateManager(IStateManager stateManager)
        {
            if (stateManager != null && !stateManagers.Contains(stateManager))
                stateManagers.Add(stateManager);
        }

        public void UnregisterStateManager(IStateManager stateManager)
        {
            stateManagers.Remove(stateManager);
        }

        private void FrameOpened()
        {
            recordersWithOpenFrame = recordersWithOpenFrame ?? new List<UndoRecorder>();
            recordersWithOpenFrame.Add(this);
        }

        private IReadOnlyDictionary<IStateManager, object> CaptureStates() =>
            stateManagers.ToDictionary(m => m, m => m.GetState());

        private void EndScope(UndoFrame frame, int firstUnit, bool completed)
        {
            if (frame == null || frame != openFrame)
                return;
            if (!completed)
            {
                frame.RollBackFrom(firstUnit);
                openFrameFailed = true;
            }
            if (--openScopes > 0)
                return;

            openFrame = null;
            recordersWithOpenFrame?.Remove(this);
            if (openFrameAppended)
            {
                // An appended frame stays; its states after are those of now.
                frame.StatesAfter = CaptureStates();
                return;
            }
            if (openFrameFailed)
            {
                frame.RollBackFrom(0);
                return;
            }
            if (frame.UnitCount == 0)
                return;
            frame.StatesAfter = CaptureStates();
            manager.Push(frame);
        }

        private sealed class Scope : IUndoScope
        {
            private readonly UndoRecorder recorder;
            private readonly UndoFrame frame;
            private readonly int firstUnit;
            private bool completed;
            private bool disposed;

            public Scope(UndoRecorder recorder, UndoFrame frame, int firstUnit)
            {
                this.recorder = recorder;
                this.frame = frame;
                this.firstUnit = firstUnit;
            }

            public void Complete()
            {
                if (disposed)
                    throw new ObjectDisposedException(nameof(IUndoScope));
                completed = true;
            }

            public void Dispose()
            {
                if (disposed)
                    return;
                disposed = true;
                recorder.EndScope(frame, firstUnit, completed);
            }
        }
    }
}

/*
 * Batches change notifications into nestable update scopes that share one depth counter. Begin
 * raises StateChanged(Began) on the outermost call. OnOccurred raises Ended at once when idle, or
 * only marks a pending change inside a scope. End unwinds one level; at the outermost level it
 * raises Ended if a change was marked, runs the actions queued by InvokeOnceEnded, then raises
 * StateChanged(Ended). Each Begin needs exactly one matching End, or Ended and the queued actions
 * stay held.
 */
using Melnotro.BOM;
using System;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class UpdatingEventArgs : EventArgs
    {
        public UpdatingEventArgs(UpdatingAction action)
        {
            Action = action;
        }

        public UpdatingAction Action { get; }
    }

    public class BeginEndUpdate<TContext> : IUpdatingController
    {
        private readonly TContext context;
        /// <summary>
        /// Holds the Action and Action&lt;TContext&gt; delegates queued during a scope; because
        /// this is a set, a delegate equal to one already queued is kept only once.
        /// </summary>
        private readonly HashSet<Object> differedActions = new HashSet<Object>();
        private Boolean needsUpdating;
        private Int32 updateCount;

        public BeginEndUpdate(TContext context, EventHandler onEnded)
        {
            this.context = context;
            Ended += onEnded;
        }

        public event EventHandler<UpdatingEventArgs> StateChanged;
        public event EventHandler Ended;

        public void Begin()
        {
            updateCount += 1;
            needsUpdating = false;
            if (updateCount == 1)
            {
                StateChanged?.Invoke(this, new UpdatingEventArgs(UpdatingAction.Began));
            }
        }

        public void End()
        {
            var updateCountAfter = updateCount - 1;

            // The depth is checked before any state changes, so an unmatched End throws and leaves
            // the counter at zero.
            if (updateCountAfter < 0)
            {
                throw new InvalidOperationException("There was no paired Begin updating this End updating invocation.");
            }

            // The counter is still 1 while Ended and the queued actions run, so IsPerformingNow
            // stays true and any InvokeOnceEnded call made from them is queued instead of run.
            if (updateCountAfter == 0)
            {
                if (needsUpdating)
                {
                    needsUpdating = false;
                    Ended?.Invoke(this, EventArgs.Empty);
                }

                foreach (var action in differedActions.PeakWhileNotEmpty())
                {
                    InvokeAction(action);
                }

                differedActions.Clear();
            }

            updateCount = updateCountAfter;

            // Example: Begin, Begin, OnOccurred, End leaves depth 1 and raises nothing; the final
            // End raises Ended once and then StateChanged(Ended).
            if (updateCount == 0)
            {
                StateChanged?.Invoke(this, new UpdatingEventArgs(UpdatingAction.Ended));
            }
        }

        public IDisposable BeginEnd()
        {
            return new TryFinally(Begin, End);
        }

        public void OnOccurred()
        {
            if (updateCount == 0)
            {
                Ended?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                needsUpdating = true;
            }
        }

        public Boolean IsPerformingNow => updateCount > 0;

        public void InvokeOnceEnded(Action action)
        {
            StoreOrInvoke(action);
        }

        public void InvokeOnceEnded(Action<TContext> action)
        {
            StoreOrInvoke(action);
        }

        private void StoreOrInvoke(Object action)
        {
            if (IsPerformingNow)
            {
                differedActions.Add(action);
            }
            else
            {
                InvokeAction(action);
            }
        }

        private void InvokeAction(Object action)
        {
            switch (action)
            {
                case Action a:
                    a();
                    break;
                case Action<TContext> actionWithContext:
                    actionWithContext(context);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}

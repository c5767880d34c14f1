/*
 * Wraps a plain Action as a ThreadSynchronize so Exec can pass it on; a null action does nothing.
 */
using System;
using Melnotro.Dxp.Classes;


namespace Melnotro.Dxp.Classes
{
    class SynchronizedProc : ThreadSynchronize
    {
        private Action action;

        public SynchronizedProc(Action action)
        {
            this.action = action;
        }

        protected override void DoRunSynchronized()
        {
            action?.Invoke();
        }
    }
}

using System;
using System.Threading;
using Melnotro.Comments.Contracts.Services;

namespace Melnotro.Comments.ServerModule.Services
{
    /// <summary>
    /// Runs actions later on the synchronization context current when it was made (the UI's), one
    /// after another; without one, an action runs at once. Empty while none waits.
    /// </summary>
    internal class CurrentContextActionScheduler : ICurrentContextActionScheduler
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private int pending;

        public bool IsEmpty => pending == 0;

        public void Schedule(Action action)
        {
            if (context == null)
            {
                action();
                return;
            }

            Interlocked.Increment(ref pending);
            context.Post(_ =>
            {
                try
                {
                    action();
                }
                finally
                {
                    Interlocked.Decrement(ref pending);
                }
            }, null);
        }
    }
}

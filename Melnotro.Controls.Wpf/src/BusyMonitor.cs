using System;
using System.Threading;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Tells whether a guarded piece of work runs: IsBusy holds while any block from
    /// <see cref="DeclareBusyBlock"/> is undisposed (blocks nest), so handlers can skip the
    /// events that work raises itself.
    /// </summary>
    public class BusyMonitor
    {
        private int depth;

        public bool IsBusy => Volatile.Read(ref depth) > 0;

        public IDisposable DeclareBusyBlock()
        {
            Interlocked.Increment(ref depth);
            return new Block(this);
        }

        private sealed class Block : IDisposable
        {
            private BusyMonitor owner;

            public Block(BusyMonitor owner) => this.owner = owner;

            public void Dispose()
            {
                var monitor = Interlocked.Exchange(ref owner, null);
                if (monitor != null)
                    Interlocked.Decrement(ref monitor.depth);
            }
        }
    }
}

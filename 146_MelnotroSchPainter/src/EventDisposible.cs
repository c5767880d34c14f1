/*
 * Runs the action given at construction whenever Dispose is called, invoking it again on each
 * call.
 */
using System;

namespace Melnotro.Sch.Painter
{
    public class EventDisposible: IDisposable
    {
        private readonly Action onDispose;

        public EventDisposible(Action onDispose)
        {
            this.onDispose = onDispose;
        }

        public void Dispose()
        {
            onDispose.Invoke();
        }
    }
}

/*
 * Wraps a callback so that disposing the object, for example at the end of a using block, runs it.
 */
using System;

namespace Melnotro.GeometryMaker
{
    public class EventDisposible : IDisposable
    {
        private readonly Action onDispose;

        public EventDisposible(Action onDispose)
        {
            this.onDispose = onDispose;
        }

        public void Dispose()
        {
            onDispose();
        }
    }
}

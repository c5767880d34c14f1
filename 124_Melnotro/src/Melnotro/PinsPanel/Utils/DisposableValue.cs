using System;

namespace Melnotro.PinsPanel.Utils
{
    /// <summary>
    /// A value handed out with what frees it (a library opened to read a component from, a model
    /// file): disposing runs that once.
    /// </summary>
    public sealed class DisposableValue<T> : IDisposable
    {
        private Action dispose;

        public DisposableValue(T value, Action dispose)
        {
            Value = value;
            this.dispose = dispose;
        }

        public T Value { get; }

        public void Dispose()
        {
            var action = dispose;
            dispose = null;
            action?.Invoke();
        }
    }
}

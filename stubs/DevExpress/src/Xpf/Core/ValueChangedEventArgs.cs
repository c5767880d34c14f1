// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;

namespace DevExpress.Xpf.Core {
    public delegate void ValueChangedEventHandler<T>(object sender, ValueChangedEventArgs<T> e);

    /// <summary>The old and the new value of a change.</summary>
    public class ValueChangedEventArgs<T> : EventArgs {
        public ValueChangedEventArgs(T oldValue, T newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public T OldValue { get; }
        public T NewValue { get; }
    }
}

using System;

namespace Melnotro.Controls.Wpf
{
    /// <summary>The old and the new value of a view model's change, handed to its listeners.</summary>
    public class ValueChangedEventArgs<T> : EventArgs
    {
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; }

        public T NewValue { get; }
    }
}

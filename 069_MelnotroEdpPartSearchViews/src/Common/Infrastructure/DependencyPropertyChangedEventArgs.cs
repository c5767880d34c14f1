/*
 * Typed copy of WPF's change arguments. The casts throw if the stored values are not T, for
 * example a null old value when T is a value type.
 */
using System;
using System.Windows;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    public class DependencyPropertyChangedEventArgs<T> : EventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyPropertyChangedEventArgs e)
        {
            NewValue = (T) e.NewValue;
            OldValue = (T) e.OldValue;
            Property = e.Property;
        }

        public T NewValue { get; }

        public T OldValue { get; }

        public DependencyProperty Property { get; }
    }
}

using System;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Reports the changes of one dependency property of an object that raises no event for it:
    /// the notifier binds its own Value one way to that property and raises ValueChanged with the
    /// old and new value. It holds the object only weakly; Dispose ends the binding.
    /// </summary>
    public sealed class DependencyPropertyChangeNotifier : DependencyObject, IDisposable
    {
        private static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object),
            typeof(DependencyPropertyChangeNotifier), new FrameworkPropertyMetadata(null, OnValueChanged));

        private readonly WeakReference source;

        public DependencyPropertyChangeNotifier(DependencyObject source, DependencyProperty property)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (property == null)
                throw new ArgumentNullException(nameof(property));
            this.source = new WeakReference(source);
            var binding = new Binding { Path = new PropertyPath(property), Mode = BindingMode.OneWay, Source = source };
            BindingOperations.SetBinding(this, ValueProperty, binding);
        }

        public event DependencyPropertyChangedEventHandler ValueChanged;

        /// <summary>The object whose property is watched (the sender of ValueChanged), while it lives.</summary>
        private DependencyObject Source => source.Target as DependencyObject;

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var notifier = (DependencyPropertyChangeNotifier)d;
            notifier.ValueChanged?.Invoke(notifier.Source, e);
        }

        public void Dispose()
        {
            BindingOperations.ClearBinding(this, ValueProperty);
        }
    }
}

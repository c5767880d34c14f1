namespace LibraryMigrator.Server.Views.Behaviors;

using System;
using System.Windows;
using System.Windows.Data;

/// <summary>
/// Emits a notification when property is changed (even if it don't have it in the INotifyPropertyChanged class).
/// Use this if you can not create or edit the source property to raise an event when the property value is changed.
/// You can use this from behaviors for binding to dependency properties on the associated object.
/// USAGE: Create WeakPropertyChangeNotifier in the scope you require. Add listener to the WeakPropertyChangeNotifier.
/// WeakPropertyChangeNotifier uses PropertySource weak reference internally so you don't need to unhook it. 
/// </summary>
public class WeakPropertyChangeNotifier : DependencyObject
{
  readonly WeakReference propertySource;

  public WeakPropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
    : this(propertySource, new PropertyPath(property))
  {
  }

  public WeakPropertyChangeNotifier(DependencyObject propertySource, PropertyPath property)
  {
    // Both arguments are required; a null source or path throws before any binding is made.
    if (propertySource == null) { throw new ArgumentNullException("propertySource"); }
    if (property == null) { throw new ArgumentNullException("property"); }

    this.propertySource = new WeakReference(propertySource);
    Binding binding = new Binding()
    {
      Path   = property,
      Mode   = BindingMode.OneWay,
      Source = propertySource
    };
    // Applying the binding sets Value at once and fires OnValuePropertyChanged, but no handler can
    // be attached yet, so the initial value raises no ValueChanged.
    BindingOperations.SetBinding(this, ValueProperty, binding);
  }

  public DependencyObject PropertySource
  {
    get { 
      try {
        // Yields null once the source object has been collected.
        return this.propertySource.IsAlive ? this.propertySource.Target as DependencyObject : null;
      } catch {
        return null;
      }
    }
  }

  public object Value
  {
    get { return GetValue(ValueProperty); }
    set { SetValue(ValueProperty, value); }
  }

  public static readonly DependencyProperty ValueProperty =
      DependencyProperty.Register("Value", typeof(object), typeof(WeakPropertyChangeNotifier),
      new FrameworkPropertyMetadata(null, OnValuePropertyChanged));

  /// <summary>
  /// Raised for every change the one-way binding pushes. Handlers get EventArgs.Empty and must read
  /// Value or the source themselves.
  /// </summary>
  static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    WeakPropertyChangeNotifier notifier = (WeakPropertyChangeNotifier)d;
    if (notifier.ValueChanged != null)
      notifier.ValueChanged(notifier, EventArgs.Empty);
  }

  public event EventHandler ValueChanged;
}

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// Base of the view models of this library: raises PropertyChanged; Set stores a new value only when
/// it differs from the old one, then notifies.
/// </summary>
public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
      => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>Stores <paramref name="value"/> and notifies; false when the value was already there.</summary>
    protected virtual bool Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
      if (EqualityComparer<T>.Default.Equals(field, value))
        return false;
      field = value;
      OnPropertyChanged(propertyName);
      return true;
    }
}
